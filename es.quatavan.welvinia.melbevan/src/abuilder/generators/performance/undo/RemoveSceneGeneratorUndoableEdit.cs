/*
 * Takes a scene generator out of a project generator's scene list and restores it on undo. doEdit
 * finds the generator by reference, removes it and sets its project to null. Undo adds it to the
 * scene list again and points its project back at the model, which keeps the list and the
 * back-link in step both ways. When the list is null, neither step does anything.
 */
using System;
using System.Runtime.Serialization;
using ProjectGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator;
using SceneGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator;
using EditingException = es.quatavan.welvinia.melbevan.abuilder.undo.EditingException;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	
	
	/// <summary> Represents the undo-able edit of removing a child scene generator from a
	/// project generator.
	/// </summary>
	[Serializable]
	public class RemoveSceneGeneratorUndoableEdit:AbstractProjectGeneratorUndoableEdit
	{
		protected internal SceneGenerator generator;
		
		public override void  doEdit()
		{
			java.util.List children = model.getScenes();
			if (children != null)
			{
				int n = children.size();
				for (int i = 0; i < n; i++)
				{
					// Scans the list up to the first match only; the list is not locked here,
					// unlike the task action edits.
					SceneGenerator child = (SceneGenerator) children.get(i);
					if (child == generator)
					{
						children.remove(i);
						generator.setProject(null);
						// The loop has to end here because n was taken before the removal and the
						// list is now one shorter.
						break;
					}
				}
			}
		}
		
		public RemoveSceneGeneratorUndoableEdit():this(null, null)
		{
		}
		
		public RemoveSceneGeneratorUndoableEdit(ProjectGenerator model, SceneGenerator generator):base(model)
		{
			setSceneGenerator(generator);
		}
		
		public virtual SceneGenerator getSceneGenerator()
		{
			return generator;
		}
		
		public virtual void  setSceneGenerator(SceneGenerator generator)
		{
			this.generator = generator;
		}
		
		public override void  undo()
		{
			base.undo();
			if (model != null)
			{
				java.util.List children = model.getScenes();
				if (children != null)
				{
					// Reinserted at the tail, not at its former index, so scene order after undo
					// can differ from order before the edit.
					children.add(generator);
					generator.setProject(model);
				}
			}
		}

        /// <summary>
        /// Deserialization constructor; this class reads no fields of its own here.
        /// </summary>
        protected RemoveSceneGeneratorUndoableEdit(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
