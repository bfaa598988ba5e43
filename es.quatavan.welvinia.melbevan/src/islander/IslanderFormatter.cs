namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// Marker shared by the formatters of the editor that turn model elements into text and back.
	/// </summary>
	public interface IslanderFormatter : IslanderComponent
	{
	}
}
