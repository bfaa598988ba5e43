namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	/// <summary>
	/// The value an operation of a type is called on, seen from the operation's actions under the
	/// name "value" (e.g. an action "value = value + amount").
	/// </summary>
	public class ExtendedVariable : AgentPropertyVariable
	{
		public const string NAME = "value";

		public ExtendedVariable(Variable variable) : base(NAME, variable)
		{
		}
	}
}
