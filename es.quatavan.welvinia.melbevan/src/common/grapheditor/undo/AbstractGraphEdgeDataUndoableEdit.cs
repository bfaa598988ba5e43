/*
 * Base for undoable edits on a GraphEdgeData: it narrows the model held by
 * AbstractModelUndoableEdit to that type through a hiding field, which setModel fills alongside
 * the base field.
 */
using System;
using ikvm.@internal;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using es.quatavan.welvinia.renvilor.app;

namespace es.quatavan.welvinia.melbevan.common.grapheditor.undo
{
	
	[Serializable]
	public abstract class AbstractGraphEdgeDataUndoableEdit:AbstractModelUndoableEdit, GraphEditorUndoableEdit
	{
		/// <summary>
		/// Hides the base field; setModel keeps both in sync, so the model must be set through it.
		/// </summary>
		new public GraphEdgeData model;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 54, 135 })]
		protected internal AbstractGraphEdgeDataUndoableEdit(GraphEdgeData model):base(model)
		{
		}
		/// <summary>
		/// The parameterless form passes a null model, so subclasses must handle model being null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 43, 135 })]
		protected internal AbstractGraphEdgeDataUndoableEdit():this(null)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 73, 108, 135 })]
		public override void  setModel(System.Object model)
		{
			// The cast throws for an object that is not a GraphEdgeData, before the base model is
			// changed.
			this.model = (GraphEdgeData) model;
			base.setModel(model);
		}

		[HideFromJava]
		protected AbstractGraphEdgeDataUndoableEdit(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
