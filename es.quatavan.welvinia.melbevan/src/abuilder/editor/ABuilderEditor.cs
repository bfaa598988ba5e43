namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	/// <summary>
	/// An editor of one model object of an agent builder project.
	/// </summary>
	public interface ABuilderEditor : es.quatavan.welvinia.renvilor.app.ModelEditor
	{
	}
}
