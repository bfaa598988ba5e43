/*
 * Base for undoable edits on a SceneGenerator, keeping a typed reference to the model so
 * subclasses can call scene methods without casting.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	[Serializable]
	abstract public class AbstractSceneGeneratorUndoableEdit : es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{
		protected internal SceneGenerator model;

		[LineNumberTable(new byte[] { 56, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal AbstractSceneGeneratorUndoableEdit(SceneGenerator model)
			: base(model)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 43, 135 })]
		protected internal AbstractSceneGeneratorUndoableEdit()
			: this(null)
		{
		}

		/// <summary>
		/// Casts first, so a model that is not a SceneGenerator throws InvalidCastException before
		/// the base is updated. A null model passes the cast and clears the typed field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 77, 108, 135 })]
		public override void setModel(object model)
		{
			this.model = (SceneGenerator)model;
			base.setModel(model);
		}

		/// <summary>
		/// Serialization constructor that only forwards the stored state to the base.
		/// </summary>
		[HideFromJava]
		protected AbstractSceneGeneratorUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
