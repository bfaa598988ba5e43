using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// Builds the patterns of illocutions and their contents.
	/// Every build call returns a new element; the factory keeps none of them.
	/// </summary>
	public class PatternFactoryImpl : java.lang.Object , PatternFactory {
		
		/// <summary>
		/// The factory instance
		/// </summary>
		private static PatternFactoryImpl instance;
		
		/// <summary>
		/// Protected: use getPatternFactory.
		/// </summary>
		protected internal PatternFactoryImpl() {
		}
		
		/// <summary>
		/// Provides the factory (singleton, created lazily without locking as the other model
		/// factories are).
		/// </summary>
		public static PatternFactory getPatternFactory() {
			if (instance == null) {
				instance = new PatternFactoryImpl();
			}
			return instance;
		}

		public virtual BoundPattern buildBoundPattern(string variableName) {
			return new BoundPatternImpl(variableName);
		}

		public virtual AgentPattern buildAgentPattern() {
			return new AgentPatternImpl();
		}

		public virtual DataTypePattern buildDataTypePattern(string constructor) {
			return new DataTypePatternImpl(constructor);
		}

		public virtual FunctionTypePattern buildFunctionTypePattern(string name) {
			return new FunctionTypePatternImpl(name);
		}

		public virtual InstancePattern buildInstancePattern(object instance) {
			return new InstancePatternImpl(instance);
		}

		public virtual ListPattern buildListPattern() {
			return new ListPatternImpl();
		}

		public virtual IllocutionPattern buildIllocutionPattern() {
			return new IllocutionPatternImpl();
		}

		public virtual VariablePattern buildVariablePattern(string variableName, string typeName) {
			return new VariablePatternImpl(variableName, typeName);
		}
	}
}
