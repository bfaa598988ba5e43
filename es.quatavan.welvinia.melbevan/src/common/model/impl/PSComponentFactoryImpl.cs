using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// Builds the parts of a performative structure: transitions, initial, final and multiple protocol nodes, agent variables and conjunctions, and the arcs of both directions.
	/// Every build call returns a new element; the factory keeps none of them.
	/// </summary>
	public class PSComponentFactoryImpl : java.lang.Object , PSComponentFactory {
		
		/// <summary>
		/// The factory instance
		/// </summary>
		private static PSComponentFactoryImpl instance;
		
		/// <summary>
		/// Protected: use getPSComponentFactory.
		/// </summary>
		protected internal PSComponentFactoryImpl() {
		}
		
		/// <summary>
		/// Provides the factory (singleton, created lazily without locking as the other model
		/// factories are).
		/// </summary>
		public static PSComponentFactory getPSComponentFactory() {
			if (instance == null) {
				instance = new PSComponentFactoryImpl();
			}
			return instance;
		}

		public virtual TransitionNode buildTransitionNode() {
			return new TransitionNodeImpl();
		}

		public virtual TransitionNode buildTransitionNode(string name) {
			return new TransitionNodeImpl(name);
		}

		public virtual InitialNode buildInitialNode() {
			return new InitialNodeImpl();
		}

		public virtual InitialNode buildInitialNode(string name) {
			return new InitialNodeImpl(name);
		}

		public virtual FinalNode buildFinalNode() {
			return new FinalNodeImpl();
		}

		public virtual FinalNode buildFinalNode(string name) {
			return new FinalNodeImpl(name);
		}

		public virtual MultipleProtocolNode buildMultipleProtocolNode() {
			return new MultipleProtocolNodeImpl();
		}

		public virtual MultipleProtocolNode buildMultipleProtocolNode(string name) {
			return new MultipleProtocolNodeImpl(name);
		}

		public virtual AgentVariable buildAgentVariable() {
			return new AgentVariableImpl();
		}

		public virtual AgentVariable buildAgentVariable(string name, Role role) {
			return new AgentVariableImpl(name, role);
		}

		public virtual AgentConjunction buildAgentConjunction() {
			return new AgentConjunctionImpl();
		}

		public virtual AgentConjunction buildAgentConjunction(string name) {
			return new AgentConjunctionImpl(name);
		}

		public virtual ProtocolToTransitionArc buildProtocolToTransitionArc() {
			return new ProtocolToTransitionArcImpl();
		}

		public virtual ProtocolToTransitionArc buildProtocolToTransitionArc(string name) {
			return new ProtocolToTransitionArcImpl(name);
		}

		public virtual TransitionToProtocolArc buildTransitionToProtocolArc() {
			return new TransitionToProtocolArcImpl();
		}

		public virtual TransitionToProtocolArc buildTransitionToProtocolArc(string name) {
			return new TransitionToProtocolArcImpl(name);
		}
	}
}
