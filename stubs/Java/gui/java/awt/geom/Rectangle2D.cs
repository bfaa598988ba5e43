// Stand-in for java.awt.geom.RectangularShape and Rectangle2D (with Double/Float) (AWT geometry): real rectangle maths and path iteration.
using System;

namespace java.awt.geom
{
	public abstract class RectangularShape : java.lang.Object, java.awt.Shape
	{
		protected RectangularShape() { }
		public abstract double getX();
		public abstract double getY();
		public abstract double getWidth();
		public abstract double getHeight();
		public abstract bool isEmpty();
		public abstract Rectangle2D getBounds2D();
		public abstract bool contains(double x, double y);
		public abstract bool contains(double x, double y, double w, double h);
		public abstract bool intersects(double x, double y, double w, double h);
		public abstract PathIterator getPathIterator(AffineTransform at);
		public virtual double getMinX() => getX();
		public virtual double getMinY() => getY();
		public virtual double getMaxX() => getX() + getWidth();
		public virtual double getMaxY() => getY() + getHeight();
		public virtual double getCenterX() => getX() + getWidth() / 2;
		public virtual double getCenterY() => getY() + getHeight() / 2;
		public virtual bool contains(Point2D p) => contains(p.getX(), p.getY());
		public virtual bool contains(Rectangle2D r) => contains(r.getX(), r.getY(), r.getWidth(), r.getHeight());
		public virtual bool intersects(Rectangle2D r) => intersects(r.getX(), r.getY(), r.getWidth(), r.getHeight());
		public virtual java.awt.Rectangle getBounds()
		{
			double w = getWidth(), h = getHeight();
			if (w < 0 || h < 0) return new java.awt.Rectangle();
			double x = Math.Floor(getX()), y = Math.Floor(getY());
			return new java.awt.Rectangle((int)x, (int)y, (int)(Math.Ceiling(getX() + w) - x), (int)(Math.Ceiling(getY() + h) - y));
		}
		public virtual PathIterator getPathIterator(AffineTransform at, double flatness) => new FlatteningPathIterator(getPathIterator(at), flatness);
		public override object clone() => MemberwiseClone();
	}

	public abstract class Rectangle2D : RectangularShape
	{
		public const int OUT_LEFT = 1, OUT_TOP = 2, OUT_RIGHT = 4, OUT_BOTTOM = 8;
		protected Rectangle2D() { }
		public abstract void setRect(double x, double y, double w, double h);
		public abstract int outcode(double x, double y);
		public override Rectangle2D getBounds2D() => (Rectangle2D)clone();
		public override bool contains(double x, double y)
		{
			double x0 = getX(), y0 = getY();
			return x >= x0 && y >= y0 && x < x0 + getWidth() && y < y0 + getHeight();
		}
		public override bool contains(double x, double y, double w, double h)
		{
			if (isEmpty() || w <= 0 || h <= 0) return false;
			double x0 = getX(), y0 = getY();
			return x >= x0 && y >= y0 && (x + w) <= x0 + getWidth() && (y + h) <= y0 + getHeight();
		}
		public override bool intersects(double x, double y, double w, double h)
		{
			if (isEmpty() || w <= 0 || h <= 0) return false;
			double x0 = getX(), y0 = getY();
			return x + w > x0 && y + h > y0 && x < x0 + getWidth() && y < y0 + getHeight();
		}
		// Cohen-Sutherland clipping of the segment against this rectangle
		public virtual bool intersectsLine(double x1, double y1, double x2, double y2)
		{
			int out1, out2 = outcode(x2, y2);
			if (out2 == 0) return true;
			while ((out1 = outcode(x1, y1)) != 0)
			{
				if ((out1 & out2) != 0) return false;
				if ((out1 & (OUT_LEFT | OUT_RIGHT)) != 0)
				{
					double x = getX(); if ((out1 & OUT_RIGHT) != 0) x += getWidth();
					y1 = y1 + (x - x1) * (y2 - y1) / (x2 - x1); x1 = x;
				}
				else
				{
					double y = getY(); if ((out1 & OUT_BOTTOM) != 0) y += getHeight();
					x1 = x1 + (y - y1) * (x2 - x1) / (y2 - y1); y1 = y;
				}
			}
			return true;
		}
		internal int outcodeOf(double px, double py)
		{
			int o = 0; double x = getX(), y = getY(), w = getWidth(), h = getHeight();
			if (w <= 0) o |= OUT_LEFT | OUT_RIGHT; else if (px < x) o |= OUT_LEFT; else if (px > x + w) o |= OUT_RIGHT;
			if (h <= 0) o |= OUT_TOP | OUT_BOTTOM; else if (py < y) o |= OUT_TOP; else if (py > y + h) o |= OUT_BOTTOM;
			return o;
		}
		public override PathIterator getPathIterator(AffineTransform at)
		{
			double x = getX(), y = getY(), w = getWidth(), h = getHeight();
			var p = new Path2D.Double();
			if (w >= 0 && h >= 0) { p.moveTo(x, y); p.lineTo(x + w, y); p.lineTo(x + w, y + h); p.lineTo(x, y + h); p.lineTo(x, y); p.closePath(); }
			return p.getPathIterator(at);
		}
		public override bool equals(object obj) => obj is Rectangle2D r ? getX() == r.getX() && getY() == r.getY() && getWidth() == r.getWidth() && getHeight() == r.getHeight() : obj == this;
		/// <summary>
		/// Hash values differ from Java's, which adds the long bit patterns of x, y, width and
		/// height times 1, 37, 43 and 47 and folds the sum to an int; equal rectangles still get
		/// equal hashes.
		/// </summary>
		public override int hashCode() => getX().GetHashCode() ^ (getY().GetHashCode() * 37) ^ (getWidth().GetHashCode() * 43) ^ (getHeight().GetHashCode() * 47);

		[Serializable]
		public class Double : Rectangle2D
		{
			public double x, y, width, height;
			public Double() { }
			public Double(double x, double y, double w, double h) { setRect(x, y, w, h); }
			public override double getX() => x;
			public override double getY() => y;
			public override double getWidth() => width;
			public override double getHeight() => height;
			public override bool isEmpty() => width <= 0 || height <= 0;
			public override void setRect(double x, double y, double w, double h) { this.x = x; this.y = y; width = w; height = h; }
			public override int outcode(double px, double py) => outcodeOf(px, py);
			public override string toString() => "java.awt.geom.Rectangle2D$Double[x=" + java.lang.String.valueOf(x) + ",y=" + java.lang.String.valueOf(y) + ",w=" + java.lang.String.valueOf(width) + ",h=" + java.lang.String.valueOf(height) + "]";
		}

		[Serializable]
		public class Float : Rectangle2D
		{
			public float x, y, width, height;
			public Float(float x, float y, float w, float h) { setRect(x, y, w, h); }
			public override double getX() => x;
			public override double getY() => y;
			public override double getWidth() => width;
			public override double getHeight() => height;
			public override bool isEmpty() => width <= 0 || height <= 0;
			public virtual void setRect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; }
			public override void setRect(double x, double y, double w, double h) { this.x = (float)x; this.y = (float)y; width = (float)w; height = (float)h; }
			public override int outcode(double px, double py) => outcodeOf(px, py);
			public override string toString() => "java.awt.geom.Rectangle2D$Float[x=" + java.lang.String.valueOf(x) + ",y=" + java.lang.String.valueOf(y) + ",w=" + java.lang.String.valueOf(width) + ",h=" + java.lang.String.valueOf(height) + "]";
		}
	}
}
