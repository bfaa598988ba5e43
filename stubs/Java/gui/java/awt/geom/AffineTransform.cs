// Stand-in for java.awt.geom.AffineTransform (AWT geometry): a real 2x3 affine matrix.
using System;

namespace java.awt.geom
{
	[Serializable]
	public class AffineTransform : java.lang.Object
	{
		internal double m00 = 1, m10, m01, m11 = 1, m02, m12;

		public AffineTransform() { }
		public AffineTransform(AffineTransform t) { setTransform(t); }

		public static AffineTransform getRotateInstance(double theta) { var t = new AffineTransform(); t.setToRotation(theta); return t; }
		public static AffineTransform getRotateInstance(double theta, double ax, double ay) { var t = new AffineTransform(); t.setToRotation(theta, ax, ay); return t; }

		public virtual void setTransform(AffineTransform t) => setTransform(t.m00, t.m10, t.m01, t.m11, t.m02, t.m12);
		public virtual void setTransform(double m00, double m10, double m01, double m11, double m02, double m12)
		{
			this.m00 = m00; this.m10 = m10; this.m01 = m01; this.m11 = m11; this.m02 = m02; this.m12 = m12;
		}
		public virtual void setToIdentity() => setTransform(1, 0, 0, 1, 0, 0);
		public virtual void setToTranslation(double tx, double ty) => setTransform(1, 0, 0, 1, tx, ty);
		public virtual void setToRotation(double theta)
		{
			double s = Math.Sin(theta), c = Math.Cos(theta);
			if (Math.Abs(s) < 1e-15) s = 0; if (Math.Abs(c) < 1e-15) c = 0;
			setTransform(c, s, -s, c, 0, 0);
		}
		public virtual void setToRotation(double theta, double ax, double ay)
		{
			setToRotation(theta);
			m02 = ax * (1 - m00) + ay * m10;
			m12 = ay * (1 - m00) - ax * m10;
		}

		// this = this x [t]
		public virtual void concatenate(AffineTransform t)
		{
			double a = m00 * t.m00 + m01 * t.m10, b = m10 * t.m00 + m11 * t.m10, c = m00 * t.m01 + m01 * t.m11, d = m10 * t.m01 + m11 * t.m11;
			double e = m00 * t.m02 + m01 * t.m12 + m02, f = m10 * t.m02 + m11 * t.m12 + m12;
			setTransform(a, b, c, d, e, f);
		}
		public virtual void rotate(double theta) => concatenate(getRotateInstance(theta));
		public virtual void rotate(double theta, double ax, double ay) => concatenate(getRotateInstance(theta, ax, ay));

		public virtual Point2D transform(Point2D src, Point2D dst)
		{
			if (dst == null) dst = src is Point2D.Double ? new Point2D.Double() : new Point2D.Float();
			double x = src.getX(), y = src.getY();
			dst.setLocation(x * m00 + y * m01 + m02, x * m10 + y * m11 + m12);
			return dst;
		}
		public virtual void transform(Point2D[] src, int srcOff, Point2D[] dst, int dstOff, int n)
		{
			for (int i = 0; i < n; i++)
			{
				Point2D s = src[srcOff + i], d = dst[dstOff + i];
				if (d == null) { d = s is Point2D.Double ? new Point2D.Double() : new Point2D.Float(); dst[dstOff + i] = d; }
				transform(s, d);
			}
		}
		public virtual void transform(double[] src, int srcOff, double[] dst, int dstOff, int n)
		{
			double[] s = new double[n * 2]; Array.Copy(src, srcOff, s, 0, n * 2);
			for (int i = 0; i < n; i++) { double x = s[2 * i], y = s[2 * i + 1]; dst[dstOff + 2 * i] = x * m00 + y * m01 + m02; dst[dstOff + 2 * i + 1] = x * m10 + y * m11 + m12; }
		}

		public override object clone() => MemberwiseClone();
		public override bool equals(object obj) => obj is AffineTransform t && m00 == t.m00 && m01 == t.m01 && m02 == t.m02 && m10 == t.m10 && m11 == t.m11 && m12 == t.m12;
		public override int hashCode() => m00.GetHashCode() ^ (m01.GetHashCode() * 3) ^ (m02.GetHashCode() * 5) ^ (m10.GetHashCode() * 7) ^ (m11.GetHashCode() * 11) ^ (m12.GetHashCode() * 13);
		public override string toString() => "AffineTransform[[" + java.lang.String.valueOf(m00) + ", " + java.lang.String.valueOf(m01) + ", " + java.lang.String.valueOf(m02) + "], [" + java.lang.String.valueOf(m10) + ", " + java.lang.String.valueOf(m11) + ", " + java.lang.String.valueOf(m12) + "]]";
	}
}
