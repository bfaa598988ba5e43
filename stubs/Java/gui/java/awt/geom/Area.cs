// Stand-in for java.awt.geom.Area (AWT geometry): a region of flattened polygons; subtract really cuts one region out of another.
using System;
using System.Collections.Generic;

namespace java.awt.geom
{
	public class Area : java.lang.Object, java.awt.Shape
	{
		// closed polygons, each a list of x,y pairs; the region is their non-zero winding fill
		List<List<double>> polys = new List<List<double>>();

		public Area() { }
		/// <summary>
		/// The shape's winding rule is not read; AWT's Area honours an even-odd rule from the
		/// shape.
		/// </summary>
		public Area(java.awt.Shape s) { polys = polygons(s.getPathIterator(null)); }

		static List<List<double>> polygons(PathIterator pi)
		{
			var res = new List<List<double>>();
			// Curves become line segments at flatness 0.05, so the area holds only polygons; AWT's
			// Area keeps the curves exactly.
			var f = new FlatteningPathIterator(pi, 0.05);
			double[] c = new double[6];
			List<double> cur = null;
			while (!f.isDone())
			{
				int t = f.currentSegment(c);
				if (t == 0) { cur = new List<double> { c[0], c[1] }; res.Add(cur); }
				else if (t == 1 && cur != null) { if (cur[cur.Count - 2] != c[0] || cur[cur.Count - 1] != c[1]) { cur.Add(c[0]); cur.Add(c[1]); } }
				else if (t == 4) cur = null;
				f.next();
			}
			foreach (var p in res) if (p.Count >= 4 && p[0] == p[p.Count - 2] && p[1] == p[p.Count - 1]) p.RemoveRange(p.Count - 2, 2);
			res.RemoveAll(p => p.Count < 6 || Math.Abs(signedArea(p)) < 1e-12);
			return res;
		}
		static double signedArea(List<double> p)
		{
			double a = 0; int n = p.Count / 2;
			for (int i = 0; i < n; i++) { int j = (i + 1) % n; a += p[2 * i] * p[2 * j + 1] - p[2 * j] * p[2 * i + 1]; }
			return a / 2;
		}
		// keeps the part of the polygon on the side a*x + b*y + c >= 0 (keepOutside: < 0)
		static List<double> clip(List<double> p, double a, double b, double c, bool keepOutside)
		{
			var r = new List<double>(); int n = p.Count / 2;
			for (int i = 0; i < n; i++)
			{
				int j = (i + 1) % n;
				double x0 = p[2 * i], y0 = p[2 * i + 1], x1 = p[2 * j], y1 = p[2 * j + 1];
				double d0 = a * x0 + b * y0 + c, d1 = a * x1 + b * y1 + c;
				if (keepOutside) { d0 = -d0; d1 = -d1; }
				bool in0 = d0 >= 0, in1 = d1 >= 0;
				if (in0) { r.Add(x0); r.Add(y0); }
				if (in0 != in1) { double t = d0 / (d0 - d1); r.Add(x0 + t * (x1 - x0)); r.Add(y0 + t * (y1 - y0)); }
			}
			return r;
		}
		// A minus a convex counter-clockwise polygon B: the pieces of A outside each edge of B and inside the edges before it
		static IEnumerable<List<double>> minusConvex(List<double> a, List<double> b)
		{
			int n = b.Count / 2;
			List<double> rest = a;
			for (int i = 0; i < n && rest.Count >= 6; i++)
			{
				int j = (i + 1) % n;
				double ex = b[2 * j] - b[2 * i], ey = b[2 * j + 1] - b[2 * i + 1];
				double la = -ey, lb = ex, lc = ey * b[2 * i] - ex * b[2 * i + 1]; // >= 0 on the inner (left) side
				var piece = clip(rest, la, lb, lc, true);
				if (piece.Count >= 6 && Math.Abs(signedArea(piece)) > 1e-9) yield return piece;
				rest = clip(rest, la, lb, lc, false);
			}
		}
		// triangles of a simple polygon by ear clipping, all counter-clockwise
		static List<List<double>> triangles(List<double> p)
		{
			var pts = new List<int>(); int n = p.Count / 2;
			bool ccw = signedArea(p) > 0;
			for (int i = 0; i < n; i++) pts.Add(ccw ? i : n - 1 - i);
			var res = new List<List<double>>();
			int guard = 0;
			while (pts.Count > 3 && guard++ < 10000)
			{
				bool cut = false;
				for (int k = 0; k < pts.Count && !cut; k++)
				{
					int i0 = pts[(k + pts.Count - 1) % pts.Count], i1 = pts[k], i2 = pts[(k + 1) % pts.Count];
					double ax = p[2 * i0], ay = p[2 * i0 + 1], bx = p[2 * i1], by = p[2 * i1 + 1], cx = p[2 * i2], cy = p[2 * i2 + 1];
					if ((bx - ax) * (cy - ay) - (by - ay) * (cx - ax) <= 0) continue;
					bool empty = true;
					foreach (int q in pts)
					{
						if (q == i0 || q == i1 || q == i2) continue;
						double px = p[2 * q], py = p[2 * q + 1];
						if ((bx - ax) * (py - ay) - (by - ay) * (px - ax) >= 0 && (cx - bx) * (py - by) - (cy - by) * (px - bx) >= 0 && (ax - cx) * (py - cy) - (ay - cy) * (px - cx) >= 0) { empty = false; break; }
					}
					if (!empty) continue;
					res.Add(new List<double> { ax, ay, bx, by, cx, cy });
					pts.RemoveAt(k); cut = true;
				}
				if (!cut) break;
			}
			if (pts.Count == 3) res.Add(new List<double> { p[2 * pts[0]], p[2 * pts[0] + 1], p[2 * pts[1]], p[2 * pts[1] + 1], p[2 * pts[2]], p[2 * pts[2] + 1] });
			return res;
		}
		static bool convex(List<double> p)
		{
			int n = p.Count / 2, sign = 0;
			for (int i = 0; i < n; i++)
			{
				int j = (i + 1) % n, k = (i + 2) % n;
				double cr = (p[2 * j] - p[2 * i]) * (p[2 * k + 1] - p[2 * j + 1]) - (p[2 * j + 1] - p[2 * i + 1]) * (p[2 * k] - p[2 * j]);
				if (Math.Abs(cr) < 1e-12) continue;
				int s = cr > 0 ? 1 : -1;
				if (sign == 0) sign = s; else if (s != sign) return false;
			}
			return true;
		}
		static List<double> ccw(List<double> p)
		{
			if (signedArea(p) > 0) return p;
			var r = new List<double>(p.Count);
			for (int i = p.Count / 2 - 1; i >= 0; i--) { r.Add(p[2 * i]); r.Add(p[2 * i + 1]); }
			return r;
		}

		public virtual void subtract(Area rhs)
		{
			var cutters = new List<List<double>>();
			foreach (var b in rhs.polys) { if (convex(b)) cutters.Add(ccw(b)); else cutters.AddRange(triangles(b)); }
			var cur = polys;
			foreach (var b in cutters)
			{
				var next = new List<List<double>>();
				foreach (var a in cur) next.AddRange(minusConvex(a, b));
				cur = next;
			}
			// The result stays as separate convex-cut pieces, each its own closed subpath in
			// getPathIterator; AWT's Area gives the merged outline.
			polys = cur;
		}
		public override object clone() { var r = new Area(); foreach (var p in polys) r.polys.Add(new List<double>(p)); return r; }

		Path2D.Double path()
		{
			var pa = new Path2D.Double();
			foreach (var p in polys) { pa.moveTo(p[0], p[1]); for (int i = 2; i < p.Count; i += 2) pa.lineTo(p[i], p[i + 1]); pa.closePath(); }
			return pa;
		}
		public virtual PathIterator getPathIterator(AffineTransform at) => path().getPathIterator(at);
		/// <summary>
		/// Ignores flatness, as curves were already flattened at 0.05 in the constructor; AWT
		/// flattens its exact curves to the flatness asked for.
		/// </summary>
		public virtual PathIterator getPathIterator(AffineTransform at, double flatness) => getPathIterator(at);
		public virtual Rectangle2D getBounds2D() => path().getBounds2D();
		public virtual java.awt.Rectangle getBounds() => getBounds2D().getBounds();
		public virtual bool contains(double x, double y) => path().contains(x, y);
		public virtual bool contains(Point2D p) => contains(p.getX(), p.getY());
		public virtual bool contains(double x, double y, double w, double h) => path().contains(x, y, w, h);
		public virtual bool contains(Rectangle2D r) => contains(r.getX(), r.getY(), r.getWidth(), r.getHeight());
		public virtual bool intersects(double x, double y, double w, double h) => path().intersects(x, y, w, h);
		public virtual bool intersects(Rectangle2D r) => intersects(r.getX(), r.getY(), r.getWidth(), r.getHeight());
	}
}
