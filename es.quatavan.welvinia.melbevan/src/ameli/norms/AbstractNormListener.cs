using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	/// <summary>
	/// Base of the norm listeners of an institution: it checks that a normative position the norm
	/// engine adds or removes is addressed only to agents that play in the institution.
	/// </summary>
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.NormListener" })]
	public abstract class AbstractNormListener : java.lang.Object, NormListener
	{
		protected internal const int ADD_NORMATIVE_POSITION = 1;
		protected internal const int REMOVE_NORMATIVE_POSITION = 2;

		public abstract void propertyValueChanged(string property, object value);

		public abstract void propertyValueChanged(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, string property, object value);

		public abstract void agentPropertyValueChanged(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, string property, object value);

		public abstract void normativePositionAdded(NormativePosition position);

		public abstract void normativePositionRemoved(NormativePosition position);

		/// <summary>
		/// Whether the agent plays in the institution.
		/// </summary>
		protected internal abstract bool isPlayer(string agentName);

		/// <summary>
		/// Throws IllegalArgumentException when the position is null or one of its addressees is
		/// not a player (kind is ADD_NORMATIVE_POSITION or REMOVE_NORMATIVE_POSITION).
		/// </summary>
		protected internal virtual void checkNormativePosition(int kind, NormativePosition position)
		{
			string operation = kind == ADD_NORMATIVE_POSITION ? "added" : "removed";
			if (position == null)
			{
				throw new java.lang.IllegalArgumentException("A null normative position can not be " + operation + ".");
			}
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] addressees = position.getAddressees();
			if (addressees != null)
			{
				for (int i = 0; i < addressees.Length; i++)
				{
					if (addressees[i] == null || !isPlayer(addressees[i].getName()))
					{
						throw new java.lang.IllegalArgumentException("The normative position can not be " + operation + ", because the agent '" + addressees[i] + "' is not playing in the institution.");
					}
				}
			}
		}
	}
}
