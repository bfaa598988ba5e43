namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences
{
	[System.Serializable]
	public abstract class PreferencePane : javax.swing.JPanel
	{
	}
}
