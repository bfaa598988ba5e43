// Headless stand-ins for java.awt.Toolkit, Image, ItemSelectable, ComponentOrientation and AWTEvent (AWT): a fixed virtual screen, no devices.
using System;

namespace java.awt
{
	public abstract class Toolkit : java.lang.Object
	{
		static readonly Toolkit instance = new HeadlessToolkit();
		protected Toolkit() { }
		public static Toolkit getDefaultToolkit() => instance;
		public abstract Dimension getScreenSize();
		/// <summary>
		/// Ignores the URL and returns a blank 16x16 image; AWT loads the picture.
		/// </summary>
		public virtual Image getImage(java.net.URL url) => new java.awt.image.BufferedImage(16, 16, java.awt.image.BufferedImage.TYPE_INT_ARGB);
		/// <summary>
		/// Fixed size; AWT asks the display and throws HeadlessException when headless.
		/// </summary>
		sealed class HeadlessToolkit : Toolkit { public override Dimension getScreenSize() => new Dimension(1280, 1024); }
	}

	public abstract class Image : java.lang.Object
	{
		protected Image() { }
		public abstract int getWidth(java.awt.image.ImageObserver observer);
		public abstract int getHeight(java.awt.image.ImageObserver observer);
		public abstract Graphics getGraphics();
		public virtual Image getScaledInstance(int width, int height, int hints)
		{
			int w = getWidth(null), h = getHeight(null);
			if (width < 0) width = h > 0 ? w * height / h : w;
			if (height < 0) height = w > 0 ? h * width / w : h;
			return new java.awt.image.BufferedImage(Math.Max(width, 1), Math.Max(height, 1), java.awt.image.BufferedImage.TYPE_INT_ARGB);
		}
	}

	public interface ItemSelectable
	{
	}

	[Serializable]
	public sealed class ComponentOrientation : java.lang.Object
	{
		public static readonly ComponentOrientation LEFT_TO_RIGHT = new ComponentOrientation(true);
		readonly bool ltr;
		ComponentOrientation(bool ltr) { this.ltr = ltr; }
		public bool isLeftToRight() => ltr;
	}

	[Serializable]
	public abstract class AWTEvent : java.util.EventObject
	{
		protected internal int id;
		public AWTEvent(object source, int id) : base(source) { this.id = id; }
		public virtual int getID() => id;
		public virtual string paramString() => "";
		public override string toString() => getClass().getName() + "[" + paramString() + "] on " + getSource();
	}
}
