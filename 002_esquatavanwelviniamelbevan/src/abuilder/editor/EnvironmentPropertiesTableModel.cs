namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	[System.Serializable]
	public class EnvironmentPropertiesTableModel : es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel
	{
	}
}
