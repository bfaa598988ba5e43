// Stand-in for java.awt.geom.Point2D and its Double/Float forms (AWT geometry): real point arithmetic.
using System;

namespace java.awt.geom
{
	public abstract class Point2D : java.lang.Object
	{
		protected Point2D() { }
		public abstract double getX();
		public abstract double getY();
		public abstract void setLocation(double x, double y);
		public static double distanceSq(double x1, double y1, double x2, double y2) { x1 -= x2; y1 -= y2; return x1 * x1 + y1 * y1; }
		public static double distance(double x1, double y1, double x2, double y2) => Math.Sqrt(distanceSq(x1, y1, x2, y2));
		public virtual double distance(double px, double py) => distance(getX(), getY(), px, py);
		public virtual double distance(Point2D p) => distance(getX(), getY(), p.getX(), p.getY());
		public override object clone() => MemberwiseClone();
		public override bool equals(object obj) => obj is Point2D p ? getX() == p.getX() && getY() == p.getY() : base.equals(obj);
		/// <summary>
		/// Java hashes through doubleToLongBits, which maps every NaN to a single bit pattern;
		/// DoubleToInt64Bits keeps the raw bits, so NaN coordinates with different payloads can
		/// hash differently here.
		/// </summary>
		public override int hashCode() { long bits = BitConverter.DoubleToInt64Bits(getX()) ^ (BitConverter.DoubleToInt64Bits(getY()) * 31); return (int)bits ^ (int)(bits >> 32); }

		[Serializable]
		public class Double : Point2D
		{
			public double x, y;
			public Double() { }
			public Double(double x, double y) { this.x = x; this.y = y; }
			public override double getX() => x;
			public override double getY() => y;
			public override void setLocation(double x, double y) { this.x = x; this.y = y; }
			public override string toString() => "Point2D.Double[" + java.lang.String.valueOf(x) + ", " + java.lang.String.valueOf(y) + "]";
		}

		[Serializable]
		public class Float : Point2D
		{
			public float x, y;
			public Float() { }
			public Float(float x, float y) { this.x = x; this.y = y; }
			public override double getX() => x;
			public override double getY() => y;
			public override void setLocation(double x, double y) { this.x = (float)x; this.y = (float)y; }
			public override string toString() => "Point2D.Float[" + java.lang.String.valueOf(x) + ", " + java.lang.String.valueOf(y) + "]";
		}
	}

	public abstract class Dimension2D : java.lang.Object
	{
		protected Dimension2D() { }
		public abstract double getWidth();
		public abstract double getHeight();
		public override object clone() => MemberwiseClone();
	}
}
