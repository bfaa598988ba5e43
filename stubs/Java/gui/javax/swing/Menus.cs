// Headless stand-ins for javax.swing.JMenuItem, JMenu, JCheckBoxMenuItem, JMenuBar, JPopupMenu, JSeparator and KeyStroke (Swing): menus keep their items; showing a popup records where and fires its popup events.
using System;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.@event;

namespace javax.swing
{
	[Serializable]
	public class JMenuItem : AbstractButton
	{
		internal KeyStroke accelerator;
		public JMenuItem() : this(null, (Icon)null) { }
		public JMenuItem(Icon icon) : this(null, icon) { }
		public JMenuItem(string text) : this(text, (Icon)null) { }
		public JMenuItem(Action a) : this(null, (Icon)null) { setAction(a); }
		public JMenuItem(string text, Icon icon) { init(text, icon); horizontalAlignment = SwingConstants.__Fields.LEADING; focusable = false; }
		public JMenuItem(string text, int mnemonic) : this(text, (Icon)null) { setMnemonic(mnemonic); }
		protected JMenuItem(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual KeyStroke getAccelerator() => accelerator;
		public virtual void setAccelerator(KeyStroke k) { KeyStroke old = accelerator; accelerator = k; firePropertyChange("accelerator", old, k); }
		public virtual void setArmed(bool b) { }
		public virtual bool isArmed() => false;
		public override void setEnabled(bool b) => base.setEnabled(b);
		public override javax.accessibility.AccessibleContext getAccessibleContext() => base.getAccessibleContext();
		public override string getUIClassID() => "MenuItemUI";
	}

	[Serializable]
	public class JCheckBoxMenuItem : JMenuItem
	{
		public JCheckBoxMenuItem() : this(null, null, false) { }
		public JCheckBoxMenuItem(Icon icon) : this(null, icon, false) { }
		public JCheckBoxMenuItem(string text) : this(text, null, false) { }
		public JCheckBoxMenuItem(Action a) : this(null, null, false) { setAction(a); }
		public JCheckBoxMenuItem(string text, Icon icon) : this(text, icon, false) { }
		public JCheckBoxMenuItem(string text, bool b) : this(text, null, b) { }
		public JCheckBoxMenuItem(string text, Icon icon, bool b) : base(text, icon) { selected = b; }
		protected JCheckBoxMenuItem(SerializationInfo info, StreamingContext context) : base(info, context) { }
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
		public JMenu(string s, bool b) : this(s) { }
		protected JMenu(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual JPopupMenu getPopupMenu() { if (popupMenu == null) { popupMenu = new JPopupMenu(); popupMenu.invoker = this; } return popupMenu; }
		public virtual JMenuItem add(JMenuItem menuItem) { getPopupMenu().add(menuItem); return menuItem; }
		public override Component add(Component c) { getPopupMenu().add(c); return c; }
		public override Component add(Component c, int index) { getPopupMenu().add(c, index); return c; }
		public virtual JMenuItem add(string s) => add(new JMenuItem(s));
		public virtual JMenuItem add(Action a) { JMenuItem mi = new JMenuItem(a); add(mi); return mi; }
		public virtual void addSeparator() => getPopupMenu().addSeparator();
		public virtual void insert(string s, int pos) => getPopupMenu().insert(new JMenuItem(s), pos);
		public virtual JMenuItem insert(JMenuItem mi, int pos) { getPopupMenu().insert(mi, pos); return mi; }
		public virtual void insertSeparator(int index) => getPopupMenu().insert(new JPopupMenu.Separator(), index);
		public virtual JMenuItem getItem(int pos) => getMenuComponent(pos) as JMenuItem;
		public virtual int getItemCount() => getMenuComponentCount();
		public virtual Component getMenuComponent(int n) => popupMenu == null ? null : popupMenu.getComponent(n);
		public virtual int getMenuComponentCount() => popupMenu == null ? 0 : popupMenu.getComponentCount();
		public virtual Component[] getMenuComponents() => popupMenu == null ? new Component[0] : popupMenu.getComponents();
		public override void remove(Component c) { popupMenu?.remove(c); }
		public override void remove(int pos) { popupMenu?.remove(pos); }
		public virtual void remove(JMenuItem item) { popupMenu?.remove(item); }
		public override void removeAll() { popupMenu?.removeAll(); }
		public virtual bool isPopupMenuVisible() => popupVisible;
		public virtual void setPopupMenuVisible(bool b) { popupVisible = b; }
		public virtual bool isTopLevelMenu() => parent is JMenuBar;
		internal override void clicked() { popupVisible = !popupVisible; }
		public override javax.accessibility.AccessibleContext getAccessibleContext() => base.getAccessibleContext();
		public override string getUIClassID() => "MenuUI";
	}

	[Serializable]
	public class JMenuBar : JComponent
	{
		public JMenuBar() { setLayout(new BoxLayout(this, BoxLayout.LINE_AXIS)); }
		protected JMenuBar(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual JMenu add(JMenu c) { base.add(c); return c; }
		public virtual JMenu getMenu(int index) => getComponent(index) as JMenu;
		public virtual int getMenuCount() => getComponentCount();
		public virtual Component getComponentAtIndex(int i) => i >= 0 && i < children.Count ? children[i] : null;
		public virtual int getComponentIndex(Component c) => children.IndexOf(c);
		public virtual void setHelpMenu(JMenu menu) => add(menu);
		public override string getUIClassID() => "MenuBarUI";
	}

	[Serializable]
	public class JPopupMenu : JComponent
	{
		internal Component invoker;
		internal string label;
		internal bool popupVisible;
		public JPopupMenu() : this(null) { }
		public JPopupMenu(string label) { this.label = label; visible = false; setLayout(new BoxLayout(this, BoxLayout.PAGE_AXIS)); }
		protected JPopupMenu(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual JMenuItem add(JMenuItem menuItem) { base.add(menuItem); return menuItem; }
		public virtual JMenuItem add(string s) => add(new JMenuItem(s));
		public virtual JMenuItem add(Action a) { JMenuItem mi = new JMenuItem(a); add(mi); return mi; }
		public virtual void addSeparator() => base.add(new Separator());
		public virtual void insert(Component c, int index) => base.add(c, index);
		public virtual void insert(Action a, int index) => base.add(new JMenuItem(a), index);
		public virtual string getLabel() => label;
		public virtual void setLabel(string label) { this.label = label; }
		public virtual Component getInvoker() => invoker;
		public virtual void setInvoker(Component invoker) { this.invoker = invoker; }
		public virtual Component getComponent() => this;
		public virtual int getComponentIndex(Component c) => children.IndexOf(c);
		public virtual Component getComponentAtIndex(int i) => getComponent(i);
		public virtual bool isPopupTrigger(MouseEvent e) => e.isPopupTrigger();
		// shown headless: records invoker and place, fires the popup events
		public virtual void show(Component invoker, int x, int y)
		{
			setInvoker(invoker);
			Point p = invoker != null ? invoker.getLocationOnScreen() : new Point();
			setLocation(p.x + x, p.y + y);
			setVisible(true);
		}
		public override void setVisible(bool b)
		{
			if (b == popupVisible) return;
			if (b) firePopupMenuWillBecomeVisible(); else firePopupMenuWillBecomeInvisible();
			popupVisible = b;
			base.setVisible(b);
		}
		public override bool isVisible() => popupVisible;
		public virtual void pack() { Dimension d = getPreferredSize(); setSize(d); }
		public virtual void addPopupMenuListener(PopupMenuListener l) => addL(typeof(PopupMenuListener), l);
		public virtual void removePopupMenuListener(PopupMenuListener l) => removeL(typeof(PopupMenuListener), l);
		public virtual PopupMenuListener[] getPopupMenuListeners() => getL<PopupMenuListener>();
		protected virtual void firePopupMenuWillBecomeVisible() { var e = new PopupMenuEvent(this); foreach (var l in getL<PopupMenuListener>()) l.popupMenuWillBecomeVisible(e); }
		protected virtual void firePopupMenuWillBecomeInvisible() { var e = new PopupMenuEvent(this); foreach (var l in getL<PopupMenuListener>()) l.popupMenuWillBecomeInvisible(e); }
		protected virtual void firePopupMenuCanceled() { var e = new PopupMenuEvent(this); foreach (var l in getL<PopupMenuListener>()) l.popupMenuCanceled(e); }
		public override string getUIClassID() => "PopupMenuUI";

		[Serializable]
		public class Separator : JSeparator
		{
			public Separator() { }
			protected Separator(SerializationInfo info, StreamingContext context) : base(info, context) { }
		}
	}

	[Serializable]
	public class JSeparator : JComponent, SwingConstants
	{
		internal int orientation;
		public JSeparator() : this(SwingConstants.__Fields.HORIZONTAL) { }
		public JSeparator(int orientation) { this.orientation = orientation; focusable = false; }
		protected JSeparator(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual int getOrientation() => orientation;
		public virtual void setOrientation(int orientation) { this.orientation = orientation; }
	}

	// A key with modifiers (accelerators); no key bindings run headless.
	public class KeyStroke : java.lang.Object
	{
		protected KeyStroke() { }
		readonly int keyCode, modifiers; readonly char keyChar; readonly bool onKeyRelease;
		KeyStroke(char keyChar, int keyCode, int modifiers, bool onKeyRelease) { this.keyChar = keyChar; this.keyCode = keyCode; this.modifiers = modifiers; this.onKeyRelease = onKeyRelease; }
		public static KeyStroke getKeyStroke(char keyChar) => new KeyStroke(keyChar, 0, 0, false);
		public static KeyStroke getKeyStroke(int keyCode, int modifiers) => new KeyStroke(KeyEvent.CHAR_UNDEFINED, keyCode, modifiers, false);
		public static KeyStroke getKeyStroke(int keyCode, int modifiers, bool onKeyRelease) => new KeyStroke(KeyEvent.CHAR_UNDEFINED, keyCode, modifiers, onKeyRelease);
		public virtual int getKeyCode() => keyCode;
		public virtual char getKeyChar() => keyChar;
		public virtual int getModifiers() => modifiers;
		public virtual bool isOnKeyRelease() => onKeyRelease;
		public override bool equals(object o) => o is KeyStroke k && k.keyCode == keyCode && k.keyChar == keyChar && k.modifiers == modifiers && k.onKeyRelease == onKeyRelease;
		public override int hashCode() => (keyChar + 1) * (2 * (keyCode + 1)) * (modifiers + 1) + (onKeyRelease ? 1 : 2);
	}
}
