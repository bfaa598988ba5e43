/*
 * Makes adding an ABuilderAgentType to an ABuilderProject undoable. doEdit appends the stored
 * agent type through addAgentType, and undo removes that same instance from the list that
 * getAgentTypes returns.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	using AbstractModelUndoableEdit = es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit;

	[Serializable]
	public class InsertABuilderAgentTypeUndoableEdit : AbstractModelUndoableEdit
	{
		private new const long serialVersionUID = 1L;

		public ABuilderAgentType agentType;

		public InsertABuilderAgentTypeUndoableEdit(ABuilderProject project, ABuilderAgentType agentType) : base(project)
		{
			setABuilderAgentType(agentType);
		}

		public override void doEdit()
		{
			((ABuilderProject)model).addAgentType(agentType);
		}

		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				java.util.List agentTypesList = ((ABuilderProject)model).getAgentTypes();
			    // Locking the list keeps the scan and removal from interleaving with other code
			    // that locks the same list object.
			    lock (agentTypesList)
			    {
			        int listSize = agentTypesList.size();
			        for (int i = 0; i < listSize; i++)
			        {
			            ABuilderAgentType type = (ABuilderAgentType)agentTypesList.get(i);
			            // The match is by reference, so only this exact instance is removed, not
			            // an equal copy. If it is absent, nothing changes.
			            if (type == agentType)
			            {
			                agentTypesList.remove(i);
			                // Stopping here is required: after a removal the list is one shorter
			                // than listSize, so a further get(i) could run past its end.
			                break;
			            }
			        }
			    }
			}
		}

		public virtual ABuilderAgentType getABuilderAgentType()
		{
			return agentType;
		}

		public virtual void setABuilderAgentType(ABuilderAgentType agentType)
		{
			this.agentType = agentType;
		}

		/// <summary>
		/// Both the project and the agent type start null; they can be set later through the
		/// setter.
		/// </summary>
		public InsertABuilderAgentTypeUndoableEdit() : this(null,null)
		{
		}
	}
}
