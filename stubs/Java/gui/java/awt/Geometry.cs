// Stand-ins for java.awt.Shape, Point, Dimension, Rectangle and Insets (AWT): integer geometry that really computes.
using System;
using System.Runtime.Serialization;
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
		public Point(Point p) : this(p.x, p.y) { }
		protected Point(SerializationInfo info, StreamingContext context) { }
		public override double getX() => x;
		public override double getY() => y;
		public virtual Point getLocation() => new Point(x, y);
		public virtual void setLocation(Point p) => setLocation(p.x, p.y);
		public virtual void setLocation(int x, int y) { this.x = x; this.y = y; }
		public override void setLocation(double x, double y) { this.x = (int)Math.Floor(x + 0.5); this.y = (int)Math.Floor(y + 0.5); }
		public virtual void move(int x, int y) => setLocation(x, y);
		public virtual void translate(int dx, int dy) { x += dx; y += dy; }
		public override bool equals(object obj) => obj is Point p ? x == p.x && y == p.y : base.equals(obj);
		public override string toString() => "java.awt.Point[x=" + x + ",y=" + y + "]";
	}

	[Serializable]
	public class Dimension : Dimension2D
	{
		public int width, height;
		public Dimension() { }
		public Dimension(int width, int height) { this.width = width; this.height = height; }
		public Dimension(Dimension d) : this(d.width, d.height) { }
		protected Dimension(SerializationInfo info, StreamingContext context) { }
		public override double getWidth() => width;
		public override double getHeight() => height;
		public override void setSize(double w, double h) { width = (int)Math.Ceiling(w); height = (int)Math.Ceiling(h); }
		public virtual void setSize(Dimension d) => setSize(d.width, d.height);
		public virtual void setSize(int w, int h) { width = w; height = h; }
		public virtual Dimension getSize() => new Dimension(width, height);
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
		public Rectangle(int width, int height) : this(0, 0, width, height) { }
		public Rectangle(Point p, Dimension d) : this(p.x, p.y, d.width, d.height) { }
		public Rectangle(Point p) : this(p.x, p.y, 0, 0) { }
		public Rectangle(Dimension d) : this(0, 0, d.width, d.height) { }
		public Rectangle(Rectangle r) : this(r.x, r.y, r.width, r.height) { }
		protected Rectangle(SerializationInfo info, StreamingContext context) { }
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
		public virtual Point getLocation() => new Point(x, y);
		public virtual void setLocation(Point p) => setLocation(p.x, p.y);
		public virtual void setLocation(int x, int y) { this.x = x; this.y = y; }
		public virtual Dimension getSize() => new Dimension(width, height);
		public virtual void setSize(Dimension d) => setSize(d.width, d.height);
		public virtual void setSize(int width, int height) { this.width = width; this.height = height; }
		public virtual void translate(int dx, int dy) { x += dx; y += dy; }
		public virtual void grow(int h, int v) { x -= h; y -= v; width += 2 * h; height += 2 * v; }
		public virtual bool contains(int px, int py)
		{
			if ((width | height) < 0) return false;
			return px >= x && py >= y && px < x + width && py < y + height;
		}
		public virtual bool contains(Point p) => contains(p.x, p.y);
		public virtual bool contains(int X, int Y, int W, int H)
		{
			if ((width | height | W | H) < 0) return false;
			if (X < x || Y < y) return false;
			return X + W <= x + width && Y + H <= y + height;
		}
		public virtual bool contains(Rectangle r) => contains(r.x, r.y, r.width, r.height);
		public virtual bool intersects(Rectangle r)
		{
			if (width <= 0 || height <= 0 || r.width <= 0 || r.height <= 0) return false;
			return r.x + r.width > x && r.y + r.height > y && r.x < x + width && r.y < y + height;
		}
		public virtual Rectangle intersection(Rectangle r)
		{
			int x1 = Math.Max(x, r.x), y1 = Math.Max(y, r.y);
			long x2 = Math.Min((long)x + width, (long)r.x + r.width), y2 = Math.Min((long)y + height, (long)r.y + r.height);
			return new Rectangle(x1, y1, (int)(x2 - x1), (int)(y2 - y1));
		}
		public virtual Rectangle union(Rectangle r)
		{
			if ((width | height) < 0) return new Rectangle(r);
			if ((r.width | r.height) < 0) return new Rectangle(this);
			int x1 = Math.Min(x, r.x), y1 = Math.Min(y, r.y);
			int x2 = Math.Max(x + width, r.x + r.width), y2 = Math.Max(y + height, r.y + r.height);
			return new Rectangle(x1, y1, x2 - x1, y2 - y1);
		}
		public virtual void add(int px, int py)
		{
			if ((width | height) < 0) { setBounds(px, py, 0, 0); return; }
			int x1 = Math.Min(x, px), y1 = Math.Min(y, py), x2 = Math.Max(x + width, px), y2 = Math.Max(y + height, py);
			setBounds(x1, y1, x2 - x1, y2 - y1);
		}
		public virtual void add(Point p) => add(p.x, p.y);
		public virtual void add(Rectangle r) => setBounds(union(r));
		public override int outcode(double px, double py) => outcodeOf(px, py);
		public override Rectangle2D createIntersection(Rectangle2D r) { if (r is Rectangle ri) return intersection(ri); var d = new Rectangle2D.Double(); intersect(this, r, d); return d; }
		public override Rectangle2D createUnion(Rectangle2D r) { if (r is Rectangle ri) return union(ri); var d = new Rectangle2D.Double(); union(this, r, d); return d; }
		public override bool equals(object obj) => obj is Rectangle r ? x == r.x && y == r.y && width == r.width && height == r.height : base.equals(obj);
		public override string toString() => "java.awt.Rectangle[x=" + x + ",y=" + y + ",width=" + width + ",height=" + height + "]";
	}

	[Serializable]
	public class Insets : java.lang.Object
	{
		public int top, left, bottom, right;
		public Insets(int top, int left, int bottom, int right) { this.top = top; this.left = left; this.bottom = bottom; this.right = right; }
		protected Insets() { }
		protected Insets(SerializationInfo info, StreamingContext context) { }
		public virtual void set(int top, int left, int bottom, int right) { this.top = top; this.left = left; this.bottom = bottom; this.right = right; }
		public override bool equals(object obj) => obj is Insets i && i.top == top && i.left == left && i.bottom == bottom && i.right == right;
		public override int hashCode() => top ^ (left << 8) ^ (bottom << 16) ^ (right << 24);
		public override object clone() => MemberwiseClone();
		public override string toString() => "java.awt.Insets[top=" + top + ",left=" + left + ",bottom=" + bottom + ",right=" + right + "]";
	}
}
