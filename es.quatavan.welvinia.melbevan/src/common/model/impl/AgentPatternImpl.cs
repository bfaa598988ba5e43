using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// Implementation of the agent pattern component: a type pattern for the agent's name and
	/// one for its role (sender or receiver of an illocution).
	/// </summary>
	/// <seealso cref= AgentPattern </seealso>
	public class AgentPatternImpl : java.lang.Object , AgentPattern {
		protected internal TypePattern agentName;

		protected internal TypePattern agentRole;
		
		public AgentPatternImpl(TypePattern agentName, TypePattern agentRole) {
			setAgentName(agentName);
			setAgentRole(agentRole);
		}
		
		public AgentPatternImpl() : this(null, null) {
		}
		
		public virtual TypePattern getAgentName() {
			return agentName;
		}

		public virtual void setAgentName(TypePattern agentName) {
			this.agentName = agentName;
		}
		
		public virtual TypePattern getAgentRole() {
			return agentRole;
		}

		public virtual void setAgentRole(TypePattern agentRole) {
			this.agentRole = agentRole;
		}

		/// <summary>
		/// Equal to any agent pattern with equal name and role patterns (null equals null).
		/// </summary>
		public override bool equals(object @object) {
			if (@object is AgentPattern) {
				AgentPattern _pattern = (AgentPattern) @object;
				return ((agentName == null) ? _pattern.getAgentName() == null : java.lang.Object.instancehelper_equals(agentName, _pattern.getAgentName()))
						&& ((agentRole == null) ? _pattern.getAgentRole() == null : java.lang.Object.instancehelper_equals(agentRole, _pattern.getAgentRole()));
			} else
				return false;
		}

		public override int hashCode() {
			int code = 31;
			if (agentName != null)
				code += java.lang.Object.instancehelper_hashCode(agentName);
			code *= 31;
			if (agentRole != null)
				code += java.lang.Object.instancehelper_hashCode(agentRole);
			return code;
		}

		/// <summary>
		/// Gives the name and role patterns as "(name role)".
		/// </summary>
		public override string toString() {
			return "(" + agentName + " " + agentRole + ")";
		}
	}
}
