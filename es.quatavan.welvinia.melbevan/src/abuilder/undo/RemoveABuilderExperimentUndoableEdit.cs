using es.quatavan.welvinia.renvilor.app;
using java.io;
using java.util;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	/// <summary>
	/// Undoable edit for removal of an experiment
	/// </summary>
	public class RemoveABuilderExperimentUndoableEdit : AbstractModelUndoableEdit<ABuilderProject>
	{

		private const long serialVersionUID = 1L;

		public ABuilderExperiment experiment;

		/// <summary>
		/// Create
		/// </summary>
		public RemoveABuilderExperimentUndoableEdit(ABuilderProject project, ABuilderExperiment experiment) : base(project)
		{
			this.setABuilderExperiment(experiment);
		} // constructor

		/// <summary>
		/// Redo
		/// </summary>
		public override void doEdit()
		{
			List list = model.getExperiments();
			// The lock only excludes code that also locks this same list object.
			lock (list)
			{
				int n = list.size();
				for (int i = 0;i < n;i++)
				{
					ABuilderExperiment exp = (ABuilderExperiment)list.get(i);
					// Matched by reference; only the first occurrence is removed, and nothing
					// changes if it is absent.
					if (exp == experiment)
					{
						list.remove(i);
						break;
					}
				}
			}
		} // doEdit

		// ACCESSORS

		/// <summary>
		/// Get experiment
		/// </summary>
		public virtual ABuilderExperiment getABuilderExperiment()
		{
			return experiment;
		} // getABuilderExperiment

		/// <summary>
		/// Set experiment
		/// </summary>
		public virtual void setABuilderExperiment(ABuilderExperiment experiment)
		{
			this.experiment = experiment;
		} // setABuilderExperiment




		public RemoveABuilderExperimentUndoableEdit() : this(null, null)
		{
		}

		/// <summary>
		/// Undo
		/// </summary>
		public override void undo()
		{

			base.undo();
			if (model != null)
			{
				// The removal index is not kept, so where the experiment lands is up to
				// addExperiment.
				model.addExperiment(experiment);
			}
		} // undo
	} // class RemoveABuilderExperimentUndoableEdit
} // namespace
