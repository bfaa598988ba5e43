namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[System.Serializable]
	public class GoScenesActionPane : TaskActionGeneratorPane
	{
	}
}
