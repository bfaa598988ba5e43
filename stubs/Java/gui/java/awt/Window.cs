// Headless stand-ins for java.awt.Window, Frame and Dialog (AWT): a window records that it is shown and fires window events; nothing appears on a screen.
using System;
using System.Runtime.Serialization;
using java.awt.@event;

namespace java.awt
{
	[Serializable]
	public class Window : Container
	{
		internal Window owner;
		internal bool disposed, opened, everShown;
		internal string title;

		/// <summary>
		/// Built in any environment; AWT's Window constructors throw HeadlessException when
		/// headless.
		/// </summary>
		public Window(Window owner) { this.owner = owner; visible = false; layout = new BorderLayout(); }
		public Window(Frame owner) : this((Window)owner) { }
		protected Window(SerializationInfo info, StreamingContext context) : base(info, context) { visible = false; }

		public override bool isShowing() => visible;
		public override void setVisible(bool b)
		{
			if (b == visible) { if (b) toFront(); return; }
			if (b) { disposed = false; everShown = true; validate(); }
			base.setVisible(b);
			// Listeners run at once on the calling thread through dispatchEvent; AWT posts
			// WINDOW_OPENED to its event queue, so handlers run later on the event thread.
			if (b && !opened) { opened = true; fireWindow(WindowEvent.WINDOW_OPENED); }
			fireWindow(b ? WindowEvent.WINDOW_ACTIVATED : WindowEvent.WINDOW_DEACTIVATED);
		}
		public virtual void toFront() { }
		public virtual void pack()
		{
			Dimension d = getPreferredSize();
			everShown = true;
			setSize(Math.Max(d.width, 1), Math.Max(d.height, 1));
			validate();
		}
		public virtual void dispose()
		{
			bool wasOpen = opened;
			if (visible) setVisible(false);
			disposed = true;
			if (wasOpen) { opened = false; fireWindow(WindowEvent.WINDOW_CLOSED); }
		}
		public virtual void setLocationRelativeTo(Component c)
		{
			if (c == null) { Dimension s = getToolkit().getScreenSize(); setLocation((s.width - width) / 2, (s.height - height) / 2); }
			else { Point p = c.getLocationOnScreen(); setLocation(p.x + (c.width - width) / 2, p.y + (c.height - height) / 2); }
		}
		/// <summary>
		/// Ignored for Window and Dialog, as only Frame keeps the image; AWT's Window stores it for
		/// any window.
		/// </summary>
		public virtual void setIconImage(Image image) { }

		public virtual void addWindowListener(WindowListener l) => addL(typeof(WindowListener), l);

		// e.g. dispatchEvent(new WindowEvent(w, WindowEvent.WINDOW_CLOSING)) plays the user closing the window
		protected override void processEvent(AWTEvent e) { if (e is WindowEvent we) processWindowEvent(we); else base.processEvent(e); }
		protected virtual void processWindowEvent(WindowEvent e)
		{
			foreach (var l in getL<WindowListener>())
				switch (e.getID())
				{
					case WindowEvent.WINDOW_OPENED: l.windowOpened(e); break;
					case WindowEvent.WINDOW_CLOSING: l.windowClosing(e); break;
					case WindowEvent.WINDOW_CLOSED: l.windowClosed(e); break;
					case WindowEvent.WINDOW_ICONIFIED: l.windowIconified(e); break;
					case WindowEvent.WINDOW_DEICONIFIED: l.windowDeiconified(e); break;
					case WindowEvent.WINDOW_ACTIVATED: l.windowActivated(e); break;
					case WindowEvent.WINDOW_DEACTIVATED: l.windowDeactivated(e); break;
				}
		}
		internal void fireWindow(int id) => dispatchEvent(new WindowEvent(this, id));
	}

	[Serializable]
	public class Frame : Window
	{
		public const int MAXIMIZED_BOTH = 6;
		internal int extendedState;
		internal Image iconImage;

		public Frame(string title) : base((Window)null) { this.title = title; }
		protected Frame(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual void setTitle(string title) { string old = this.title; this.title = title; firePropertyChange("title", old, title); }
		public virtual void setExtendedState(int state) { extendedState = state; }
		public override void setIconImage(Image image) { iconImage = image; }
	}

	[Serializable]
	public class Dialog : Window
	{
		internal ModalityType modality = ModalityType.MODELESS;
		internal bool resizable = true;

		public Dialog(Frame owner, string title, bool modal) : base(owner) { this.title = title; setModal(modal); }
		public Dialog(Dialog owner, string title, bool modal) : base(owner) { this.title = title; setModal(modal); }
		public Dialog(Window owner, string title, ModalityType type) : base(owner) { this.title = title; modality = type ?? ModalityType.MODELESS; }

		public virtual string getTitle() => title;
		public virtual void setTitle(string title) { string old = this.title; this.title = title; firePropertyChange("title", old, title); }
		public virtual bool isModal() => modality != ModalityType.MODELESS;
		public virtual void setModal(bool modal) { modality = modal ? ModalityType.APPLICATION_MODAL : ModalityType.MODELESS; }
		public virtual void setResizable(bool b) { resizable = b; }

		// Dialog.ModalityType: a modal dialog shown headless does not block (nobody could close it).
		public sealed class ModalityType : java.lang.Object
		{
			public static readonly ModalityType MODELESS = new ModalityType("MODELESS", 0),
				APPLICATION_MODAL = new ModalityType("APPLICATION_MODAL", 2);
			readonly string n; readonly int o;
			ModalityType(string n, int o) { this.n = n; this.o = o; }
			public override string toString() => n;
		}
	}
}
