/*
 * Detaches an EI agent generator from a project generator and reattaches it on undo. doEdit looks
 * the generator up in the project's agent list, removes it and clears its project link. Undo
 * appends it to the list and sets the link back to the project. If the generator is not found,
 * doEdit changes nothing.
 */
using System;
using System.Runtime.Serialization;
using EIAgentGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator;
using ProjectGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator;
using EditingException = es.quatavan.welvinia.melbevan.abuilder.undo.EditingException;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	
	
	/// <summary> Represents the undo-able edit of removing a child EI agent generator from a
	/// project generator.
	/// </summary>
	[Serializable]
	public class RemoveEIAgentGeneratorUndoableEdit:AbstractProjectGeneratorUndoableEdit
	{
		protected internal EIAgentGenerator generator;
		
		public override void  doEdit()
		{
			java.util.List children = model.getAgents();
			if (children != null)
			{
				int n = children.size();
				for (int i = 0; i < n; i++)
				{
					EIAgentGenerator child = (EIAgentGenerator) children.get(i);
					// Compared by reference, so an equal but distinct object is not removed.
					if (child == generator)
					{
						children.remove(i);
						generator.setProject(null);
						// Stopping after the first match matters because the removal shifts later
						// items down and leaves n larger than the list.
						break;
					}
				}
			}
		}
		
		public RemoveEIAgentGeneratorUndoableEdit():this(null, null)
		{
		}
		
		public RemoveEIAgentGeneratorUndoableEdit(ProjectGenerator model, EIAgentGenerator generator):base(model)
		{
			setEIAgentGenerator(generator);
		}
		
		public virtual EIAgentGenerator getEIAgentGenerator()
		{
			return generator;
		}
		
		public virtual void  setEIAgentGenerator(EIAgentGenerator generator)
		{
			this.generator = generator;
		}
		
		public override void  undo()
		{
			base.undo();
			if (model != null)
			{
				java.util.List children = model.getAgents();
				if (children != null)
				{
					// The agent is appended at the end, so one removed from the middle of [A,B,C]
					// comes back as [A,C,B].
					children.add(generator);
					generator.setProject(model);
				}
			}
		}

        /// <summary>
        /// Deserialization constructor that forwards the data to the base.
        /// </summary>
        protected RemoveEIAgentGeneratorUndoableEdit(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
