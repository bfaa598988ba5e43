/*
 * Undoable edit that adds a SceneGenerator to a ProjectGenerator's scene list and removes it
 * again. doEdit appends the scene and links it to the project. Undo searches for that same
 * instance, removes it and clears its project link. The scene is set through the constructor or
 * setter before doEdit runs.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	[Serializable]
	public class AddSceneGeneratorUndoableEdit : AbstractProjectGeneratorUndoableEdit
	{
		[LineNumberTable(new byte[] { 60, 105, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AddSceneGeneratorUndoableEdit(ProjectGenerator model, SceneGenerator generator)
			: base(model)
		{
			setSceneGenerator(generator);
		}

		/// <summary>
		/// When getScenes returns null, nothing is added and the scene's project link is not set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 126, 108, 131, 109, 177 })]
		public override void doEdit()
		{
			global::java.util.List scenes = model.getScenes();
			if (scenes != null)
			{
				scenes.add(generator);
				generator.setProject(model);
			}
		}

		/// <summary>
		/// The scene being added; undo looks for this exact instance in the list.
		/// </summary>
		protected internal SceneGenerator generator;

		public virtual SceneGenerator getSceneGenerator()
		{
			return generator;
		}

		public virtual void setSceneGenerator(SceneGenerator generator)
		{
			this.generator = generator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 45, 136 })]
		public AddSceneGeneratorUndoableEdit()
			: this(null, null)
		{
		}

		/// <summary>
		/// Compares by reference and removes only the first match. For example, with scenes [s1, g]
		/// and generator g, index 1 matches, leaving [s1], and g's project becomes null. If g is
		/// not in the list, nothing changes. The break after remove matters because size was read
		/// before the list shrank.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 98, 102, 139, 108, 131, 103, 134, 109, 137, 104, 108, 226, 57, 230, 78 })]
		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				global::java.util.List scenes = model.getScenes();
				if (scenes != null)
				{
					int size = scenes.size();
					int i = 0;
					while (true)
					{
						if (i >= size)
						{
							break;
						}
						SceneGenerator sceneGenerator = (SceneGenerator)scenes.get(i);
						if (sceneGenerator == generator)
						{
							scenes.remove(i);
							generator.setProject(null);
							break;
						}
						i++;
					}
				}
			}
		}

		[HideFromJava]
		protected AddSceneGeneratorUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
