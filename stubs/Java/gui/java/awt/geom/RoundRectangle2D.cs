// Stand-in for java.awt.geom.RoundRectangle2D and its Double/Float forms (AWT geometry): real outline (cubic corners) and containment.
using System;

namespace java.awt.geom
{
	public abstract class RoundRectangle2D : RectangularShape
	{
		const double K = 0.5522847498307933; // cubic approximation of a quarter ellipse
		protected RoundRectangle2D() { }
		public abstract double getArcWidth();
		public abstract double getArcHeight();
		public abstract void setRoundRect(double x, double y, double w, double h, double arcWidth, double arcHeight);
		public override Rectangle2D getBounds2D() => new Rectangle2D.Double(getX(), getY(), getWidth(), getHeight());
		public override bool isEmpty() => getWidth() <= 0 || getHeight() <= 0;
		public override bool contains(double px, double py)
		{
			if (isEmpty()) return false;
			double x = getX(), y = getY(), w = getWidth(), h = getHeight();
			if (px < x || py < y || px >= x + w || py >= y + h) return false;
			double aw = Math.Min(w, Math.Abs(getArcWidth())) / 2, ah = Math.Min(h, Math.Abs(getArcHeight())) / 2;
			double cx = px < x + aw ? x + aw : px > x + w - aw ? x + w - aw : px, cy = py < y + ah ? y + ah : py > y + h - ah ? y + h - ah : py;
			if (cx == px || cy == py || aw == 0 || ah == 0) return true;
			double dx = (px - cx) / aw, dy = (py - cy) / ah;
			return dx * dx + dy * dy <= 1;
		}
		public override bool contains(double x, double y, double w, double h) =>
			!isEmpty() && w > 0 && h > 0 && contains(x, y) && contains(x + w, y) && contains(x, y + h) && contains(x + w, y + h);
		public override bool intersects(double x, double y, double w, double h)
		{
			if (isEmpty() || w <= 0 || h <= 0) return false;
			double cx = Math.Max(x, Math.Min(getCenterX(), x + w)), cy = Math.Max(y, Math.Min(getCenterY(), y + h));
			// Java decides this exactly by classifying the rectangle against the straight sides
			// and the corner ellipses; here, when the clamped centre is outside, the answer comes
			// from the outline flattened to within 0.1, so rectangles grazing a corner may differ.
			return contains(cx, cy) || new Path2D.Double(this).intersects(x, y, w, h);
		}
		public override PathIterator getPathIterator(AffineTransform at)
		{
			double x = getX(), y = getY(), w = getWidth(), h = getHeight();
			double aw = Math.Min(w, Math.Abs(getArcWidth())) / 2, ah = Math.Min(h, Math.Abs(getArcHeight())) / 2;
			var p = new Path2D.Double();
			if (w >= 0 && h >= 0)
			{
				p.moveTo(x, y + ah);
				p.lineTo(x, y + h - ah);
				p.curveTo(x, y + h - ah + ah * K, x + aw - aw * K, y + h, x + aw, y + h);
				p.lineTo(x + w - aw, y + h);
				p.curveTo(x + w - aw + aw * K, y + h, x + w, y + h - ah + ah * K, x + w, y + h - ah);
				p.lineTo(x + w, y + ah);
				p.curveTo(x + w, y + ah - ah * K, x + w - aw + aw * K, y, x + w - aw, y);
				p.lineTo(x + aw, y);
				p.curveTo(x + aw - aw * K, y, x, y + ah - ah * K, x, y + ah);
				p.closePath();
			}
			return p.getPathIterator(at);
		}

		[Serializable]
		public class Double : RoundRectangle2D
		{
			public double x, y, width, height, arcwidth, archeight;
			public Double(double x, double y, double w, double h, double arcw, double arch) { setRoundRect(x, y, w, h, arcw, arch); }
			public override double getX() => x;
			public override double getY() => y;
			public override double getWidth() => width;
			public override double getHeight() => height;
			public override double getArcWidth() => arcwidth;
			public override double getArcHeight() => archeight;
			public override void setRoundRect(double x, double y, double w, double h, double arcw, double arch) { this.x = x; this.y = y; width = w; height = h; arcwidth = arcw; archeight = arch; }
		}

		[Serializable]
		public class Float : RoundRectangle2D
		{
			public float x, y, width, height, arcwidth, archeight;
			public Float(float x, float y, float w, float h, float arcw, float arch) { setRoundRect(x, y, w, h, arcw, arch); }
			public override double getX() => x;
			public override double getY() => y;
			public override double getWidth() => width;
			public override double getHeight() => height;
			public override double getArcWidth() => arcwidth;
			public override double getArcHeight() => archeight;
			public virtual void setRoundRect(float x, float y, float w, float h, float arcw, float arch) { this.x = x; this.y = y; width = w; height = h; arcwidth = arcw; archeight = arch; }
			public override void setRoundRect(double x, double y, double w, double h, double arcw, double arch) => setRoundRect((float)x, (float)y, (float)w, (float)h, (float)arcw, (float)arch);
		}
	}
}
