/*
 * Makes adding an ABuilderExperiment to an ABuilderProject undoable. doEdit passes the stored
 * experiment to addExperiment, and undo finds that instance in getExperiments by reference and
 * removes it.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	using AbstractModelUndoableEdit = es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit;

	[Serializable]
	public class InsertABuilderExperimentUndoableEdit : AbstractModelUndoableEdit
	{
		private new const long serialVersionUID = 1L;

		public ABuilderExperiment experiment;

		public virtual ABuilderExperiment getABuilderExperiment()
		{
			return experiment;
		}

		public InsertABuilderExperimentUndoableEdit(ABuilderProject project, ABuilderExperiment experiment) : base(project)
		{
			setABuilderExperiment(experiment);
		}

		public virtual void setABuilderExperiment(ABuilderExperiment experiment)
		{
			this.experiment = experiment;
		}

		/// <summary>
		/// Creates the edit with no project and no experiment.
		/// </summary>
		public InsertABuilderExperimentUndoableEdit() : this(null,null)
		{
		}

		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				java.util.List experimentsList = ((ABuilderProject)model).getExperiments();
			    // Holding the list's lock during the scan stops other code that locks the same
			    // list from changing it mid-loop.
			    lock (experimentsList)
			    {
			        int listSize = experimentsList.size();
			        for (int i = 0; i < listSize; i++)
			        {
			            ABuilderExperiment type = (ABuilderExperiment)experimentsList.get(i);
			            // Compares by reference identity, so another experiment that merely looks
			            // equal is left in place.
			            if (type == experiment)
			            {
			                experimentsList.remove(i);
			                // Leaving the loop after the first removal keeps i within bounds,
			                // since the size was read before the list shrank.
			                break;
			            }
			        }
			    }
			}
		}

		public override void doEdit()
		{
			((ABuilderProject)model).addExperiment(experiment);
		}
	}
}
