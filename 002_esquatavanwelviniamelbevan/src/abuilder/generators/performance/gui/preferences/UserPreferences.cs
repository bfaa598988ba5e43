namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences
{
	[System.Serializable]
	public class UserPreferences : java.lang.Object
	{
	}
}
