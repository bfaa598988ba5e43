// Stand-ins for java.awt.Font, java.awt.FontMetrics and java.awt.font.TextAttribute (AWT): a font holds name, style and size; metrics are estimated from the size (nothing is rendered).
using System;
using System.Runtime.Serialization;

namespace java.awt
{
	[Serializable]
	public class Font : java.lang.Object
	{
		public const int PLAIN = 0, BOLD = 1, ITALIC = 2;
		public const string DIALOG = "Dialog", DIALOG_INPUT = "DialogInput", SANS_SERIF = "SansSerif", SERIF = "Serif", MONOSPACED = "Monospaced";
		protected internal string name;
		protected internal int style, size;
		protected internal float pointSize;
		internal java.awt.geom.AffineTransform transform;

		public Font(string name, int style, int size) { this.name = name ?? "Default"; this.style = (style & ~3) == 0 ? style : 0; this.size = size; pointSize = size; }
		public Font(java.util.Map attributes) : this("Dialog", PLAIN, 12)
		{
			object f = attributes?.get(java.awt.font.TextAttribute.FAMILY); if (f is string s) name = s;
			object z = attributes?.get(java.awt.font.TextAttribute.SIZE); if (z is java.lang.Number n) { pointSize = (float)n.doubleValue(); size = (int)(pointSize + 0.5); }
		}
		protected Font(Font font) { name = font.name; style = font.style; size = font.size; pointSize = font.pointSize; transform = font.transform; }
		protected Font() : this("Default", PLAIN, 12) { }
		protected Font(SerializationInfo info, StreamingContext context) { }

		public virtual string getName() => name;
		public virtual string getFontName() => name;
		public virtual string getFamily() => name;
		public virtual int getStyle() => style;
		public virtual int getSize() => size;
		public virtual float getSize2D() => pointSize;
		public virtual bool isPlain() => style == 0;
		public virtual bool isBold() => (style & BOLD) != 0;
		public virtual bool isItalic() => (style & ITALIC) != 0;
		public virtual java.awt.geom.AffineTransform getTransform() => new java.awt.geom.AffineTransform(transform ?? new java.awt.geom.AffineTransform());
		Font derive(int style, float size, java.awt.geom.AffineTransform tx) { var f = new Font(this); f.style = (style & ~3) == 0 ? style : f.style; f.pointSize = size; f.size = (int)(size + 0.5); if (tx != null) f.transform = new java.awt.geom.AffineTransform(tx); return f; }
		public virtual Font deriveFont(int style) => derive(style, pointSize, null);
		public virtual Font deriveFont(float size) => derive(style, size, null);
		public virtual Font deriveFont(int style, float size) => derive(style, size, null);
		public virtual Font deriveFont(java.awt.geom.AffineTransform trans) => derive(style, pointSize, trans);
		public virtual Font deriveFont(int style, java.awt.geom.AffineTransform trans) => derive(style, pointSize, trans);
		public virtual Font deriveFont(java.util.Map attributes) { var f = new Font(attributes); return derive(style, attributes?.get(java.awt.font.TextAttribute.SIZE) != null ? f.pointSize : pointSize, null); }
		public static Font decode(string str)
		{
			if (str == null) return new Font("Dialog", PLAIN, 12);
			string[] p = str.Split('-', ' ');
			int style = PLAIN, size = 12; string name = p[0];
			foreach (var s in p) { string u = s.ToUpperInvariant(); if (u == "BOLD") style |= BOLD; else if (u == "ITALIC") style |= ITALIC; else if (u == "BOLDITALIC") style = BOLD | ITALIC; else int.TryParse(s, out size); }
			return new Font(name, style, size);
		}
		public override bool equals(object obj) => obj is Font f && f.name == name && f.style == style && f.pointSize == pointSize;
		public override int hashCode() => name.GetHashCode() ^ style ^ size;
		public override string toString() => "java.awt.Font[family=" + name + ",name=" + name + ",style=" + (isBold() ? (isItalic() ? "bolditalic" : "bold") : (isItalic() ? "italic" : "plain")) + ",size=" + size + "]";
	}

	[Serializable]
	public abstract class FontMetrics : java.lang.Object
	{
		protected internal Font font;
		protected FontMetrics(Font font) { this.font = font; }
		protected FontMetrics() { }
		protected FontMetrics(SerializationInfo info, StreamingContext context) { }
		public virtual Font getFont() => font;
		float sz() => font != null ? font.getSize2D() : 12f;
		public virtual int getAscent() => (int)Math.Ceiling(sz() * 0.8);
		public virtual int getDescent() => (int)Math.Ceiling(sz() * 0.2);
		public virtual int getLeading() => 0;
		public virtual int getHeight() => getAscent() + getDescent() + getLeading();
		public virtual int getMaxAscent() => getAscent();
		public virtual int getMaxDescent() => getDescent();
		public virtual int getMaxAdvance() => (int)Math.Ceiling(sz());
		public virtual int charWidth(char ch) => (int)Math.Ceiling(sz() * (char.IsUpper(ch) || ch == 'm' || ch == 'w' ? 0.7 : ch == ' ' || ch == 'i' || ch == 'l' || ch == '.' ? 0.3 : 0.55));
		public virtual int stringWidth(string str) { int w = 0; if (str != null) foreach (char c in str) w += charWidth(c); return w; }
		public virtual int charsWidth(char[] data, int off, int len) => stringWidth(new string(data, off, len));
		public virtual java.awt.geom.Rectangle2D getStringBounds(string str, Graphics context) => new java.awt.geom.Rectangle2D.Float(0, -getAscent(), stringWidth(str), getHeight());
	}

	internal sealed class HeadlessFontMetrics : FontMetrics
	{
		internal HeadlessFontMetrics(Font f) : base(f ?? new Font("Dialog", Font.PLAIN, 12)) { }
	}
}

namespace java.awt.font
{
	// Stand-in for java.awt.font.TextAttribute (AWT): the attribute keys a Font reads from a map.
	public sealed class TextAttribute : java.lang.Object
	{
		public static readonly TextAttribute FAMILY = new TextAttribute("family"), SIZE = new TextAttribute("size"), WEIGHT = new TextAttribute("weight"),
			POSTURE = new TextAttribute("posture"), UNDERLINE = new TextAttribute("underline");
		readonly string n;
		TextAttribute(string n) { this.n = n; }
		public override string toString() => "java.awt.font.TextAttribute(" + n + ")";
	}
}
