namespace es.quatavan.welvinia.melbevan.abuilder
{
	/// <summary>
	/// The main view of the agent builder, as the exit action sees it.
	/// </summary>
	public interface ABuilderView
	{
		void synchronizeUserPreferences();
	}
}
