namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	[System.Serializable]
	public abstract class AbstractEIAgentGeneratorUndoableEdit : es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{
	}
}
