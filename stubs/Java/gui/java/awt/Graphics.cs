// Headless stand-ins for java.awt.Graphics, Graphics2D, Stroke, Paint, BasicStroke and RenderingHints (AWT): a graphics context keeps its state (colour, font, stroke, transform, clip, hints) and draws nothing.
using System.Collections.Generic;
using java.awt.geom;

namespace java.awt
{
	public interface Stroke
	{
	}

	public interface Paint { }

	public class BasicStroke : java.lang.Object, Stroke
	{
		public const int CAP_SQUARE = 2, JOIN_MITER = 0;
		readonly float width, miterlimit, dashPhase; readonly int cap, join; readonly float[] dash;
		public BasicStroke() : this(1f, CAP_SQUARE, JOIN_MITER, 10f, null, 0f) { }
		public BasicStroke(float width) : this(width, CAP_SQUARE, JOIN_MITER, 10f, null, 0f) { }
		public BasicStroke(float width, int cap, int join) : this(width, cap, join, 10f, null, 0f) { }
		public BasicStroke(float width, int cap, int join, float miterlimit, float[] dash, float dashPhase)
		{
			// Only a negative width is rejected; AWT also throws for an unknown cap or join, a
			// miter limit below 1 and a bad dash array.
			if (width < 0) throw new java.lang.IllegalArgumentException("negative width");
			this.width = width; this.cap = cap; this.join = join; this.miterlimit = miterlimit; this.dash = dash == null ? null : (float[])dash.Clone(); this.dashPhase = dashPhase;
		}
		/// <summary>
		/// Dash arrays are not compared, so strokes that differ only in their dashes count as equal
		/// here, unlike AWT.
		/// </summary>
		public override bool equals(object obj) => obj is BasicStroke b && b.width == width && b.cap == cap && b.join == join && b.miterlimit == miterlimit && b.dashPhase == dashPhase;
		public override int hashCode() => width.GetHashCode() ^ cap ^ (join << 4);
	}

	public class RenderingHints : java.lang.Object
	{
		public abstract class Key : java.lang.Object
		{
			readonly int key;
			protected Key(int privatekey) { key = privatekey; }
			public abstract bool isCompatibleValue(object val);
		}
		/// <summary>
		/// Any hint value is accepted for any key here, while AWT accepts only the values that
		/// belong to that key.
		/// </summary>
		sealed class K : Key { readonly string n; internal K(int k, string n) : base(k) { this.n = n; } public override bool isCompatibleValue(object v) => v is V; public override string toString() => n; }
		sealed class V : java.lang.Object { readonly string n; internal V(string n) { this.n = n; } public override string toString() => n; }
		public static readonly Key KEY_ANTIALIASING = new K(1, "Global antialiasing enable key"), KEY_RENDERING = new K(2, "Global rendering quality key"),
			KEY_TEXT_ANTIALIASING = new K(3, "Text-specific antialiasing enable key"), KEY_COLOR_RENDERING = new K(4, "Color rendering quality key");
		public static readonly object VALUE_ANTIALIAS_ON = new V("Antialiased rendering mode"), VALUE_ANTIALIAS_OFF = new V("Nonantialiased rendering mode"),
			VALUE_RENDER_SPEED = new V("Fastest rendering methods"), VALUE_RENDER_QUALITY = new V("Highest quality rendering methods"),
			VALUE_TEXT_ANTIALIAS_ON = new V("Antialiased text mode"), VALUE_TEXT_ANTIALIAS_OFF = new V("Nonantialiased text mode"),
			VALUE_COLOR_RENDER_SPEED = new V("Fastest color rendering mode"), VALUE_COLOR_RENDER_QUALITY = new V("Highest quality color rendering mode");

		internal readonly Dictionary<Key, object> hints = new Dictionary<Key, object>();
		public RenderingHints(Key key, object value) { if (key != null) put(key, value); }
		protected RenderingHints() { }
		public virtual object get(object key) => hints.TryGetValue((Key)key, out object v) ? v : null;
		public virtual object put(object key, object value)
		{
			if (!((Key)key).isCompatibleValue(value)) throw new java.lang.IllegalArgumentException(value + " incompatible with " + key);
			object old = get(key); hints[(Key)key] = value; return old;
		}
		public virtual void add(RenderingHints other) { foreach (var e in other.hints) hints[e.Key] = e.Value; }
		public override object clone() { var r = new RenderingHints(); r.add(this); return r; }
	}

	public abstract class Graphics : java.lang.Object
	{
		protected Graphics() { }
		public abstract Color getColor();
		public abstract void setColor(Color c);
		public abstract Font getFont();
		public abstract void setFont(Font font);
		public virtual FontMetrics getFontMetrics() => getFontMetrics(getFont());
		public abstract FontMetrics getFontMetrics(Font f);
		public abstract Rectangle getClipBounds();
		public abstract void setClip(int x, int y, int width, int height);
		public abstract void setClip(Shape clip);
		public abstract void drawLine(int x1, int y1, int x2, int y2);
		public abstract void fillRect(int x, int y, int width, int height);
		/// <summary>
		/// AWT returns at once on a negative width or height and stops each edge one pixel short of
		/// the next corner; here all four edges run corner to corner regardless.
		/// </summary>
		public virtual void drawRect(int x, int y, int width, int height) { drawLine(x, y, x + width, y); drawLine(x + width, y, x + width, y + height); drawLine(x + width, y + height, x, y + height); drawLine(x, y + height, x, y); }
		public abstract void drawString(string str, int x, int y);
	}

	public abstract class Graphics2D : Graphics
	{
		protected Graphics2D() { }
		public abstract void draw(Shape s);
		public abstract void fill(Shape s);
		public abstract void drawString(string str, float x, float y);
		public abstract void setStroke(Stroke s);
		public abstract Stroke getStroke();
		public abstract void setRenderingHint(RenderingHints.Key hintKey, object hintValue);
		public abstract void setTransform(AffineTransform tx);
		public abstract AffineTransform getTransform();
	}

	// The context every headless component and image hands out: state only, no pixels.
	internal sealed class HeadlessGraphics : Graphics2D
	{
		Color color = Color.black; Font font; Paint paint; Stroke stroke = new BasicStroke();
		AffineTransform tx = new AffineTransform(); Shape clipShape; RenderingHints hints = new RenderingHints(null, null);
		internal HeadlessGraphics(Font font) { this.font = font ?? new Font("Dialog", Font.PLAIN, 12); }
		public override Color getColor() => color;
		public override void setColor(Color c) { if (c != null) { color = c; paint = null; } }
		public override Font getFont() => font;
		public override void setFont(Font f) { if (f != null) font = f; }
		public override FontMetrics getFontMetrics(Font f) => new HeadlessFontMetrics(f);
		public override Rectangle getClipBounds() => clipShape?.getBounds();
		public override void setClip(int x, int y, int w, int h) => clipShape = new Rectangle(x, y, w, h);
		public override void setClip(Shape clip) => clipShape = clip;
		/// <summary>
		/// These draw nothing here, unlike AWT.
		/// </summary>
		public override void drawLine(int x1, int y1, int x2, int y2) { }
		public override void fillRect(int x, int y, int w, int h) { }
		public override void drawString(string str, int x, int y) { }
		public override void drawString(string str, float x, float y) { }
		public override void draw(Shape s) { }
		public override void fill(Shape s) { }
		public override void setStroke(Stroke s) { if (s != null) stroke = s; }
		public override Stroke getStroke() => stroke;
		public override void setRenderingHint(RenderingHints.Key k, object v) => hints.put(k, v);
		public override void setTransform(AffineTransform t) => tx = new AffineTransform(t);
		public override AffineTransform getTransform() => new AffineTransform(tx);
	}
}
