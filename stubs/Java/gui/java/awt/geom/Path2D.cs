// Stand-in for java.awt.geom.PathIterator, Path2D (Double/Float) and GeneralPath (AWT geometry): real paths, transforms, containment and hit tests.
using System;
using System.Collections.Generic;

namespace java.awt.geom
{
	public interface PathIterator
	{
		int getWindingRule();
		bool isDone();
		void next();
		int currentSegment(double[] coords);
	}

	public abstract class Path2D : java.lang.Object, java.awt.Shape
	{
		public const int WIND_EVEN_ODD = 0, WIND_NON_ZERO = 1;
		internal const int SEG_MOVETO = 0, SEG_LINETO = 1, SEG_QUADTO = 2, SEG_CUBICTO = 3, SEG_CLOSE = 4;
		internal static readonly int[] coordCount = { 2, 2, 4, 6, 0 };
		internal List<int> types = new List<int>();
		internal List<double> coords = new List<double>();
		internal int windingRule = WIND_NON_ZERO;

		protected Path2D() { }

		// the stored form of a coordinate (Path2D.Float keeps floats)
		internal virtual double store(double v) => v;
		void add(int type, params double[] c) { types.Add(type); foreach (var v in c) coords.Add(store(v)); }
		void needMove() { if (types.Count == 0) throw new java.awt.geom.IllegalPathStateException("missing initial moveto in path definition"); }
		public virtual void moveTo(double x, double y)
		{
			if (types.Count > 0 && types[types.Count - 1] == SEG_MOVETO) { coords[coords.Count - 2] = store(x); coords[coords.Count - 1] = store(y); }
			else add(SEG_MOVETO, x, y);
		}
		public virtual void lineTo(double x, double y) { needMove(); add(SEG_LINETO, x, y); }
		public virtual void quadTo(double x1, double y1, double x2, double y2) { needMove(); add(SEG_QUADTO, x1, y1, x2, y2); }
		public virtual void curveTo(double x1, double y1, double x2, double y2, double x3, double y3) { needMove(); add(SEG_CUBICTO, x1, y1, x2, y2, x3, y3); }
		public virtual void closePath() { if (types.Count == 0 || types[types.Count - 1] != SEG_CLOSE) { needMove(); types.Add(SEG_CLOSE); } }
		public virtual void setWindingRule(int rule)
		{
			if (rule != WIND_EVEN_ODD && rule != WIND_NON_ZERO) throw new java.lang.IllegalArgumentException("winding rule must be WIND_EVEN_ODD or WIND_NON_ZERO");
			windingRule = rule;
		}

		public virtual void append(java.awt.Shape s, bool connect) => append(s.getPathIterator(null), connect);
		public virtual void append(PathIterator pi, bool connect)
		{
			double[] c = new double[6];
			while (!pi.isDone())
			{
				int type = pi.currentSegment(c);
				switch (type)
				{
					case SEG_MOVETO:
						// After a closed subpath with connect set, this stub begins the appended
						// shape with a moveTo, whereas Java's Path2D joins it with a lineTo unless
						// the last stored point already equals the new start.
						if (!connect || types.Count == 0 || types[types.Count - 1] == SEG_CLOSE) { moveTo(c[0], c[1]); break; }
						if (coords.Count >= 2 && coords[coords.Count - 2] == store(c[0]) && coords[coords.Count - 1] == store(c[1])) break;
						lineTo(c[0], c[1]); break;
					case SEG_LINETO: lineTo(c[0], c[1]); break;
					case SEG_QUADTO: quadTo(c[0], c[1], c[2], c[3]); break;
					case SEG_CUBICTO: curveTo(c[0], c[1], c[2], c[3], c[4], c[5]); break;
					case SEG_CLOSE: closePath(); break;
				}
				connect = false;
				pi.next();
			}
		}
		public virtual void transform(AffineTransform at)
		{
			double[] p = new double[2];
			for (int i = 0; i < coords.Count; i += 2)
			{
				p[0] = coords[i]; p[1] = coords[i + 1];
				at.transform(p, 0, p, 0, 1);
				coords[i] = store(p[0]); coords[i + 1] = store(p[1]);
			}
		}
		public override object clone() { var p = (Path2D)MemberwiseClone(); p.types = new List<int>(types); p.coords = new List<double>(coords); return p; }

		public virtual Rectangle2D getBounds2D()
		{
			if (coords.Count == 0) return new Rectangle2D.Double();
			double x1 = double.MaxValue, y1 = double.MaxValue, x2 = double.MinValue, y2 = double.MinValue;
			for (int i = 0; i < coords.Count; i += 2)
			{
				x1 = Math.Min(x1, coords[i]); x2 = Math.Max(x2, coords[i]);
				y1 = Math.Min(y1, coords[i + 1]); y2 = Math.Max(y2, coords[i + 1]);
			}
			return new Rectangle2D.Double(x1, y1, x2 - x1, y2 - y1);
		}
		public virtual java.awt.Rectangle getBounds() => getBounds2D().getBounds();
		public virtual PathIterator getPathIterator(AffineTransform at) => new Iter(this, at);
		public virtual PathIterator getPathIterator(AffineTransform at, double flatness) => new FlatteningPathIterator(getPathIterator(at), flatness);

		public virtual bool contains(double x, double y) => contains(getPathIterator(null), x, y);
		public virtual bool contains(Point2D p) => contains(p.getX(), p.getY());
		public virtual bool contains(double x, double y, double w, double h) => contains(getPathIterator(null), x, y, w, h);
		public virtual bool contains(Rectangle2D r) => contains(r.getX(), r.getY(), r.getWidth(), r.getHeight());
		public virtual bool intersects(double x, double y, double w, double h) => intersects(getPathIterator(null), x, y, w, h);
		public virtual bool intersects(Rectangle2D r) => intersects(r.getX(), r.getY(), r.getWidth(), r.getHeight());

		// The path flattened to straight edges, every subpath closed (as filling treats it).
		internal static List<double[]> edges(PathIterator pi)
		{
			var list = new List<double[]>();
			// Curves are flattened to within 0.1 before crossings are counted, so points,
			// rectangles and edges lying very close to a curve can test otherwise than in Java,
			// which counts crossings against the curves themselves.
			var f = new FlatteningPathIterator(pi, 0.1);
			double[] c = new double[6];
			double mx = 0, my = 0, cx = 0, cy = 0; bool open = false;
			while (!f.isDone())
			{
				int t = f.currentSegment(c);
				if (t == SEG_MOVETO) { if (open && (cx != mx || cy != my)) list.Add(new[] { cx, cy, mx, my }); mx = cx = c[0]; my = cy = c[1]; open = true; }
				else if (t == SEG_LINETO) { list.Add(new[] { cx, cy, c[0], c[1] }); cx = c[0]; cy = c[1]; }
				else if (t == SEG_CLOSE) { if (cx != mx || cy != my) list.Add(new[] { cx, cy, mx, my }); cx = mx; cy = my; }
				f.next();
			}
			if (open && (cx != mx || cy != my)) list.Add(new[] { cx, cy, mx, my });
			return list;
		}
		internal static bool inside(List<double[]> edges, int rule, double x, double y)
		{
			int winding = 0, crossings = 0;
			foreach (var e in edges)
			{
				double y0 = e[1], y1 = e[3];
				if ((y0 <= y && y1 > y) || (y1 <= y && y0 > y))
				{
					double xi = e[0] + (y - y0) * (e[2] - e[0]) / (y1 - y0);
					if (x < xi) { crossings++; winding += y1 > y0 ? 1 : -1; }
				}
			}
			return rule == WIND_EVEN_ODD ? (crossings & 1) != 0 : winding != 0;
		}
		public static bool contains(PathIterator pi, double x, double y) { int rule = pi.getWindingRule(); return inside(edges(pi), rule, x, y); }
		public static bool contains(PathIterator pi, double x, double y, double w, double h)
		{
			if (w <= 0 || h <= 0) return false;
			int rule = pi.getWindingRule();
			var es = edges(pi);
			var r = new Rectangle2D.Double(x, y, w, h);
			foreach (var e in es) if (r.intersectsLine(e[0], e[1], e[2], e[3]) && !onBorder(r, e)) return false;
			return inside(es, rule, x + w / 2, y + h / 2);
		}
		static bool onBorder(Rectangle2D r, double[] e) =>
			(e[0] == e[2] && (e[0] == r.getMinX() || e[0] == r.getMaxX())) || (e[1] == e[3] && (e[1] == r.getMinY() || e[1] == r.getMaxY()));
		public static bool intersects(PathIterator pi, double x, double y, double w, double h)
		{
			if (w <= 0 || h <= 0) return false;
			int rule = pi.getWindingRule();
			var es = edges(pi);
			var r = new Rectangle2D.Double(x, y, w, h);
			foreach (var e in es) if (r.intersectsLine(e[0], e[1], e[2], e[3])) return true;
			return inside(es, rule, x + w / 2, y + h / 2);
		}

		sealed class Iter : PathIterator
		{
			readonly Path2D p; readonly AffineTransform at; int t, c;
			internal Iter(Path2D p, AffineTransform at) { this.p = p; this.at = at; }
			public int getWindingRule() => p.windingRule;
			public bool isDone() => t >= p.types.Count;
			public void next() { c += coordCount[p.types[t]]; t++; }
			public int currentSegment(double[] coords)
			{
				int type = p.types[t], n = coordCount[type];
				for (int i = 0; i < n; i++) coords[i] = p.coords[c + i];
				if (at != null && n > 0) at.transform(coords, 0, coords, 0, n / 2);
				return type;
			}
		}

		[Serializable]
		public class Double : Path2D
		{
			public Double() { }
			public Double(java.awt.Shape s) : this(s, null) { }
			public Double(java.awt.Shape s, AffineTransform at) { PathIterator pi = s.getPathIterator(at); setWindingRule(pi.getWindingRule()); append(pi, false); }
		}

		[Serializable]
		public class Float : Path2D
		{
			public Float() { }
			public Float(int rule) { setWindingRule(rule); }
			/// <summary>
			/// The capacity is ignored; in Java it only sizes the initial storage, so the resulting
			/// path is the same.
			/// </summary>
			public Float(int rule, int initialCapacity) { setWindingRule(rule); }
			public Float(java.awt.Shape s) : this(s, null) { }
			public Float(java.awt.Shape s, AffineTransform at) { PathIterator pi = s.getPathIterator(at); setWindingRule(pi.getWindingRule()); append(pi, false); }
			internal override double store(double v) => (float)v;
			public virtual void moveTo(float x, float y) => moveTo((double)x, (double)y);
			public virtual void lineTo(float x, float y) => lineTo((double)x, (double)y);
			public virtual void curveTo(float x1, float y1, float x2, float y2, float x3, float y3) => curveTo((double)x1, (double)y1, (double)x2, (double)y2, (double)x3, (double)y3);
		}
	}

	[Serializable]
	public sealed class GeneralPath : Path2D.Float
	{
		public GeneralPath() { }
		public GeneralPath(int rule) : base(rule) { }
		public GeneralPath(int rule, int initialCapacity) : base(rule, initialCapacity) { }
		public GeneralPath(java.awt.Shape s) : base(s) { }
	}

	[Serializable]
	public class IllegalPathStateException : java.lang.RuntimeException
	{
		public IllegalPathStateException(string s) : base(s) { }
	}

	// Turns the curves of another iterator into straight segments no farther than the flatness from the curve.
	public class FlatteningPathIterator : java.lang.Object, PathIterator
	{
		readonly int rule;
		readonly List<int> types = new List<int>();
		readonly List<double> pts = new List<double>();
		int t, c;
		readonly double flatness; readonly int limit;

		public FlatteningPathIterator(PathIterator src, double flatness) : this(src, flatness, 10) { }
		public FlatteningPathIterator(PathIterator src, double flatness, int limit)
		{
			if (flatness < 0) throw new java.lang.IllegalArgumentException("flatness must be >= 0");
			if (limit < 0) throw new java.lang.IllegalArgumentException("limit must be >= 0");
			this.flatness = flatness; this.limit = limit; rule = src.getWindingRule();
			double[] s = new double[6];
			double cx = 0, cy = 0, mx = 0, my = 0;
			// Java's flattening iterator pulls source segments one at a time as next is called,
			// while this one reads and flattens the whole source here during construction.
			while (!src.isDone())
			{
				int type = src.currentSegment(s);
				switch (type)
				{
					case Path2D.SEG_MOVETO: emit(0, s[0], s[1]); cx = mx = s[0]; cy = my = s[1]; break;
					case Path2D.SEG_LINETO: emit(1, s[0], s[1]); cx = s[0]; cy = s[1]; break;
					case Path2D.SEG_QUADTO: quad(cx, cy, s[0], s[1], s[2], s[3], 0); cx = s[2]; cy = s[3]; break;
					case Path2D.SEG_CUBICTO: cubic(cx, cy, s[0], s[1], s[2], s[3], s[4], s[5], 0); cx = s[4]; cy = s[5]; break;
					case Path2D.SEG_CLOSE: types.Add(4); cx = mx; cy = my; break;
				}
				src.next();
			}
		}
		void emit(int type, double x, double y) { types.Add(type); pts.Add(x); pts.Add(y); }
		void quad(double x0, double y0, double x1, double y1, double x2, double y2, int level)
		{
			if (level >= limit || Line2D.ptSegDistSq(x0, y0, x2, y2, x1, y1) <= flatness * flatness) { emit(1, x2, y2); return; }
			double ax = (x0 + x1) / 2, ay = (y0 + y1) / 2, bx = (x1 + x2) / 2, by = (y1 + y2) / 2, mx = (ax + bx) / 2, my = (ay + by) / 2;
			quad(x0, y0, ax, ay, mx, my, level + 1);
			quad(mx, my, bx, by, x2, y2, level + 1);
		}
		void cubic(double x0, double y0, double x1, double y1, double x2, double y2, double x3, double y3, int level)
		{
			double f2 = flatness * flatness;
			if (level >= limit || (Line2D.ptSegDistSq(x0, y0, x3, y3, x1, y1) <= f2 && Line2D.ptSegDistSq(x0, y0, x3, y3, x2, y2) <= f2)) { emit(1, x3, y3); return; }
			double ax = (x0 + x1) / 2, ay = (y0 + y1) / 2, bx = (x1 + x2) / 2, by = (y1 + y2) / 2, cx = (x2 + x3) / 2, cy = (y2 + y3) / 2;
			double dx = (ax + bx) / 2, dy = (ay + by) / 2, ex = (bx + cx) / 2, ey = (by + cy) / 2, mx = (dx + ex) / 2, my = (dy + ey) / 2;
			cubic(x0, y0, ax, ay, dx, dy, mx, my, level + 1);
			cubic(mx, my, ex, ey, cx, cy, x3, y3, level + 1);
		}
		public virtual int getWindingRule() => rule;
		public virtual bool isDone() => t >= types.Count;
		public virtual void next() { if (types[t] != 4) c += 2; t++; }
		public virtual int currentSegment(double[] coords)
		{
			if (isDone()) throw new java.util.NoSuchElementException("flattening iterator out of bounds");
			if (types[t] != 4) { coords[0] = pts[c]; coords[1] = pts[c + 1]; }
			return types[t];
		}
	}
}
