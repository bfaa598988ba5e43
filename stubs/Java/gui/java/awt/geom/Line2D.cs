// Stand-in for java.awt.geom.Line2D and its Double/Float forms (AWT geometry): real segment tests and distances.
using System;

namespace java.awt.geom
{
	public abstract class Line2D : java.lang.Object, java.awt.Shape
	{
		protected Line2D() { }
		public abstract double getX1();
		public abstract double getY1();
		public abstract double getX2();
		public abstract double getY2();
		public abstract void setLine(double x1, double y1, double x2, double y2);
		public abstract Rectangle2D getBounds2D();

		// -1, 0 or 1: on which side of the directed segment the point lies (0: on the segment)
		public static int relativeCCW(double x1, double y1, double x2, double y2, double px, double py)
		{
			x2 -= x1; y2 -= y1; px -= x1; py -= y1;
			double ccw = px * y2 - py * x2;
			if (ccw == 0.0)
			{
				ccw = px * x2 + py * y2;
				if (ccw > 0.0) { px -= x2; py -= y2; ccw = px * x2 + py * y2; if (ccw < 0.0) ccw = 0.0; }
			}
			return ccw < 0.0 ? -1 : (ccw > 0.0 ? 1 : 0);
		}
		public static bool linesIntersect(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4) =>
			relativeCCW(x1, y1, x2, y2, x3, y3) * relativeCCW(x1, y1, x2, y2, x4, y4) <= 0 &&
			relativeCCW(x3, y3, x4, y4, x1, y1) * relativeCCW(x3, y3, x4, y4, x2, y2) <= 0;
		public virtual bool intersectsLine(double x1, double y1, double x2, double y2) => linesIntersect(x1, y1, x2, y2, getX1(), getY1(), getX2(), getY2());

		public static double ptSegDistSq(double x1, double y1, double x2, double y2, double px, double py)
		{
			x2 -= x1; y2 -= y1; px -= x1; py -= y1;
			double dot = px * x2 + py * y2, proj;
			if (dot <= 0.0) proj = 0.0;
			else { px = x2 - px; py = y2 - py; dot = px * x2 + py * y2; proj = dot <= 0.0 ? 0.0 : dot * dot / (x2 * x2 + y2 * y2); }
			double len = px * px + py * py - proj;
			return len < 0 ? 0 : len;
		}

		public virtual bool contains(double x, double y) => false;
		public virtual bool contains(Point2D p) => false;
		public virtual bool contains(double x, double y, double w, double h) => false;
		public virtual bool contains(Rectangle2D r) => false;
		public virtual bool intersects(double x, double y, double w, double h) => intersects(new Rectangle2D.Double(x, y, w, h));
		public virtual bool intersects(Rectangle2D r) => r.intersectsLine(getX1(), getY1(), getX2(), getY2());
		public virtual java.awt.Rectangle getBounds() => getBounds2D().getBounds();
		public virtual PathIterator getPathIterator(AffineTransform at)
		{
			var p = new Path2D.Double(); p.moveTo(getX1(), getY1()); p.lineTo(getX2(), getY2());
			return p.getPathIterator(at);
		}
		public virtual PathIterator getPathIterator(AffineTransform at, double flatness) => getPathIterator(at);
		public override object clone() => MemberwiseClone();

		/// <summary>
		/// Only a Float form is declared, so unlike AWT there is no Line2D.Double here.
		/// </summary>
		[Serializable]
		public class Float : Line2D
		{
			public float x1, y1, x2, y2;
			public Float(float x1, float y1, float x2, float y2) { setLine(x1, y1, x2, y2); }
			public override double getX1() => x1;
			public override double getY1() => y1;
			public override double getX2() => x2;
			public override double getY2() => y2;
			public virtual void setLine(float x1, float y1, float x2, float y2) { this.x1 = x1; this.y1 = y1; this.x2 = x2; this.y2 = y2; }
			public override void setLine(double x1, double y1, double x2, double y2) => setLine((float)x1, (float)y1, (float)x2, (float)y2);
			public override Rectangle2D getBounds2D() => new Rectangle2D.Float(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
		}
	}
}
