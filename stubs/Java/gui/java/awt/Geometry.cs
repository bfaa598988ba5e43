// Stand-ins for java.awt.Shape, Point, Dimension, Rectangle and Insets (AWT): integer geometry that really computes.
using System;
using java.awt.geom;

namespace java.awt
{
	public interface Shape
	{
		Rectangle getBounds();
		Rectangle2D getBounds2D();
		bool contains(double x, double y);
		bool contains(Point2D p);
		bool intersects(double x, double y, double w, double h);
		bool intersects(Rectangle2D r);
		bool contains(double x, double y, double w, double h);
		bool contains(Rectangle2D r);
		PathIterator getPathIterator(AffineTransform at);
		PathIterator getPathIterator(AffineTransform at, double flatness);
	}

	[Serializable]
	public class Point : Point2D
	{
		public int x, y;
		public Point() { }
		public Point(int x, int y) { this.x = x; this.y = y; }
		public override double getX() => x;
		public override double getY() => y;
		public override void setLocation(double x, double y) { this.x = (int)Math.Floor(x + 0.5); this.y = (int)Math.Floor(y + 0.5); }
		public override bool equals(object obj) => obj is Point p ? x == p.x && y == p.y : base.equals(obj);
		public override string toString() => "java.awt.Point[x=" + x + ",y=" + y + "]";
	}

	[Serializable]
	public class Dimension : Dimension2D
	{
		public int width, height;
		public Dimension(int width, int height) { this.width = width; this.height = height; }
		public Dimension(Dimension d) : this(d.width, d.height) { }
		public override double getWidth() => width;
		public override double getHeight() => height;
		public override bool equals(object obj) => obj is Dimension d && d.width == width && d.height == height;
		public override int hashCode() { int sum = width + height; return sum * (sum + 1) / 2 + width; }
		public override string toString() => "java.awt.Dimension[width=" + width + ",height=" + height + "]";
	}

	[Serializable]
	public class Rectangle : Rectangle2D, Shape
	{
		public int x, y, width, height;
		public Rectangle() { }
		public Rectangle(int x, int y, int width, int height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Rectangle(Rectangle r) : this(r.x, r.y, r.width, r.height) { }
		public override double getX() => x;
		public override double getY() => y;
		public override double getWidth() => width;
		public override double getHeight() => height;
		public override bool isEmpty() => width <= 0 || height <= 0;
		public override Rectangle getBounds() => new Rectangle(x, y, width, height);
		public override Rectangle2D getBounds2D() => new Rectangle(x, y, width, height);
		public virtual void setBounds(Rectangle r) => setBounds(r.x, r.y, r.width, r.height);
		public virtual void setBounds(int x, int y, int width, int height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override void setRect(double x, double y, double w, double h)
		{
			int nx = (int)Math.Floor(x), ny = (int)Math.Floor(y);
			setBounds(nx, ny, (int)Math.Ceiling(x + w) - nx, (int)Math.Ceiling(y + h) - ny);
		}
		public virtual void setLocation(int x, int y) { this.x = x; this.y = y; }
		/// <summary>
		/// Unlike AWT, growing is not clamped against int overflow.
		/// </summary>
		public virtual void grow(int h, int v) { x -= h; y -= v; width += 2 * h; height += 2 * v; }
		public virtual bool contains(int px, int py)
		{
			if ((width | height) < 0) return false;
			// Unlike AWT, x + width and y + height are not guarded against int overflow, so a
			// rectangle reaching past int.MaxValue can wrap and miss points it covers.
			return px >= x && py >= y && px < x + width && py < y + height;
		}
		public virtual bool intersects(Rectangle r)
		{
			if (width <= 0 || height <= 0 || r.width <= 0 || r.height <= 0) return false;
			return r.x + r.width > x && r.y + r.height > y && r.x < x + width && r.y < y + height;
		}
		public virtual Rectangle union(Rectangle r)
		{
			if ((width | height) < 0) return new Rectangle(r);
			if ((r.width | r.height) < 0) return new Rectangle(this);
			int x1 = Math.Min(x, r.x), y1 = Math.Min(y, r.y);
			// AWT clamps the far edges to the int range when they overflow; here the sums simply
			// wrap.
			int x2 = Math.Max(x + width, r.x + r.width), y2 = Math.Max(y + height, r.y + r.height);
			return new Rectangle(x1, y1, x2 - x1, y2 - y1);
		}
		public virtual void add(int px, int py)
		{
			if ((width | height) < 0) { setBounds(px, py, 0, 0); return; }
			int x1 = Math.Min(x, px), y1 = Math.Min(y, py), x2 = Math.Max(x + width, px), y2 = Math.Max(y + height, py);
			setBounds(x1, y1, x2 - x1, y2 - y1);
		}
		public virtual void add(Rectangle r) => setBounds(union(r));
		public override int outcode(double px, double py) => outcodeOf(px, py);
		public override bool equals(object obj) => obj is Rectangle r ? x == r.x && y == r.y && width == r.width && height == r.height : base.equals(obj);
		public override string toString() => "java.awt.Rectangle[x=" + x + ",y=" + y + ",width=" + width + ",height=" + height + "]";
	}

	[Serializable]
	public class Insets : java.lang.Object
	{
		public int top, left, bottom, right;
		public Insets(int top, int left, int bottom, int right) { this.top = top; this.left = left; this.bottom = bottom; this.right = right; }
		public virtual void set(int top, int left, int bottom, int right) { this.top = top; this.left = left; this.bottom = bottom; this.right = right; }
		public override bool equals(object obj) => obj is Insets i && i.top == top && i.left == left && i.bottom == bottom && i.right == right;
		/// <summary>
		/// AWT derives this hash with a pairing formula over the four sides, so the values differ
		/// from it, though equal insets still hash equal here.
		/// </summary>
		public override int hashCode() => top ^ (left << 8) ^ (bottom << 16) ^ (right << 24);
		public override object clone() => MemberwiseClone();
		public override string toString() => "java.awt.Insets[top=" + top + ",left=" + left + ",bottom=" + bottom + ",right=" + right + "]";
	}
}
