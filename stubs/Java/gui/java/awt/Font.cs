// Stand-ins for java.awt.Font and java.awt.FontMetrics (AWT): a font holds name, style and size; metrics are estimated from the size (nothing is rendered).
using System;

namespace java.awt
{
	[Serializable]
	public class Font : java.lang.Object
	{
		public const int PLAIN = 0, BOLD = 1, ITALIC = 2;
		protected internal string name;
		protected internal int style, size;
		protected internal float pointSize;
		internal java.awt.geom.AffineTransform transform;

		public Font(string name, int style, int size) { this.name = name ?? "Default"; this.style = (style & ~3) == 0 ? style : 0; this.size = size; pointSize = size; }
		protected Font(Font font) { name = font.name; style = font.style; size = font.size; pointSize = font.pointSize; transform = font.transform; }

		public virtual float getSize2D() => pointSize;
		public virtual bool isBold() => (style & BOLD) != 0;
		public virtual bool isItalic() => (style & ITALIC) != 0;
		Font derive(int style, float size, java.awt.geom.AffineTransform tx) { var f = new Font(this); f.style = (style & ~3) == 0 ? style : f.style; f.pointSize = size; f.size = (int)(size + 0.5); if (tx != null) f.transform = new java.awt.geom.AffineTransform(tx); return f; }
		public virtual Font deriveFont(int style) => derive(style, pointSize, null);
		public override bool equals(object obj) => obj is Font f && f.name == name && f.style == style && f.pointSize == pointSize;
		public override int hashCode() => name.GetHashCode() ^ style ^ size;
		public override string toString() => "java.awt.Font[family=" + name + ",name=" + name + ",style=" + (isBold() ? (isItalic() ? "bolditalic" : "bold") : (isItalic() ? "italic" : "plain")) + ",size=" + size + "]";
	}

	[Serializable]
	public abstract class FontMetrics : java.lang.Object
	{
		protected internal Font font;
		protected FontMetrics(Font font) { this.font = font; }
		float sz() => font != null ? font.getSize2D() : 12f;
		/// <summary>
		/// Ascent and descent are estimated as 80% and 20% of the point size rounded up (12 points
		/// give 10 and 3), where AWT's base FontMetrics returns the size and zero.
		/// </summary>
		public virtual int getAscent() => (int)Math.Ceiling(sz() * 0.8);
		public virtual int getDescent() => (int)Math.Ceiling(sz() * 0.2);
		public virtual int getLeading() => 0;
		public virtual int getHeight() => getAscent() + getDescent() + getLeading();
		public virtual int charWidth(char ch) => (int)Math.Ceiling(sz() * (char.IsUpper(ch) || ch == 'm' || ch == 'w' ? 0.7 : ch == ' ' || ch == 'i' || ch == 'l' || ch == '.' ? 0.3 : 0.55));
		public virtual int stringWidth(string str) { int w = 0; if (str != null) foreach (char c in str) w += charWidth(c); return w; }
	}

	internal sealed class HeadlessFontMetrics : FontMetrics
	{
		internal HeadlessFontMetrics(Font f) : base(f ?? new Font("Dialog", Font.PLAIN, 12)) { }
	}
}
