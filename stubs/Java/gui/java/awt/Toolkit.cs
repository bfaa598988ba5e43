// Headless stand-ins for java.awt.Toolkit, GraphicsConfiguration, Image, Cursor, ItemSelectable, ComponentOrientation and AWTEvent (AWT): a fixed virtual screen, no devices.
using System;
using System.Runtime.Serialization;

namespace java.awt
{
	public abstract class Toolkit : java.lang.Object
	{
		static readonly Toolkit instance = new HeadlessToolkit();
		protected Toolkit() { }
		public static Toolkit getDefaultToolkit() => instance;
		public abstract Dimension getScreenSize();
		public virtual int getScreenResolution() => 96;
		public virtual Insets getScreenInsets(GraphicsConfiguration gc) => new Insets(0, 0, 0, 0);
		public virtual void beep() { }
		public virtual void sync() { }
		public virtual Image getImage(string filename) => new java.awt.image.BufferedImage(16, 16, java.awt.image.BufferedImage.TYPE_INT_ARGB);
		public virtual Image getImage(java.net.URL url) => new java.awt.image.BufferedImage(16, 16, java.awt.image.BufferedImage.TYPE_INT_ARGB);
		public virtual Image createImage(byte[] data) => new java.awt.image.BufferedImage(16, 16, java.awt.image.BufferedImage.TYPE_INT_ARGB);
		public virtual int getMenuShortcutKeyMask() => java.awt.@event.InputEvent.CTRL_MASK;
		sealed class HeadlessToolkit : Toolkit { public override Dimension getScreenSize() => new Dimension(1280, 1024); }
	}

	public abstract class GraphicsConfiguration : java.lang.Object
	{
		internal static readonly GraphicsConfiguration headless = new Headless();
		protected GraphicsConfiguration() { }
		public virtual Rectangle getBounds() => new Rectangle(Toolkit.getDefaultToolkit().getScreenSize());
		sealed class Headless : GraphicsConfiguration { }
	}

	public abstract class Image : java.lang.Object
	{
		public const int SCALE_DEFAULT = 1, SCALE_FAST = 2, SCALE_SMOOTH = 4, SCALE_REPLICATE = 8, SCALE_AREA_AVERAGING = 16;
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
		public virtual void flush() { }
	}

	[Serializable]
	public class Cursor : java.lang.Object
	{
		public const int DEFAULT_CURSOR = 0, CROSSHAIR_CURSOR = 1, TEXT_CURSOR = 2, WAIT_CURSOR = 3, HAND_CURSOR = 12, MOVE_CURSOR = 13;
		static readonly Cursor[] predefined = new Cursor[14];
		internal int type;
		public Cursor(int type) { this.type = type; }
		protected Cursor() { }
		protected Cursor(SerializationInfo info, StreamingContext context) { }
		public static Cursor getPredefinedCursor(int type) { lock (predefined) return predefined[type] ?? (predefined[type] = new Cursor(type)); }
		public static Cursor getDefaultCursor() => getPredefinedCursor(DEFAULT_CURSOR);
		public virtual int getType() => type;
	}

	public interface ItemSelectable
	{
		object[] getSelectedObjects();
		void addItemListener(java.awt.@event.ItemListener l);
		void removeItemListener(java.awt.@event.ItemListener l);
	}

	[Serializable]
	public sealed class ComponentOrientation : java.lang.Object
	{
		public static readonly ComponentOrientation LEFT_TO_RIGHT = new ComponentOrientation(true), RIGHT_TO_LEFT = new ComponentOrientation(false), UNKNOWN = new ComponentOrientation(true);
		readonly bool ltr;
		ComponentOrientation(bool ltr) { this.ltr = ltr; }
		public bool isLeftToRight() => ltr;
		public bool isHorizontal() => true;
		public static ComponentOrientation getOrientation(java.util.Locale locale) => LEFT_TO_RIGHT;
	}

	[Serializable]
	public abstract class AWTEvent : java.util.EventObject
	{
		protected AWTEvent() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
		protected internal int id;
		protected internal bool consumed;
		public AWTEvent(object source, int id) : base(source) { this.id = id; }
		protected AWTEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual int getID() => id;
		public virtual void consume() { consumed = true; }
		public virtual bool isConsumed() => consumed;
		public virtual string paramString() => "";
		public override string toString() => getClass().getName() + "[" + paramString() + "] on " + getSource();
	}
}
