/*
 * Holds an edge's source, target, two control points and label as plain mutable fields behind the
 * GraphEdgeData getters and setters. Every field starts null, and each setter stores the given
 * Point2D reference as it is, so later changes to that point object show through the matching
 * getter.
 */
using System;
using java.awt.geom;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	public class DefaultGraphEdgeData : global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdgeData
	{
		
		protected internal java.awt.geom.Point2D sourceLocation;
		
		protected internal Point2D targetLocation;
		
		protected internal Point2D firstControlLocation;
		
		protected internal Point2D secondControlLocation;
		
		protected internal System.String label;
		/// <summary>
		/// Can only be called from subclasses or code in the same assembly. The getters return null
		/// until the matching setter has run.
		/// </summary>
		protected internal DefaultGraphEdgeData()
		{
			this.sourceLocation = null;
			this.targetLocation = null;
			this.firstControlLocation = null;
			this.secondControlLocation = null;
			this.label = null;
		}
		public virtual Point2D getSourceLocation()
		{
			return this.sourceLocation;
		}
		
		public virtual void  setSourceLocation(Point2D point)
		{
			this.sourceLocation = point;
		}
		
		public virtual Point2D getTargetLocation()
		{
			return this.targetLocation;
		}
		
		public virtual void  setTargetLocation(Point2D point)
		{
			this.targetLocation = point;
		}
		
		public virtual Point2D getFirstControlLocation()
		{
			return this.firstControlLocation;
		}
		
		public virtual void  setFirstControlLocation(Point2D point)
		{
			this.firstControlLocation = point;
		}
		
		public virtual Point2D getSecondControlLocation()
		{
			return this.secondControlLocation;
		}
		
		public virtual void  setSecondControlLocation(Point2D point)
		{
			this.secondControlLocation = point;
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
