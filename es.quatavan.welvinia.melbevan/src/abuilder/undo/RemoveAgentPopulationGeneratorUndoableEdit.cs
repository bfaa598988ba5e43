using es.quatavan.welvinia.renvilor.app;
using java.io;
using java.util;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	/// <summary>
	/// Undoable edit for removal of an agent population generator
	/// </summary>
	public class RemoveAgentPopulationGeneratorUndoableEdit : AbstractModelUndoableEdit<ABuilderExperiment>
	{

		private const long serialVersionUID = 1L;

		public AgentPopulationGenerator generator;

		/// <summary>
		/// Create with generator
		/// </summary>
		public RemoveAgentPopulationGeneratorUndoableEdit(ABuilderExperiment experiment, AgentPopulationGenerator generator) : base(experiment)
		{
			this.setAgentPopulationGenerator(generator);
		} // constructor

		/// <summary>
		/// Redo
		/// </summary>
		public override void doEdit()
		{
			List list = model.getGenerators();
			// The lock only excludes code that also locks this same list object.
			lock (list)
			{
				int n = list.size();
				for (int i = 0;i < n;i++)
				{
					AgentPopulationGenerator exp = (AgentPopulationGenerator)list.get(i);
					// Matched by reference; only the first occurrence is removed, and nothing
					// changes if it is absent.
					if (exp == generator)
					{
						list.remove(i);
						break;
					}
				}

			}
		} // doEdit

		// ACCESSORS

		/// <summary>
		/// Get generator
		/// </summary>
		public virtual AgentPopulationGenerator getAgentPopulationGenerator()
		{
			return generator;
		} // getAgentPopulationGenerator

		/// <summary>
		/// Set generator
		/// </summary>
		public virtual void setAgentPopulationGenerator(AgentPopulationGenerator generator)
		{
			this.generator = generator;
		} // setAgentPopulationGenerator




		public RemoveAgentPopulationGeneratorUndoableEdit() : this(null, null)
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
				// The removal index is not kept, so where the generator lands is up to
				// addGenerator.
				model.addGenerator(generator);
			}
		} // undo

	} // class RemoveAgentPopulationGeneratorUndoableEdit

}
