// Stand-in for java.awt.Color and java.awt.SystemColor (AWT): holds an sRGB value with its alpha.
using System;
using System.Runtime.Serialization;

namespace java.awt
{
	[Serializable]
	public class Color : java.lang.Object
	{
		public static readonly Color white = new Color(255, 255, 255), WHITE = white, lightGray = new Color(192, 192, 192), LIGHT_GRAY = lightGray,
			gray = new Color(128, 128, 128), GRAY = gray, darkGray = new Color(64, 64, 64), DARK_GRAY = darkGray, black = new Color(0, 0, 0), BLACK = black,
			red = new Color(255, 0, 0), RED = red, pink = new Color(255, 175, 175), PINK = pink, orange = new Color(255, 200, 0), ORANGE = orange,
			yellow = new Color(255, 255, 0), YELLOW = yellow, green = new Color(0, 255, 0), GREEN = green, magenta = new Color(255, 0, 255), MAGENTA = magenta,
			cyan = new Color(0, 255, 255), CYAN = cyan, blue = new Color(0, 0, 255), BLUE = blue;
		internal int value;

		public Color(int r, int g, int b) : this(r, g, b, 255) { }
		public Color(int r, int g, int b, int a)
		{
			if (((r | g | b | a) & ~0xff) != 0) throw new java.lang.IllegalArgumentException("Color parameter outside of expected range");
			value = (a << 24) | (r << 16) | (g << 8) | b;
		}
		public Color(int rgb) { value = unchecked((int)0xff000000) | rgb; }
		public Color(int rgba, bool hasalpha) { value = hasalpha ? rgba : unchecked((int)0xff000000) | rgba; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) : this((int)(r * 255 + 0.5), (int)(g * 255 + 0.5), (int)(b * 255 + 0.5), (int)(a * 255 + 0.5)) { }
		public Color(java.awt.color.ColorSpace cspace, float[] components, float alpha)
			: this(components[0], components.Length > 1 ? components[1] : components[0], components.Length > 2 ? components[2] : components[0], alpha) { }
		protected Color() { }
		protected Color(SerializationInfo info, StreamingContext context) { }

		public virtual int getRed() => (value >> 16) & 0xff;
		public virtual int getGreen() => (value >> 8) & 0xff;
		public virtual int getBlue() => value & 0xff;
		public virtual int getAlpha() => (value >> 24) & 0xff;
		public virtual int getRGB() => value;
		public virtual int getTransparency() => getAlpha() == 255 ? 1 : getAlpha() == 0 ? 2 : 3;
		public virtual float[] getRGBComponents(float[] a)
		{
			a = a ?? new float[4];
			a[0] = getRed() / 255f; a[1] = getGreen() / 255f; a[2] = getBlue() / 255f; a[3] = getAlpha() / 255f;
			return a;
		}
		public virtual Color darker() => new Color(Math.Max((int)(getRed() * 0.7), 0), Math.Max((int)(getGreen() * 0.7), 0), Math.Max((int)(getBlue() * 0.7), 0), getAlpha());
		public virtual Color brighter()
		{
			int r = getRed(), g = getGreen(), b = getBlue(), a = getAlpha(), i = (int)(1.0 / (1.0 - 0.7));
			if (r == 0 && g == 0 && b == 0) return new Color(i, i, i, a);
			if (r > 0 && r < i) r = i; if (g > 0 && g < i) g = i; if (b > 0 && b < i) b = i;
			return new Color(Math.Min((int)(r / 0.7), 255), Math.Min((int)(g / 0.7), 255), Math.Min((int)(b / 0.7), 255), a);
		}
		public static Color decode(string nm)
		{
			string s = nm.Trim(); bool neg = s.StartsWith("-"); if (neg) s = s.Substring(1);
			int v = s.StartsWith("#") ? Convert.ToInt32(s.Substring(1), 16) : s.StartsWith("0x") || s.StartsWith("0X") ? Convert.ToInt32(s.Substring(2), 16) : s.Length > 1 && s.StartsWith("0") ? Convert.ToInt32(s, 8) : int.Parse(s);
			return new Color(neg ? -v : v);
		}
		public override bool equals(object obj) => obj is Color c && c.value == value;
		public override int hashCode() => value;
		public override string toString() => "java.awt.Color[r=" + getRed() + ",g=" + getGreen() + ",b=" + getBlue() + "]";
	}

	[Serializable]
	public sealed class SystemColor : Color
	{
		public static readonly SystemColor control = new SystemColor(0xeeeeee), controlText = new SystemColor(0x000000), window = new SystemColor(0xffffff),
			windowText = new SystemColor(0x000000), text = new SystemColor(0xffffff), textText = new SystemColor(0x000000),
			textHighlight = new SystemColor(0xb8cfe5), textHighlightText = new SystemColor(0x000000), info = new SystemColor(0xffffe1), infoText = new SystemColor(0x000000),
			controlShadow = new SystemColor(0xa0a0a0), controlHighlight = new SystemColor(0xffffff), controlDkShadow = new SystemColor(0x696969), controlLtHighlight = new SystemColor(0xffffff),
			menu = new SystemColor(0xeeeeee), menuText = new SystemColor(0x000000), desktop = new SystemColor(0x336699), activeCaption = new SystemColor(0x99b4d1), inactiveCaption = new SystemColor(0xbfcddb);
		SystemColor(int rgb) : base(rgb) { }
	}
}
