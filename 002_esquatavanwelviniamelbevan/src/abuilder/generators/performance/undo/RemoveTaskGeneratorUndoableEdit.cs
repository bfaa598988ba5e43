namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	[System.Serializable]
	public class RemoveTaskGeneratorUndoableEdit : AbstractProjectGeneratorUndoableEdit
	{
	}
}
