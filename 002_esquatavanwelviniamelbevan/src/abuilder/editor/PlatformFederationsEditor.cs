namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	[System.Serializable]
	public class PlatformFederationsEditor : AbstractABuilderListModelPanelEditor
	{
	}
}
