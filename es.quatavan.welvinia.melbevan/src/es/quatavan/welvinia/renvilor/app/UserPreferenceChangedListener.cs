namespace es.quatavan.welvinia.renvilor.app
{
	/// <summary>
	/// Told when a user preference it listens to changes.
	/// </summary>
	public interface UserPreferenceChangedListener : java.util.EventListener
	{
		void userPreferenceChanged(UserPreferenceChangedEvent e);
	}
}
