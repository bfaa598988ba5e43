// Headless stand-ins for javax.swing.JMenuItem, JMenu, JCheckBoxMenuItem, JMenuBar, JPopupMenu and JSeparator (Swing): menus keep their items; showing a popup records where.
using System;
using System.Runtime.Serialization;
using java.awt;
using javax.swing.@event;

namespace javax.swing
{
	[Serializable]
	public class JMenuItem : AbstractButton
	{
		public JMenuItem() : this(null, null) { }
		public JMenuItem(string text) : this(text, null) { }
		public JMenuItem(Action a) : this(null, null) { setAction(a); }
		public JMenuItem(string text, Icon icon) { init(text, icon); horizontalAlignment = SwingConstants.__Fields.LEADING; focusable = false; }
		protected JMenuItem(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class JCheckBoxMenuItem : JMenuItem
	{
		public JCheckBoxMenuItem() : this(null, null, false) { }
		public JCheckBoxMenuItem(string text) : this(text, null, false) { }
		public JCheckBoxMenuItem(string text, Icon icon, bool b) : base(text, icon) { selected = b; }
		public virtual bool getState() => isSelected();
		public virtual void setState(bool b) => setSelected(b);
		internal override void clicked() => setSelected(!selected);
	}

	[Serializable]
	public class JMenu : JMenuItem
	{
		internal JPopupMenu popupMenu;
		internal bool popupVisible;
		public JMenu() : this("") { }
		public JMenu(string s) : base(s) { }
		public JMenu(Action a) : this("") { setAction(a); }
		protected JMenu(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual JPopupMenu getPopupMenu() { if (popupMenu == null) { popupMenu = new JPopupMenu(); popupMenu.invoker = this; } return popupMenu; }
		public virtual JMenuItem add(JMenuItem menuItem) { getPopupMenu().add(menuItem); return menuItem; }
		public override Component add(Component c) { getPopupMenu().add(c); return c; }
		public override Component add(Component c, int index) { getPopupMenu().add(c, index); return c; }
		public virtual JMenuItem add(Action a) { JMenuItem mi = new JMenuItem(a); add(mi); return mi; }
		public virtual void addSeparator() => getPopupMenu().addSeparator();
		public virtual Component getMenuComponent(int n) => popupMenu == null ? null : popupMenu.getComponent(n);
		public virtual int getMenuComponentCount() => popupMenu == null ? 0 : popupMenu.getComponentCount();
		// a separator's position gives null, as in Swing
		public virtual JMenuItem getItem(int pos) => getMenuComponent(pos) as JMenuItem;
		public override void remove(Component c) { popupMenu?.remove(c); }
		public override void remove(int pos) { popupMenu?.remove(pos); }
		public override void removeAll() { popupMenu?.removeAll(); }
		/// <summary>
		/// A click here only flips popupVisible and neither shows nor hides the popup menu, whereas
		/// clicking a Swing JMenu opens its popup.
		/// </summary>
		internal override void clicked() { popupVisible = !popupVisible; }
	}

	[Serializable]
	public class JMenuBar : JComponent
	{
		public JMenuBar() { setLayout(new BoxLayout(this, BoxLayout.LINE_AXIS)); }
		public virtual JMenu add(JMenu c) { base.add(c); return c; }
		public virtual JMenu getMenu(int index) => getComponent(index) as JMenu;
		public virtual int getMenuCount() => getComponentCount();
	}

	[Serializable]
	public class JPopupMenu : JComponent
	{
		internal Component invoker;
		internal string label;
		internal bool popupVisible;
		public JPopupMenu() : this(null) { }
		public JPopupMenu(string label) { this.label = label; visible = false; setLayout(new BoxLayout(this, BoxLayout.PAGE_AXIS)); }
		public virtual JMenuItem add(JMenuItem menuItem) { base.add(menuItem); return menuItem; }
		public virtual JMenuItem add(Action a) { JMenuItem mi = new JMenuItem(a); add(mi); return mi; }
		public virtual void addSeparator() => base.add(new Separator());
		public virtual void setInvoker(Component invoker) { this.invoker = invoker; }
		public virtual Component getInvoker() => invoker;
		public virtual void addPopupMenuListener(PopupMenuListener l) => addL(typeof(PopupMenuListener), l);
		// shown headless: records invoker and place
		public virtual void show(Component invoker, int x, int y)
		{
			setInvoker(invoker);
			Point p = invoker != null ? invoker.getLocationOnScreen() : new Point();
			setLocation(p.x + x, p.y + y);
			// No window appears: becoming visible only sets popupVisible, notifies the
			// PopupMenuListeners and calls base.setVisible, where Swing puts the popup on screen.
			setVisible(true);
		}
		public override void setVisible(bool b)
		{
			if (b == popupVisible) return;
			var e = new PopupMenuEvent(this);
			foreach (var l in getL<PopupMenuListener>()) { if (b) l.popupMenuWillBecomeVisible(e); else l.popupMenuWillBecomeInvisible(e); }
			popupVisible = b;
			base.setVisible(b);
		}
		public override bool isVisible() => popupVisible;

		[Serializable]
		public class Separator : JSeparator
		{
			public Separator() { }
		}
	}

	[Serializable]
	public class JSeparator : JComponent, SwingConstants
	{
		internal int orientation;
		public JSeparator() : this(SwingConstants.__Fields.HORIZONTAL) { }
		public JSeparator(int orientation) { this.orientation = orientation; focusable = false; }
	}
}
