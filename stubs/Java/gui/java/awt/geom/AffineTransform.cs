// Stand-in for java.awt.geom.AffineTransform (AWT geometry): a real 2x3 affine matrix.
using System;
using System.Runtime.Serialization;

namespace java.awt.geom
{
	[Serializable]
	public class AffineTransform : java.lang.Object
	{
		public const int TYPE_IDENTITY = 0, TYPE_TRANSLATION = 1, TYPE_UNIFORM_SCALE = 2, TYPE_GENERAL_SCALE = 4, TYPE_FLIP = 64, TYPE_QUADRANT_ROTATION = 8, TYPE_GENERAL_ROTATION = 16, TYPE_GENERAL_TRANSFORM = 32;
		internal double m00 = 1, m10, m01, m11 = 1, m02, m12;

		public AffineTransform() { }
		public AffineTransform(AffineTransform t) { setTransform(t); }
		public AffineTransform(float m00, float m10, float m01, float m11, float m02, float m12) { setTransform(m00, m10, m01, m11, m02, m12); }
		public AffineTransform(double m00, double m10, double m01, double m11, double m02, double m12) { setTransform(m00, m10, m01, m11, m02, m12); }
		public AffineTransform(float[] m) { m00 = m[0]; m10 = m[1]; m01 = m[2]; m11 = m[3]; if (m.Length > 5) { m02 = m[4]; m12 = m[5]; } }
		public AffineTransform(double[] m) { m00 = m[0]; m10 = m[1]; m01 = m[2]; m11 = m[3]; if (m.Length > 5) { m02 = m[4]; m12 = m[5]; } }
		protected AffineTransform(SerializationInfo info, StreamingContext context) { }

		public static AffineTransform getTranslateInstance(double tx, double ty) { var t = new AffineTransform(); t.setToTranslation(tx, ty); return t; }
		public static AffineTransform getRotateInstance(double theta) { var t = new AffineTransform(); t.setToRotation(theta); return t; }
		public static AffineTransform getRotateInstance(double theta, double ax, double ay) { var t = new AffineTransform(); t.setToRotation(theta, ax, ay); return t; }
		public static AffineTransform getRotateInstance(double vx, double vy, double ax, double ay) { var t = new AffineTransform(); t.setToRotation(vx, vy, ax, ay); return t; }
		public static AffineTransform getScaleInstance(double sx, double sy) { var t = new AffineTransform(); t.setToScale(sx, sy); return t; }
		public static AffineTransform getShearInstance(double shx, double shy) { var t = new AffineTransform(); t.setToShear(shx, shy); return t; }

		public virtual double getScaleX() => m00;
		public virtual double getScaleY() => m11;
		public virtual double getShearX() => m01;
		public virtual double getShearY() => m10;
		public virtual double getTranslateX() => m02;
		public virtual double getTranslateY() => m12;
		public virtual double getDeterminant() => m00 * m11 - m01 * m10;
		public virtual void getMatrix(double[] m) { m[0] = m00; m[1] = m10; m[2] = m01; m[3] = m11; if (m.Length > 5) { m[4] = m02; m[5] = m12; } }
		public virtual bool isIdentity() => m00 == 1 && m10 == 0 && m01 == 0 && m11 == 1 && m02 == 0 && m12 == 0;
		public virtual int getType()
		{
			if (isIdentity()) return TYPE_IDENTITY;
			int t = (m02 != 0 || m12 != 0) ? TYPE_TRANSLATION : 0;
			if (m01 != 0 || m10 != 0) t |= TYPE_GENERAL_ROTATION; else if (m00 != m11) t |= TYPE_GENERAL_SCALE; else if (m00 != 1) t |= TYPE_UNIFORM_SCALE;
			if (getDeterminant() < 0) t |= TYPE_FLIP;
			return t;
		}

		public virtual void setTransform(AffineTransform t) => setTransform(t.m00, t.m10, t.m01, t.m11, t.m02, t.m12);
		public virtual void setTransform(double m00, double m10, double m01, double m11, double m02, double m12)
		{
			this.m00 = m00; this.m10 = m10; this.m01 = m01; this.m11 = m11; this.m02 = m02; this.m12 = m12;
		}
		public virtual void setToIdentity() => setTransform(1, 0, 0, 1, 0, 0);
		public virtual void setToTranslation(double tx, double ty) => setTransform(1, 0, 0, 1, tx, ty);
		public virtual void setToScale(double sx, double sy) => setTransform(sx, 0, 0, sy, 0, 0);
		public virtual void setToShear(double shx, double shy) => setTransform(1, shy, shx, 1, 0, 0);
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
		public virtual void setToRotation(double vx, double vy) => setToRotation(Math.Atan2(vy, vx));
		public virtual void setToRotation(double vx, double vy, double ax, double ay) => setToRotation(Math.Atan2(vy, vx), ax, ay);

		// this = this x [t]
		public virtual void concatenate(AffineTransform t)
		{
			double a = m00 * t.m00 + m01 * t.m10, b = m10 * t.m00 + m11 * t.m10, c = m00 * t.m01 + m01 * t.m11, d = m10 * t.m01 + m11 * t.m11;
			double e = m00 * t.m02 + m01 * t.m12 + m02, f = m10 * t.m02 + m11 * t.m12 + m12;
			setTransform(a, b, c, d, e, f);
		}
		// this = [t] x this
		public virtual void preConcatenate(AffineTransform t)
		{
			double a = t.m00 * m00 + t.m01 * m10, b = t.m10 * m00 + t.m11 * m10, c = t.m00 * m01 + t.m01 * m11, d = t.m10 * m01 + t.m11 * m11;
			double e = t.m00 * m02 + t.m01 * m12 + t.m02, f = t.m10 * m02 + t.m11 * m12 + t.m12;
			setTransform(a, b, c, d, e, f);
		}
		public virtual void translate(double tx, double ty) => concatenate(getTranslateInstance(tx, ty));
		public virtual void scale(double sx, double sy) => concatenate(getScaleInstance(sx, sy));
		public virtual void shear(double shx, double shy) => concatenate(getShearInstance(shx, shy));
		public virtual void rotate(double theta) => concatenate(getRotateInstance(theta));
		public virtual void rotate(double theta, double ax, double ay) => concatenate(getRotateInstance(theta, ax, ay));
		public virtual void rotate(double vx, double vy) => concatenate(getRotateInstance(Math.Atan2(vy, vx)));
		public virtual void rotate(double vx, double vy, double ax, double ay) => concatenate(getRotateInstance(vx, vy, ax, ay));

		public virtual AffineTransform createInverse()
		{
			double det = getDeterminant();
			if (det == 0 || double.IsNaN(det) || double.IsInfinity(det)) throw new NoninvertibleTransformException("Determinant is " + det);
			return new AffineTransform(m11 / det, -m10 / det, -m01 / det, m00 / det, (m01 * m12 - m11 * m02) / det, (m10 * m02 - m00 * m12) / det);
		}
		public virtual void invert() => setTransform(createInverse());

		public virtual Point2D transform(Point2D src, Point2D dst)
		{
			if (dst == null) dst = src is Point2D.Double ? new Point2D.Double() : (Point2D)new Point2D.Float();
			double x = src.getX(), y = src.getY();
			dst.setLocation(x * m00 + y * m01 + m02, x * m10 + y * m11 + m12);
			return dst;
		}
		public virtual void transform(Point2D[] src, int srcOff, Point2D[] dst, int dstOff, int n)
		{
			for (int i = 0; i < n; i++)
			{
				Point2D s = src[srcOff + i], d = dst[dstOff + i];
				if (d == null) { d = s is Point2D.Double ? new Point2D.Double() : (Point2D)new Point2D.Float(); dst[dstOff + i] = d; }
				transform(s, d);
			}
		}
		public virtual void transform(double[] src, int srcOff, double[] dst, int dstOff, int n)
		{
			double[] s = new double[n * 2]; Array.Copy(src, srcOff, s, 0, n * 2);
			for (int i = 0; i < n; i++) { double x = s[2 * i], y = s[2 * i + 1]; dst[dstOff + 2 * i] = x * m00 + y * m01 + m02; dst[dstOff + 2 * i + 1] = x * m10 + y * m11 + m12; }
		}
		public virtual void transform(float[] src, int srcOff, float[] dst, int dstOff, int n)
		{
			float[] s = new float[n * 2]; Array.Copy(src, srcOff, s, 0, n * 2);
			for (int i = 0; i < n; i++) { double x = s[2 * i], y = s[2 * i + 1]; dst[dstOff + 2 * i] = (float)(x * m00 + y * m01 + m02); dst[dstOff + 2 * i + 1] = (float)(x * m10 + y * m11 + m12); }
		}
		public virtual void transform(float[] src, int srcOff, double[] dst, int dstOff, int n)
		{
			for (int i = 0; i < n; i++) { double x = src[srcOff + 2 * i], y = src[srcOff + 2 * i + 1]; dst[dstOff + 2 * i] = x * m00 + y * m01 + m02; dst[dstOff + 2 * i + 1] = x * m10 + y * m11 + m12; }
		}
		public virtual void transform(double[] src, int srcOff, float[] dst, int dstOff, int n)
		{
			for (int i = 0; i < n; i++) { double x = src[srcOff + 2 * i], y = src[srcOff + 2 * i + 1]; dst[dstOff + 2 * i] = (float)(x * m00 + y * m01 + m02); dst[dstOff + 2 * i + 1] = (float)(x * m10 + y * m11 + m12); }
		}
		public virtual Point2D inverseTransform(Point2D src, Point2D dst) => createInverse().transform(src, dst);
		public virtual Point2D deltaTransform(Point2D src, Point2D dst)
		{
			if (dst == null) dst = new Point2D.Double();
			double x = src.getX(), y = src.getY();
			dst.setLocation(x * m00 + y * m01, x * m10 + y * m11);
			return dst;
		}
		public virtual java.awt.Shape createTransformedShape(java.awt.Shape s) => s == null ? null : new Path2D.Double(s, this);

		public override object clone() => MemberwiseClone();
		public override bool equals(object obj) => obj is AffineTransform t && m00 == t.m00 && m01 == t.m01 && m02 == t.m02 && m10 == t.m10 && m11 == t.m11 && m12 == t.m12;
		public override int hashCode() => m00.GetHashCode() ^ (m01.GetHashCode() * 3) ^ (m02.GetHashCode() * 5) ^ (m10.GetHashCode() * 7) ^ (m11.GetHashCode() * 11) ^ (m12.GetHashCode() * 13);
		public override string toString() => "AffineTransform[[" + java.lang.String.valueOf(m00) + ", " + java.lang.String.valueOf(m01) + ", " + java.lang.String.valueOf(m02) + "], [" + java.lang.String.valueOf(m10) + ", " + java.lang.String.valueOf(m11) + ", " + java.lang.String.valueOf(m12) + "]]";
	}
}
