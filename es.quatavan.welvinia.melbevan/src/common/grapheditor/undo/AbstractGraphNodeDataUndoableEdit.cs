/*
 * Base for undoable edits on a GraphNodeData: it narrows the model held by
 * AbstractModelUndoableEdit to that type through a hiding field, which setModel fills together
 * with the base field.
 */
using System;
using es.quatavan.welvinia.renvilor.app;
using ikvm.@internal;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;


namespace es.quatavan.welvinia.melbevan.common.grapheditor.undo
{
	
	[Serializable]
	public abstract class AbstractGraphNodeDataUndoableEdit:AbstractModelUndoableEdit, GraphEditorUndoableEdit
	{
		/// <summary>
		/// Hides the base field; setModel keeps both in sync, so the model must be set through it.
		/// </summary>
		new public GraphNodeData model;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 54, 135 })]
		protected internal AbstractGraphNodeDataUndoableEdit(GraphNodeData model):base(model)
		{
		}
		/// <summary>
		/// The parameterless form passes a null model, so subclasses must handle model being null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 43, 135 })]
		protected internal AbstractGraphNodeDataUndoableEdit():this(null)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 73, 108, 135 })]
		public override void  setModel(System.Object model)
		{
			// The cast throws for an object that is not a GraphNodeData, before the base model is
			// changed.
			this.model = (GraphNodeData) model;
			base.setModel(model);
		}

		[HideFromJava]
		protected AbstractGraphNodeDataUndoableEdit(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
