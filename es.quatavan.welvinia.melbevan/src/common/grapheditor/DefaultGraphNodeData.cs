/*
 * Holds a node's center point, rotation angle and label behind the GraphNodeData accessors. The
 * center and label start null and the angle starts at 0, and the setters store values unchanged.
 */
using System;
using java.awt.geom;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	public class DefaultGraphNodeData : global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData
	{
		
		protected internal Point2D centerLocation;
		
		/// <summary>
		/// Stored as given: no unit or range is enforced here.
		/// </summary>
		protected internal double rotationAngle;
		
		protected internal System.String label;
		protected internal DefaultGraphNodeData()
		{
			this.centerLocation = null;
			this.rotationAngle = 0.0;
			this.label = null;
		}
		public virtual Point2D getCenterLocation()
		{
			return this.centerLocation;
		}
		
		public virtual void  setCenterLocation(Point2D point)
		{
			this.centerLocation = point;
		}
		
		public virtual double getRotationAngle()
		{
			return this.rotationAngle;
		}
		
		public virtual void  setRotationAngle(double theta)
		{
			this.rotationAngle = theta;
		}
		
		public virtual void  setLabel(System.String label)
		{
			this.label = label;
		}
		
		public virtual System.String getLabel()
		{
			return this.label;
		}
	}
}
