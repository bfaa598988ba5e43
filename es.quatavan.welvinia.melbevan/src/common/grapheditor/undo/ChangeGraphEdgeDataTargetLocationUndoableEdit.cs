/*
 * Records an edge's target port location before and after a change, so the change can be undone
 * and redone: undo runs the base class's part first and then puts the old point back on the model,
 * while doEdit sets the new point.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
using java.awt.geom;

namespace es.quatavan.welvinia.melbevan.common.grapheditor.undo
{
	
	/// <summary>
	/// Undoable change of where an edge meets its target node (the port location).
	/// </summary>
	[Serializable]
	public class ChangeGraphEdgeDataTargetLocationUndoableEdit:AbstractGraphEdgeDataUndoableEdit
	{
		protected internal Point2D oldTargetLocation;
		protected internal Point2D newTargetLocation;
		
		public ChangeGraphEdgeDataTargetLocationUndoableEdit(Point2D oldTargetLocation, GraphEdgeData model, Point2D newTargetLocation):base(model)
		{
			this.oldTargetLocation = oldTargetLocation;
			this.newTargetLocation = newTargetLocation;
		}
		
		public override void  undo()
		{
			base.undo();
			// With no model there is nothing to restore, so undo then does only the base class's
			// part.
			if (this.model != null)
			{
				this.model.setTargetLocation(oldTargetLocation);
			}
		}
		
		public override void  doEdit()
		{
			this.model.setTargetLocation(newTargetLocation);
		}

		[HideFromJava]
		protected ChangeGraphEdgeDataTargetLocationUndoableEdit(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
