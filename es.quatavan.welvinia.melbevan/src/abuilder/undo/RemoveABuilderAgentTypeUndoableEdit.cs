using es.quatavan.welvinia.renvilor.app;
using java.io;
using java.util;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	/// <summary>
	/// Undoable edit for removal of an agent type
	/// </summary>
	public class RemoveABuilderAgentTypeUndoableEdit : AbstractModelUndoableEdit<ABuilderProject>
	{

		private const long serialVersionUID = 1L;

		public ABuilderAgentType agentType;

		/// <summary>
		/// Create
		/// </summary>
		public RemoveABuilderAgentTypeUndoableEdit(ABuilderProject project, ABuilderAgentType agentType) : base(project)
		{
			this.setABuilderAgentType(agentType);
		} // constructor

		/// <summary>
		/// Redo
		/// </summary>
		public override void doEdit()
		{
			List list = model.getAgentTypes();
			lock (list)
			{
				// Size is read once. This holds because the loop stops right after the one
				// removal.
				int n = list.size();
				for (int i = 0;i < n;i++)
				{
					ABuilderAgentType agent = (ABuilderAgentType)list.get(i);
					// Matched by reference; only the first occurrence is removed, and nothing
					// changes if it is absent.
					if (agent == agentType)
					{
						list.remove(i);
						break;
					}
				}
			}
		} // doEdit

		// ACCESSORS

		/// <summary>
		/// Get agent type
		/// </summary>
		public virtual ABuilderAgentType getABuilderAgentType()
		{
			return agentType;
		} // getABuilderAgentType

		/// <summary>
		/// Set agent type
		/// </summary>
		public virtual void setABuilderAgentType(ABuilderAgentType agentType)
		{
			this.agentType = agentType;
		} // setABuilderAgentType




		public RemoveABuilderAgentTypeUndoableEdit() : this(null, null)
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
				// The removal index is not kept, so where the type lands is up to addAgentType.
				model.addAgentType(agentType);
			}
		} // undo
	} // class RemoveABuilderAgentTypeUndoableEdit

} // namespace
