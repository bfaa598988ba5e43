using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// The agent type: its values are agent names, which follow the identifier rules.
	/// </summary>
	public class AgentTypeImpl : java.lang.Object, AgentType {
		/// <summary>
		/// The single instance of the type
		/// </summary>
		private static AgentTypeImpl instance;
		
		/// <summary>
		/// Protected: use getInstance.
		/// </summary>
		protected internal AgentTypeImpl() {
		}
		
		/// <returns> the single instance of the type </returns>
		public static AgentTypeImpl getInstance() {
			// Lazily created with no locking, as the other basic types do.
			if (instance == null) {
				instance = new AgentTypeImpl();
			}
			return instance;
		}
		
		public virtual bool isValidValue(object value) {
			return value is string && IdentifierTypeImpl.getInstance().isValidValue(value);
		}

		/// <returns> the name itself, once the identifier type accepts it </returns>
		public virtual object valueOf(string @string) {
			return IdentifierTypeImpl.getInstance().valueOf(@string);
		}
	}
}
