/*
 * Records an edge label before and after a change, for undo and reapply. Either label can be read
 * from the model at construction time. undo restores the old label with setLabel and doEdit
 * applies the new one, passing null labels through unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.@internal;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.grapheditor.undo
{
	
	[Serializable]
	public class ChangeGraphEdgeDataLabelUndoableEdit:AbstractGraphEdgeDataUndoableEdit
	{
		protected internal System.String oldLabel;
		protected internal System.String newLabel;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 66, 105, 135, 135 })]
		public ChangeGraphEdgeDataLabelUndoableEdit(System.String oldLabel, GraphEdgeData model, System.String newLabel):base(model)
		{
			setOldLabel(oldLabel);
			setNewLabel(newLabel);
		}
		
		public virtual void  setOldLabel(System.String oldLabel)
		{
			this.oldLabel = oldLabel;
		}
		
		public virtual void  setNewLabel(System.String newLabel)
		{
			this.newLabel = newLabel;
		}
		
		/// <summary>
		/// No model and both labels null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 47, 137 })]
		public ChangeGraphEdgeDataLabelUndoableEdit():this(null, null, null)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 87, 105, 131, 211, 167, 135 })]
		public ChangeGraphEdgeDataLabelUndoableEdit(GraphEdgeData model, System.String newLabel):base(model)
		{
			// The old label is read now, so this form must be built before the label changes; with
			// a null model it records null.
			if (model != null)
			{
				setOldLabel(this.model.getLabel());
			}
			else
			{
				setOldLabel(null);
			}
			setNewLabel(newLabel);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 115, 137, 135, 131, 211, 167 })]
		public ChangeGraphEdgeDataLabelUndoableEdit(System.String oldLabel, GraphEdgeData model):base(model)
		{
			setOldLabel(oldLabel);
			// The current label becomes the new one, so this form fits after the change has
			// already been applied.
			if (model != null)
			{
				setNewLabel(this.model.getLabel());
			}
			else
			{
				setNewLabel(null);
			}
		}
		
		public virtual System.String getOldLabel()
		{
			return oldLabel;
		}
		
		public virtual System.String getNewLabel()
		{
			return newLabel;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 160, 125, 102, 136, 177 })]
		public override void  undo()
		{
			// The base undo runs first, so if it throws, the label stays at the new value.
			base.undo();
			// A null model makes undo a no-op beyond the base bookkeeping.
			if (this.model != null)
			{
				this.model.setLabel(oldLabel);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 160, 140, 145 })]
		public override void  doEdit()
		{
			// Unlike undo, no null check: a null model throws here.
			this.model.setLabel(newLabel);
		}

		/// <summary>
		/// Deserialization constructor; its body restores nothing itself and defers to the base.
		/// </summary>
		[HideFromJava]
		protected ChangeGraphEdgeDataLabelUndoableEdit(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
