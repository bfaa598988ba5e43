/*
 * Records an edge's first control point before and after a change, so the change can be undone and
 * reapplied. Constructors take both points, or take one and read the other from the model at
 * construction time. undo writes the old point back and doEdit writes the new one, both through
 * setFirstControlLocation.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.@internal;
using IKVM.Attributes;
using java.awt.geom;
using es.quatavan.welvinia.renvilor.app;

namespace es.quatavan.welvinia.melbevan.common.grapheditor.undo
{
	
	[Serializable]
	public class ChangeGraphEdgeDataFirstControlLocationUndoableEdit:AbstractGraphEdgeDataUndoableEdit
	{
		/// <summary>
		/// Points are stored as given, not copied, so later changes to these objects alter what
		/// undo and doEdit apply.
		/// </summary>
		protected internal Point2D oldFirstControlLocation;
		protected internal Point2D newFirstControlLocation;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 73, 105, 135, 135 })]
		public ChangeGraphEdgeDataFirstControlLocationUndoableEdit(Point2D oldFirstControlLocation, GraphEdgeData model, Point2D newFirstControlLocation):base(model)
		{
			setOldFirstControlLocation(oldFirstControlLocation);
			setNewFirstControlLocation(newFirstControlLocation);
		}
		
		public virtual void  setOldFirstControlLocation(Point2D oldFirstControlLocation)
		{
			this.oldFirstControlLocation = oldFirstControlLocation;
		}
		
		public virtual void  setNewFirstControlLocation(Point2D newFirstControlLocation)
		{
			this.newFirstControlLocation = newFirstControlLocation;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 54, 159, 6 })]
        public ChangeGraphEdgeDataFirstControlLocationUndoableEdit():this(new Point2D.Double((double) 0.0f, (double) 0.0f), null, new Point2D.Double((double) 0.0f, (double) 0.0f))
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 94, 105, 131, 211, 181, 135 })]
		public ChangeGraphEdgeDataFirstControlLocationUndoableEdit(GraphEdgeData model, Point2D newFirstControlLocation):base(model)
		{
			// this.model is the hiding GraphEdgeData field, so this read depends on it having been
			// set during base(model); a null model falls back to (0, 0).
			if (model != null)
			{
				// Stores the model's point object as returned, without copying.
				setOldFirstControlLocation(this.model.getFirstControlLocation());
			}
			else
			{
				setOldFirstControlLocation(new Point2D.Double((double) 0f, (double) 0f));
			}
			setNewFirstControlLocation(newFirstControlLocation);
		}
		
		/// <summary>
		/// The model's current point is taken as the new location, so this form fits after the
		/// change has already been applied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 122, 137, 135, 131, 211, 181 })]
		public ChangeGraphEdgeDataFirstControlLocationUndoableEdit(Point2D oldFirstControlLocation, GraphEdgeData model):base(model)
		{
			setOldFirstControlLocation(oldFirstControlLocation);
			if (model != null)
			{
				setNewFirstControlLocation(this.model.getFirstControlLocation());
			}
			else
			{
				setNewFirstControlLocation(new Point2D.Double((double) 0f, (double) 0f));
			}
		}
		
		public virtual Point2D getOldFirstControlLocation()
		{
			return oldFirstControlLocation;
		}
		
		public virtual Point2D getNewFirstControlLocation()
		{
			return newFirstControlLocation;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 160, 132, 102, 136, 177 })]
		public override void  undo()
		{
			// The base undo runs first, so if it throws, the model keeps the new point.
			base.undo();
			// A null model makes undo a no-op beyond the base bookkeeping.
			if (this.model != null)
			{
				this.model.setFirstControlLocation(oldFirstControlLocation);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 160, 147, 145 })]
		public override void  doEdit()
		{
			// Unlike undo, no null check: a null model throws here.
			this.model.setFirstControlLocation(newFirstControlLocation);
		}

		/// <summary>
		/// Deserialization constructor; its body restores none of this class's fields itself and
		/// passes everything to the base.
		/// </summary>
		[HideFromJava]
		protected ChangeGraphEdgeDataFirstControlLocationUndoableEdit(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
