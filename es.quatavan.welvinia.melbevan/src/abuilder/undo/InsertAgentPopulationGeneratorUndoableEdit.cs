/*
 * Makes adding an AgentPopulationGenerator to an ABuilderExperiment undoable. Here the experiment
 * is the model. doEdit calls addGenerator with the stored generator, and undo removes that exact
 * instance from getGenerators.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	using AbstractModelUndoableEdit = es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit;

	[Serializable]
	public class InsertAgentPopulationGeneratorUndoableEdit : AbstractModelUndoableEdit
	{
		private new const long serialVersionUID = 1L;

		public AgentPopulationGenerator generator;

		public virtual AgentPopulationGenerator getAgentPopulationGenerator()
		{
			return generator;
		}

		public InsertAgentPopulationGeneratorUndoableEdit(ABuilderExperiment experiment, AgentPopulationGenerator generator) : base(experiment)
		{
			setAgentPopulationGenerator(generator);
		}

		public virtual void setAgentPopulationGenerator(AgentPopulationGenerator generator)
		{
			this.generator = generator;
		}

		/// <summary>
		/// Neither the experiment nor the generator is set.
		/// </summary>
		public InsertAgentPopulationGeneratorUndoableEdit() : this(null, null)
		{
		}

		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				java.util.List generatorsList = ((ABuilderExperiment)model).getGenerators();
			    // The lock covers both the search and the removal, so other code that synchronizes
			    // on this list cannot change it between them.
			    lock (generatorsList)
			    {
			        int listSize = generatorsList.size();
			        for (int i = 0; i < listSize; i++)
			        {
			            AgentPopulationGenerator type = (AgentPopulationGenerator)generatorsList.get(i);
			            // Uses a reference comparison. Only the generator this edit added is
			            // removed, and only its first occurrence.
			            if (type == generator)
			            {
			                generatorsList.remove(i);
			                // Required: listSize is now stale, and going on would index past the
			                // end of the shortened list.
			                break;
			            }
			        }
			    }
			}
		}

		public override void doEdit()
		{
			((ABuilderExperiment)model).addGenerator(generator);
		}
	}
}
