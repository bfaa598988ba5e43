namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[System.Serializable]
	public class UserEditor : preferences.UserPreference
	{
	}
}
