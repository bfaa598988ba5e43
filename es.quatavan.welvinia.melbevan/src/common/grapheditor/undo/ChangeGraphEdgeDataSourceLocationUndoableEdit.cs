/*
 * Records an edge's source port location before and after a change, so the change can be undone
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
	/// Undoable change of where an edge meets its source node (the port location).
	/// </summary>
	[Serializable]
	public class ChangeGraphEdgeDataSourceLocationUndoableEdit:AbstractGraphEdgeDataUndoableEdit
	{
		protected internal Point2D oldSourceLocation;
		protected internal Point2D newSourceLocation;
		
		public ChangeGraphEdgeDataSourceLocationUndoableEdit(Point2D oldSourceLocation, GraphEdgeData model, Point2D newSourceLocation):base(model)
		{
			this.oldSourceLocation = oldSourceLocation;
			this.newSourceLocation = newSourceLocation;
		}
		
		public override void  undo()
		{
			base.undo();
			// With no model there is nothing to restore, so undo then does only the base class's
			// part.
			if (this.model != null)
			{
				this.model.setSourceLocation(oldSourceLocation);
			}
		}
		
		public override void  doEdit()
		{
			this.model.setSourceLocation(newSourceLocation);
		}

		[HideFromJava]
		protected ChangeGraphEdgeDataSourceLocationUndoableEdit(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
