// Stand-in for java.awt.geom.RectangularShape and Rectangle2D (with Double/Float) (AWT geometry): real rectangle maths and path iteration.
using System;
using System.Runtime.Serialization;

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
		public abstract void setFrame(double x, double y, double w, double h);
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
		public virtual Rectangle2D getFrame() => new Rectangle2D.Double(getX(), getY(), getWidth(), getHeight());
		public virtual void setFrame(Point2D loc, Dimension2D size) => setFrame(loc.getX(), loc.getY(), size.getWidth(), size.getHeight());
		public virtual void setFrame(Rectangle2D r) => setFrame(r.getX(), r.getY(), r.getWidth(), r.getHeight());
		public virtual void setFrameFromDiagonal(double x1, double y1, double x2, double y2)
		{
			if (x2 < x1) { double t = x1; x1 = x2; x2 = t; }
			if (y2 < y1) { double t = y1; y1 = y2; y2 = t; }
			setFrame(x1, y1, x2 - x1, y2 - y1);
		}
		public virtual void setFrameFromCenter(double cx, double cy, double cornerX, double cornerY)
		{
			double hw = Math.Abs(cornerX - cx), hh = Math.Abs(cornerY - cy);
			setFrame(cx - hw, cy - hh, hw * 2, hh * 2);
		}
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
		public abstract Rectangle2D createIntersection(Rectangle2D r);
		public abstract Rectangle2D createUnion(Rectangle2D r);
		public virtual void setRect(Rectangle2D r) => setRect(r.getX(), r.getY(), r.getWidth(), r.getHeight());
		public override void setFrame(double x, double y, double w, double h) => setRect(x, y, w, h);
		public override Rectangle2D getBounds2D() => (Rectangle2D)clone();
		public virtual int outcode(Point2D p) => outcode(p.getX(), p.getY());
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
		public virtual bool intersectsLine(Line2D l) => intersectsLine(l.getX1(), l.getY1(), l.getX2(), l.getY2());
		public virtual void add(double newx, double newy)
		{
			double x1 = Math.Min(getMinX(), newx), x2 = Math.Max(getMaxX(), newx), y1 = Math.Min(getMinY(), newy), y2 = Math.Max(getMaxY(), newy);
			setRect(x1, y1, x2 - x1, y2 - y1);
		}
		public virtual void add(Point2D p) => add(p.getX(), p.getY());
		public virtual void add(Rectangle2D r)
		{
			double x1 = Math.Min(getMinX(), r.getMinX()), x2 = Math.Max(getMaxX(), r.getMaxX()), y1 = Math.Min(getMinY(), r.getMinY()), y2 = Math.Max(getMaxY(), r.getMaxY());
			setRect(x1, y1, x2 - x1, y2 - y1);
		}
		public static void intersect(Rectangle2D a, Rectangle2D b, Rectangle2D dest)
		{
			double x1 = Math.Max(a.getMinX(), b.getMinX()), y1 = Math.Max(a.getMinY(), b.getMinY()), x2 = Math.Min(a.getMaxX(), b.getMaxX()), y2 = Math.Min(a.getMaxY(), b.getMaxY());
			dest.setFrame(x1, y1, x2 - x1, y2 - y1);
		}
		public static void union(Rectangle2D a, Rectangle2D b, Rectangle2D dest)
		{
			double x1 = Math.Min(a.getMinX(), b.getMinX()), y1 = Math.Min(a.getMinY(), b.getMinY()), x2 = Math.Max(a.getMaxX(), b.getMaxX()), y2 = Math.Max(a.getMaxY(), b.getMaxY());
			dest.setFrameFromDiagonal(x1, y1, x2, y2);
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
		public override bool equals(object obj) => obj is Rectangle2D r ? getX() == r.getX() && getY() == r.getY() && getWidth() == r.getWidth() && getHeight() == r.getHeight() : obj == (object)this;
		public override int hashCode() => getX().GetHashCode() ^ (getY().GetHashCode() * 37) ^ (getWidth().GetHashCode() * 43) ^ (getHeight().GetHashCode() * 47);

		[Serializable]
		public class Double : Rectangle2D
		{
			public double x, y, width, height;
			public Double() { }
			public Double(double x, double y, double w, double h) { setRect(x, y, w, h); }
			protected Double(SerializationInfo info, StreamingContext context) { }
			public override double getX() => x;
			public override double getY() => y;
			public override double getWidth() => width;
			public override double getHeight() => height;
			public override bool isEmpty() => width <= 0 || height <= 0;
			public override void setRect(double x, double y, double w, double h) { this.x = x; this.y = y; width = w; height = h; }
			public override int outcode(double px, double py) => outcodeOf(px, py);
			public override Rectangle2D createIntersection(Rectangle2D r) { var d = new Double(); intersect(this, r, d); return d; }
			public override Rectangle2D createUnion(Rectangle2D r) { var d = new Double(); union(this, r, d); return d; }
			public override string toString() => "java.awt.geom.Rectangle2D$Double[x=" + java.lang.String.valueOf(x) + ",y=" + java.lang.String.valueOf(y) + ",w=" + java.lang.String.valueOf(width) + ",h=" + java.lang.String.valueOf(height) + "]";
		}

		[Serializable]
		public class Float : Rectangle2D
		{
			public float x, y, width, height;
			public Float() { }
			public Float(float x, float y, float w, float h) { setRect(x, y, w, h); }
			protected Float(SerializationInfo info, StreamingContext context) { }
			public override double getX() => x;
			public override double getY() => y;
			public override double getWidth() => width;
			public override double getHeight() => height;
			public override bool isEmpty() => width <= 0 || height <= 0;
			public virtual void setRect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; }
			public override void setRect(double x, double y, double w, double h) { this.x = (float)x; this.y = (float)y; width = (float)w; height = (float)h; }
			public override int outcode(double px, double py) => outcodeOf(px, py);
			public override Rectangle2D createIntersection(Rectangle2D r) { var d = new Float(); intersect(this, r, d); return d; }
			public override Rectangle2D createUnion(Rectangle2D r) { var d = new Float(); union(this, r, d); return d; }
			public override string toString() => "java.awt.geom.Rectangle2D$Float[x=" + java.lang.String.valueOf(x) + ",y=" + java.lang.String.valueOf(y) + ",w=" + java.lang.String.valueOf(width) + ",h=" + java.lang.String.valueOf(height) + "]";
		}
	}
}
