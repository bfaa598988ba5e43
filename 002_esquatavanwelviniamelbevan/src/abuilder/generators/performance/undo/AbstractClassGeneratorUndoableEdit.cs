namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	[System.Serializable]
	public abstract class AbstractClassGeneratorUndoableEdit : es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{
	}
}
