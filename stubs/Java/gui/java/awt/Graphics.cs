// Headless stand-ins for java.awt.Graphics, Graphics2D, Stroke, Paint, BasicStroke and RenderingHints (AWT): a graphics context keeps its state (colour, font, stroke, transform, clip, hints) and draws nothing.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt.geom;

namespace java.awt
{
	public interface Stroke
	{
		Shape createStrokedShape(Shape p);
	}

	public interface Paint { }

	public class BasicStroke : java.lang.Object, Stroke
	{
		public const int CAP_BUTT = 0, CAP_ROUND = 1, CAP_SQUARE = 2, JOIN_MITER = 0, JOIN_ROUND = 1, JOIN_BEVEL = 2;
		readonly float width, miterlimit, dashPhase; readonly int cap, join; readonly float[] dash;
		public BasicStroke() : this(1f, CAP_SQUARE, JOIN_MITER, 10f, null, 0f) { }
		public BasicStroke(float width) : this(width, CAP_SQUARE, JOIN_MITER, 10f, null, 0f) { }
		public BasicStroke(float width, int cap, int join) : this(width, cap, join, 10f, null, 0f) { }
		public BasicStroke(float width, int cap, int join, float miterlimit) : this(width, cap, join, miterlimit, null, 0f) { }
		public BasicStroke(float width, int cap, int join, float miterlimit, float[] dash, float dashPhase)
		{
			if (width < 0) throw new java.lang.IllegalArgumentException("negative width");
			this.width = width; this.cap = cap; this.join = join; this.miterlimit = miterlimit; this.dash = dash == null ? null : (float[])dash.Clone(); this.dashPhase = dashPhase;
		}
		public virtual float getLineWidth() => width;
		public virtual int getEndCap() => cap;
		public virtual int getLineJoin() => join;
		public virtual float getMiterLimit() => miterlimit;
		public virtual float[] getDashArray() => dash == null ? null : (float[])dash.Clone();
		public virtual float getDashPhase() => dashPhase;
		// the outline's area: its bounds grown by half the line width (headless approximation)
		public virtual Shape createStrokedShape(Shape s)
		{
			Rectangle2D b = s.getBounds2D(); double h = width / 2.0;
			return new Rectangle2D.Double(b.getX() - h, b.getY() - h, b.getWidth() + width, b.getHeight() + width);
		}
		public override bool equals(object obj) => obj is BasicStroke b && b.width == width && b.cap == cap && b.join == join && b.miterlimit == miterlimit && b.dashPhase == dashPhase;
		public override int hashCode() => width.GetHashCode() ^ cap ^ (join << 4);
	}

	public class RenderingHints : java.lang.Object
	{
		public abstract class Key : java.lang.Object
		{
			protected Key() : this(0) { }
			readonly int key;
			protected Key(int privatekey) { key = privatekey; }
			public abstract bool isCompatibleValue(object val);
			protected int intKey() => key;
		}
		sealed class K : Key { readonly string n; internal K(int k, string n) : base(k) { this.n = n; } public override bool isCompatibleValue(object v) => v is V; public override string toString() => n; }
		sealed class V : java.lang.Object { readonly string n; internal V(string n) { this.n = n; } public override string toString() => n; }
		public static readonly Key KEY_ANTIALIASING = new K(1, "Global antialiasing enable key"), KEY_RENDERING = new K(2, "Global rendering quality key"),
			KEY_TEXT_ANTIALIASING = new K(3, "Text-specific antialiasing enable key"), KEY_COLOR_RENDERING = new K(4, "Color rendering quality key"),
			KEY_INTERPOLATION = new K(5, "Image interpolation method key"), KEY_STROKE_CONTROL = new K(6, "Stroke normalization control key");
		public static readonly object VALUE_ANTIALIAS_ON = new V("Antialiased rendering mode"), VALUE_ANTIALIAS_OFF = new V("Nonantialiased rendering mode"), VALUE_ANTIALIAS_DEFAULT = new V("Default antialiasing rendering mode"),
			VALUE_RENDER_SPEED = new V("Fastest rendering methods"), VALUE_RENDER_QUALITY = new V("Highest quality rendering methods"), VALUE_RENDER_DEFAULT = new V("Default rendering methods"),
			VALUE_TEXT_ANTIALIAS_ON = new V("Antialiased text mode"), VALUE_TEXT_ANTIALIAS_OFF = new V("Nonantialiased text mode"), VALUE_TEXT_ANTIALIAS_DEFAULT = new V("Default antialiasing text mode"),
			VALUE_COLOR_RENDER_SPEED = new V("Fastest color rendering mode"), VALUE_COLOR_RENDER_QUALITY = new V("Highest quality color rendering mode"), VALUE_COLOR_RENDER_DEFAULT = new V("Default color rendering mode"),
			VALUE_INTERPOLATION_BILINEAR = new V("Bilinear image interpolation mode"), VALUE_STROKE_PURE = new V("Pure stroke conversion for accurate paths");

		internal readonly Dictionary<Key, object> hints = new Dictionary<Key, object>();
		public RenderingHints(Key key, object value) { if (key != null) put(key, value); }
		protected RenderingHints() { }
		public virtual int size() => hints.Count;
		public virtual bool isEmpty() => hints.Count == 0;
		public virtual bool containsKey(object key) => hints.ContainsKey((Key)key);
		public virtual object get(object key) => hints.TryGetValue((Key)key, out object v) ? v : null;
		public virtual object put(object key, object value)
		{
			if (!((Key)key).isCompatibleValue(value)) throw new java.lang.IllegalArgumentException(value + " incompatible with " + key);
			object old = get(key); hints[(Key)key] = value; return old;
		}
		public virtual void add(RenderingHints other) { foreach (var e in other.hints) hints[e.Key] = e.Value; }
		public virtual void clear() => hints.Clear();
		public virtual object remove(object key) { object old = get(key); hints.Remove((Key)key); return old; }
		public override object clone() { var r = new RenderingHints(); r.add(this); return r; }
	}

	public abstract class Graphics : java.lang.Object
	{
		protected Graphics() { }
		public abstract Graphics create();
		public virtual Graphics create(int x, int y, int width, int height) { Graphics g = create(); g.translate(x, y); g.clipRect(0, 0, width, height); return g; }
		public abstract void translate(int x, int y);
		public abstract Color getColor();
		public abstract void setColor(Color c);
		public abstract void setPaintMode();
		public abstract void setXORMode(Color c);
		public abstract Font getFont();
		public abstract void setFont(Font font);
		public virtual FontMetrics getFontMetrics() => getFontMetrics(getFont());
		public abstract FontMetrics getFontMetrics(Font f);
		public abstract Rectangle getClipBounds();
		public virtual Rectangle getClipBounds(Rectangle r) { Rectangle c = getClipBounds(); if (c != null) r.setBounds(c); return r; }
		public abstract void clipRect(int x, int y, int width, int height);
		public abstract void setClip(int x, int y, int width, int height);
		public abstract Shape getClip();
		public abstract void setClip(Shape clip);
		public abstract void copyArea(int x, int y, int width, int height, int dx, int dy);
		public abstract void drawLine(int x1, int y1, int x2, int y2);
		public abstract void fillRect(int x, int y, int width, int height);
		public virtual void drawRect(int x, int y, int width, int height) { drawLine(x, y, x + width, y); drawLine(x + width, y, x + width, y + height); drawLine(x + width, y + height, x, y + height); drawLine(x, y + height, x, y); }
		public abstract void clearRect(int x, int y, int width, int height);
		public abstract void drawRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight);
		public abstract void fillRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight);
		public virtual void draw3DRect(int x, int y, int width, int height, bool raised) => drawRect(x, y, width, height);
		public virtual void fill3DRect(int x, int y, int width, int height, bool raised) => fillRect(x, y, width, height);
		public abstract void drawOval(int x, int y, int width, int height);
		public abstract void fillOval(int x, int y, int width, int height);
		public abstract void drawArc(int x, int y, int width, int height, int startAngle, int arcAngle);
		public abstract void fillArc(int x, int y, int width, int height, int startAngle, int arcAngle);
		public abstract void drawPolyline(int[] xPoints, int[] yPoints, int nPoints);
		public abstract void drawPolygon(int[] xPoints, int[] yPoints, int nPoints);
		public abstract void fillPolygon(int[] xPoints, int[] yPoints, int nPoints);
		public abstract void drawString(string str, int x, int y);
		public abstract void drawString(java.text.AttributedCharacterIterator iterator, int x, int y);
		public virtual void drawChars(char[] data, int offset, int length, int x, int y) => drawString(new string(data, offset, length), x, y);
		public abstract bool drawImage(Image img, int x, int y, java.awt.image.ImageObserver observer);
		public abstract bool drawImage(Image img, int x, int y, int width, int height, java.awt.image.ImageObserver observer);
		public abstract bool drawImage(Image img, int x, int y, Color bgcolor, java.awt.image.ImageObserver observer);
		public abstract void dispose();
	}

	public abstract class Graphics2D : Graphics
	{
		protected Graphics2D() { }
		public abstract void draw(Shape s);
		public abstract void fill(Shape s);
		public abstract bool hit(Rectangle rect, Shape s, bool onStroke);
		public abstract void drawString(string str, float x, float y);
		public abstract void drawString(java.text.AttributedCharacterIterator iterator, float x, float y);
		public abstract void setPaint(Paint paint);
		public abstract Paint getPaint();
		public abstract void setStroke(Stroke s);
		public abstract Stroke getStroke();
		public abstract void setRenderingHint(RenderingHints.Key hintKey, object hintValue);
		public abstract object getRenderingHint(RenderingHints.Key hintKey);
		public abstract RenderingHints getRenderingHints();
		public abstract void translate(double tx, double ty);
		public abstract void rotate(double theta);
		public abstract void rotate(double theta, double x, double y);
		public abstract void scale(double sx, double sy);
		public abstract void shear(double shx, double shy);
		public abstract void transform(AffineTransform tx);
		public abstract void setTransform(AffineTransform tx);
		public abstract AffineTransform getTransform();
		public abstract Color getBackground();
		public abstract void setBackground(Color color);
		public abstract void clip(Shape s);
		public abstract GraphicsConfiguration getDeviceConfiguration();
	}

	// The context every headless component and image hands out: state only, no pixels.
	internal sealed class HeadlessGraphics : Graphics2D
	{
		Color color = Color.black, background = Color.white; Font font; Paint paint; Stroke stroke = new BasicStroke();
		AffineTransform tx = new AffineTransform(); Shape clipShape; RenderingHints hints = new RenderingHints(null, null);
		internal HeadlessGraphics(Font font) { this.font = font ?? new Font("Dialog", Font.PLAIN, 12); }
		public override Graphics create() { var g = (HeadlessGraphics)MemberwiseClone(); g.tx = new AffineTransform(tx); g.hints = (RenderingHints)hints.clone(); return g; }
		public override void translate(int x, int y) => tx.translate(x, y);
		public override Color getColor() => color;
		public override void setColor(Color c) { if (c != null) { color = c; paint = null; } }
		public override void setPaintMode() { }
		public override void setXORMode(Color c) { }
		public override Font getFont() => font;
		public override void setFont(Font f) { if (f != null) font = f; }
		public override FontMetrics getFontMetrics(Font f) => new HeadlessFontMetrics(f);
		public override Rectangle getClipBounds() => clipShape?.getBounds();
		public override void clipRect(int x, int y, int w, int h) => clip(new Rectangle(x, y, w, h));
		public override void setClip(int x, int y, int w, int h) => clipShape = new Rectangle(x, y, w, h);
		public override Shape getClip() => clipShape;
		public override void setClip(Shape clip) => clipShape = clip;
		public override void clip(Shape s)
		{
			if (clipShape == null || s == null) { clipShape = s; return; }
			var r = clipShape.getBounds2D().createIntersection(s.getBounds2D());
			clipShape = r.getBounds();
		}
		public override void copyArea(int x, int y, int w, int h, int dx, int dy) { }
		public override void drawLine(int x1, int y1, int x2, int y2) { }
		public override void fillRect(int x, int y, int w, int h) { }
		public override void clearRect(int x, int y, int w, int h) { }
		public override void drawRoundRect(int x, int y, int w, int h, int aw, int ah) { }
		public override void fillRoundRect(int x, int y, int w, int h, int aw, int ah) { }
		public override void drawOval(int x, int y, int w, int h) { }
		public override void fillOval(int x, int y, int w, int h) { }
		public override void drawArc(int x, int y, int w, int h, int s, int a) { }
		public override void fillArc(int x, int y, int w, int h, int s, int a) { }
		public override void drawPolyline(int[] xs, int[] ys, int n) { }
		public override void drawPolygon(int[] xs, int[] ys, int n) { }
		public override void fillPolygon(int[] xs, int[] ys, int n) { }
		public override void drawString(string str, int x, int y) { }
		public override void drawString(java.text.AttributedCharacterIterator it, int x, int y) { }
		public override void drawString(string str, float x, float y) { }
		public override void drawString(java.text.AttributedCharacterIterator it, float x, float y) { }
		public override bool drawImage(Image img, int x, int y, java.awt.image.ImageObserver o) => true;
		public override bool drawImage(Image img, int x, int y, int w, int h, java.awt.image.ImageObserver o) => true;
		public override bool drawImage(Image img, int x, int y, Color bg, java.awt.image.ImageObserver o) => true;
		public override void dispose() { }
		public override void draw(Shape s) { }
		public override void fill(Shape s) { }
		public override bool hit(Rectangle rect, Shape s, bool onStroke)
		{
			if (onStroke) s = stroke.createStrokedShape(s);
			return tx.createTransformedShape(s).intersects(rect);
		}
		public override void setPaint(Paint p) { paint = p; if (p is Color c) color = c; }
		public override Paint getPaint() => paint;
		public override void setStroke(Stroke s) { if (s != null) stroke = s; }
		public override Stroke getStroke() => stroke;
		public override void setRenderingHint(RenderingHints.Key k, object v) => hints.put(k, v);
		public override object getRenderingHint(RenderingHints.Key k) => hints.get(k);
		public override RenderingHints getRenderingHints() => (RenderingHints)hints.clone();
		public override void translate(double x, double y) => tx.translate(x, y);
		public override void rotate(double theta) => tx.rotate(theta);
		public override void rotate(double theta, double x, double y) => tx.rotate(theta, x, y);
		public override void scale(double sx, double sy) => tx.scale(sx, sy);
		public override void shear(double shx, double shy) => tx.shear(shx, shy);
		public override void transform(AffineTransform t) => tx.concatenate(t);
		public override void setTransform(AffineTransform t) => tx = new AffineTransform(t);
		public override AffineTransform getTransform() => new AffineTransform(tx);
		public override Color getBackground() => background;
		public override void setBackground(Color c) => background = c;
		public override GraphicsConfiguration getDeviceConfiguration() => GraphicsConfiguration.headless;
	}
}
