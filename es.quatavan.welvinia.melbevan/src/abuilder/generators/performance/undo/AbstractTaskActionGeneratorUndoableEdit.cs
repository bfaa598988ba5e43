/*
 * Base for undoable edits on a TaskActionGenerator, keeping a typed reference to the model so
 * subclasses can call its methods without casting.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	[Serializable]
	abstract public class AbstractTaskActionGeneratorUndoableEdit : es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{
		protected internal TaskActionGenerator model;

		[LineNumberTable(new byte[] { 57, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal AbstractTaskActionGeneratorUndoableEdit(TaskActionGenerator model)
			: base(model)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 43, 135 })]
		protected internal AbstractTaskActionGeneratorUndoableEdit()
			: this(null)
		{
		}

		/// <summary>
		/// The cast comes before the base call, so an object of the wrong type throws
		/// InvalidCastException and neither reference changes. A null model passes the cast and
		/// clears the typed field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 78, 108, 135 })]
		public override void setModel(object model)
		{
			this.model = (TaskActionGenerator)model;
			base.setModel(model);
		}

		/// <summary>
		/// Serialization constructor that only forwards the stored state to the base.
		/// </summary>
		[HideFromJava]
		protected AbstractTaskActionGeneratorUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
