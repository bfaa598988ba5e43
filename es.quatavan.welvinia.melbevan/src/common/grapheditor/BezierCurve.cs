/*
 * Builds and draws graph edges as straight or cubic Bezier paths with optional triangular
 * arrowheads, and exposes the built path as an AWT Shape. updateLine turns a point list into a
 * GeneralPath kept in path, and every Shape method (contains, intersects, bounds, iterators)
 * delegates to that path. drawEdge instead reads geometry straight from a GraphEdge on each call
 * and does not use path. Both routes share addArrow for the arrowhead triangle, and which ends get
 * arrows is chosen by the HEAD and TAIL bit flags.
 */
using System;
using java.awt.geom;
using java.awt;
using java.io;
using java.lang;
using java.lang.reflect;
using java.util;

namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	public class BezierCurve : global::java.lang.Object, global::java.lang.Cloneable.__Interface, global::java.awt.Shape
	{
		/// <summary>
		/// Arrowhead size in user-space units: arrowLength runs from tip to base, and arrowWidth is
		/// the full base width, so each base corner sits arrowWidth/2 off the axis.
		/// </summary>
		public const double arrowLength = 10d;
		public const double arrowWidth = 5d;
		/// <summary>
		/// Bit flags tested with &amp;, and BOTH_ARROW_EDGE equals HEAD|TAIL, so it passes both
		/// tests.
		/// </summary>
		public const int NONE_ARROW_EDGE = 0;
		public const int HEAD_ARROW_EDGE = 1;
		public const int TAIL_ARROW_EDGE = 2;
		public const int BOTH_ARROW_EDGE = 3;
		private GeneralPath path;
		/// <summary>
		/// Arrow flags passed to the last updateLine call.
		/// </summary>
		private int arrow;
		
		/// <summary>
		/// Set to WIND_NON_ZERO by both constructors and handed to every GeneralPath that
		/// updateLine builds.
		/// </summary>
		private int windingRule;
		
		/// <summary>
		/// Replaces path with a new one: point 0 is the moveTo, and later points are taken three at
		/// a time as curveTo (control 1, control 2, end), with any leftover fewer than three
		/// becoming lineTo. For example, 4 points give one cubic, 5 give a cubic then a line, and 3
		/// give two lines. Fewer than two points throws IllegalArgumentException before path or
		/// arrow change.
		/// </summary>
		public virtual void  updateLine(Point2D.Float[] grpts, int type)
		{
			int i = 0;
			// Each arrowhead adds three lineTo segments, so those slots are reserved in the path's
			// initial capacity.
			int arrowPad = 0;
			if ((type & BezierCurve.HEAD_ARROW_EDGE) != 0)
			{
				arrowPad += 3;
			}
			if ((type & BezierCurve.TAIL_ARROW_EDGE) != 0)
			{
				arrowPad += 3;
			}
			GeneralPath p = new GeneralPath(this.windingRule, grpts.Length + arrowPad);
			if (grpts.Length < 2)
			{
				System.String message = "need at least two supplied points";
				throw new java.lang.IllegalArgumentException(message);
			}
			
			// Leaves i at 1, so the head arrow and the loop both start from the second point.
			p.moveTo(grpts[i].x, grpts[i++].y);
			
			if ((type & BezierCurve.HEAD_ARROW_EDGE) != 0)
			{
				// Puts the head tip at the first point, aimed along the first segment. addArrow
				// ends back at the tip, so the curve continues from there.
				addArrow(p, grpts[i-1], grpts[i], arrowLength, arrowWidth);
			}
			
			while (i < grpts.Length)
			{
				// Relies on left-to-right argument evaluation: each grpts[i++].y reads the same
				// index as the .x before it and then advances.
				if ((i + 3) <= grpts.Length)
					p.curveTo(grpts[i].x, grpts[i++].y, grpts[i].x, grpts[i++].y, grpts[i].x, grpts[i++].y);
				else
                    p.lineTo(grpts[i].x, grpts[i++].y);
			}
			
			if ((type & BezierCurve.TAIL_ARROW_EDGE) != 0)
			{
				// After the loop, i equals grpts.Length, so the tail tip is the last point,
				// pointing away from the second-to-last point.
				addArrow(p, grpts[i-1], grpts[i-2], arrowLength, arrowWidth);
			}
			
			this.path = p;
			this.arrow = type;
		}
		
		/// <summary>
		/// theta is the angle of the vector from `to` to `from`. The two base corners lie d back
		/// toward `to` and h/2 to either side, and the path then returns to the tip, closing a
		/// triangle when the current point is `from`. For example, with from (10,0), to (0,0), d=10
		/// and h=5, theta is 0 and the corners are (0,-2.5) and (0,2.5).
		/// </summary>
		private void  addArrow(GeneralPath path, Point2D.Float from, Point2D.Float to, double d, double h)
		{
			double theta = System.Math.Atan2(from.y - to.y, from.x - to.x);

			double mp = h/2.0;
			
			path.lineTo(from.x - (d * System.Math.Cos(theta) - mp * System.Math.Sin(theta)), from.y - (d * System.Math.Sin(theta) + mp * System.Math.Cos(theta)));
			path.lineTo(from.x - (d * System.Math.Cos(theta) + mp * System.Math.Sin(theta)), from.y - (d * System.Math.Sin(theta) - mp * System.Math.Cos(theta)));
			path.lineTo(from.x, from.y);
		}
		
		/// <summary>
		/// Aims the arrow along the tangent at the source: the first control point for curves, the
		/// target for lines. The path starts at the source so the fill gets a closed triangle, and
		/// the caller's stroke is restored afterwards.
		/// </summary>
		protected internal virtual void  drawHeadArrow(Graphics2D render, GraphEdge edge)
		{
			Point2D.Float reference;
			if (edge.isBezierCurve())
				reference = edge.getCtrl1();
			else
				reference = edge.getTarget();
			
			GeneralPath path = new GeneralPath();
			path.moveTo(edge.getSourceX(), edge.getSourceY());
			addArrow(path, edge.getSource(), reference, BezierCurve.arrowLength, BezierCurve.arrowWidth);
			
			java.awt.Stroke ostroke = render.getStroke();
			render.setStroke(new BasicStroke(1));
			render.fill(path);
			render.setStroke(ostroke);
		}
		
		/// <summary>
		/// Mirrors drawHeadArrow at the target end, using the second control point or the source as
		/// the reference.
		/// </summary>
		protected internal virtual void  drawTailArrow(Graphics2D render, GraphEdge edge)
		{
			Point2D.Float reference;
			if (edge.isBezierCurve())
				reference = edge.getCtrl2();
			else
				reference = edge.getSource();
			
			GeneralPath path = new GeneralPath();
			path.moveTo(edge.getTargetX(), edge.getTargetY());
			addArrow(path, edge.getTarget(), reference, BezierCurve.arrowLength, BezierCurve.arrowWidth);
			
			java.awt.Stroke ostroke = render.getStroke();
			render.setStroke(new BasicStroke(1));
			render.fill(path);
			render.setStroke(ostroke);
		}
		
		public BezierCurve()
		{
			this.path = null;
			this.arrow = NONE_ARROW_EDGE;
			this.windingRule = GeneralPath.WIND_NON_ZERO;
			// An empty path, so Shape queries answer for no geometry.
			this.path = new GeneralPath(this.windingRule);
		}
		
		public BezierCurve(Point2D.Float[] pts, int type)
		{
			this.path = null;
			this.arrow = 0;
			// windingRule must be set before updateLine, which reads it when it builds the path.
			this.windingRule = GeneralPath.WIND_NON_ZERO;
			updateLine(pts, type);
		}
		
		/// <summary>
		/// Draws the head arrow first, then the edge, then the tail arrow, all from the edge's own
		/// data.
		/// </summary>
		public virtual void  drawEdge(Graphics2D render, GraphEdge edge)
		{
			if ((edge.getEdgeType() & HEAD_ARROW_EDGE) != 0)
			{
				drawHeadArrow(render, edge);
			}
			
			Path2D.Float p = new Path2D.Float();
			p.moveTo(edge.getSourceX(), edge.getSourceY());
			if (edge.isBezierCurve())
			{
				p.curveTo(edge.getCtrlX1(), edge.getCtrlY1(), edge.getCtrlX2(), edge.getCtrlY2(), edge.getTargetX(), edge.getTargetY());
			}
			else
			{
				p.lineTo(edge.getTargetX(), edge.getTargetY());
			}
			
			render.draw(p);
			
			if ((edge.getEdgeType() & TAIL_ARROW_EDGE) != 0)
			{
				drawTailArrow(render, edge);
			}
		}
		
		//Override
		public override System.Object clone()
		{
			try
			{
				BezierCurve result = (BezierCurve) base.clone();
				// base.clone copies fields shallowly, so path is cloned to keep geometry edits on
				// one copy from reaching the other.
				result.path = (GeneralPath) this.path.clone();
				return result;
			}
			catch (java.lang.CloneNotSupportedException)
			{
				// The class implements Cloneable, so this checked case is turned into an error
				// rather than declared.
				throw new InternalError();
			}
		}
		
		//Override
		public bool contains(double x, double y)
		{
			return path.contains(x, y);
		}
		
		//Override
		public bool contains(double x, double y, double width, double height)
		{
			return path.contains(x, y, width, height);
		}
		public bool contains(Point2D p)
		{
			return path.contains(p);
		}
		//Override
		public bool contains(Rectangle2D r)
		{
			return path.contains(r);
		}
		//Override
		public java.awt.Rectangle getBounds()
		{
			// Returns the smallest integer Rectangle that encloses the double-precision bounds.
			return path.getBounds2D().getBounds();
		}
		//Override
		public Rectangle2D getBounds2D()
		{
			return path.getBounds2D();
		}
		//Override
		public PathIterator getPathIterator()
		{
			return path.getPathIterator(null);
		}
		//Override
		public PathIterator getPathIterator(AffineTransform at)
		{
			return path.getPathIterator(at);
		}
		//Override
		public PathIterator getPathIterator(AffineTransform at, double flatness)
		{
			// Replaces curves with line segments that stray from them by at most flatness.
			return new FlatteningPathIterator(path.getPathIterator(at), flatness);
		}

		//Override
		public bool intersects(double x, double y, double width, double height)
		{
			return path.intersects(x, y, width, height);
		}
		//Override
		public bool intersects(Rectangle2D r)
		{
			return path.intersects(r);
		}
	}
}
