// Stand-in for java.awt.Color (AWT): holds an sRGB value with its alpha.
using System;

namespace java.awt
{
	[Serializable]
	public class Color : java.lang.Object
	{
		public static readonly Color white = new Color(255, 255, 255),
			gray = new Color(128, 128, 128), black = new Color(0, 0, 0), BLACK = black,
			red = new Color(255, 0, 0), orange = new Color(255, 200, 0), green = new Color(0, 255, 0), blue = new Color(0, 0, 255);
		public static readonly Color WHITE = white, GRAY = gray, RED = red, ORANGE = orange, BLUE = blue, cyan = new Color(0, 255, 255), CYAN = cyan;
		internal int value;

		public Color(int r, int g, int b) : this(r, g, b, 255) { }
		public Color(int r, int g, int b, int a)
		{
			if (((r | g | b | a) & ~0xff) != 0) throw new java.lang.IllegalArgumentException("Color parameter outside of expected range");
			value = (a << 24) | (r << 16) | (g << 8) | b;
		}
		public Color(int rgb) { value = unchecked((int)0xff000000) | rgb; }

		public virtual int getRed() => (value >> 16) & 0xff;
		public virtual int getGreen() => (value >> 8) & 0xff;
		public virtual int getBlue() => value & 0xff;
		public virtual int getAlpha() => (value >> 24) & 0xff;
		public virtual int getRGB() => value;
		public virtual Color darker() => new Color(Math.Max((int)(getRed() * 0.7), 0), Math.Max((int)(getGreen() * 0.7), 0), Math.Max((int)(getBlue() * 0.7), 0), getAlpha());
		public virtual Color brighter()
		{
			int r = getRed(), g = getGreen(), b = getBlue(), a = getAlpha(), i = (int)(1.0 / (1.0 - 0.7));
			if (r == 0 && g == 0 && b == 0) return new Color(i, i, i, a);
			if (r > 0 && r < i) r = i; if (g > 0 && g < i) g = i; if (b > 0 && b < i) b = i;
			return new Color(Math.Min((int)(r / 0.7), 255), Math.Min((int)(g / 0.7), 255), Math.Min((int)(b / 0.7), 255), a);
		}
		public override bool equals(object obj) => obj is Color c && c.value == value;
		public override int hashCode() => value;
		/// <summary>
		/// The class name is written out here, while AWT uses the runtime class name, so a subclass
		/// still prints java.awt.Color.
		/// </summary>
		public override string toString() => "java.awt.Color[r=" + getRed() + ",g=" + getGreen() + ",b=" + getBlue() + "]";
	}
}
