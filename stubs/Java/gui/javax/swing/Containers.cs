// Headless stand-ins for javax.swing.Box, BoxLayout, JScrollPane, JViewport, JSplitPane, JToolBar and JTabbedPane (Swing), and java.awt.AWTError: they keep their children, views, tabs and selection and fire change events.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using javax.swing.@event;

namespace javax.swing
{
	[Serializable]
	public class BoxLayout : HeadlessLayout
	{
		public const int X_AXIS = 0, Y_AXIS = 1, LINE_AXIS = 2, PAGE_AXIS = 3;
		readonly Container target; readonly int axis;
		public BoxLayout(Container target, int axis)
		{
			if (axis < X_AXIS || axis > PAGE_AXIS) throw new java.awt.AWTError("Invalid axis");
			this.target = target; this.axis = axis;
		}
		/// <summary>
		/// The target kept by the constructor is never compared with parent, whereas Swing's
		/// BoxLayout throws AWTError when asked to lay out another container.
		/// </summary>
		public override Dimension preferredLayoutSize(Container parent)
		{
			if (axis == Y_AXIS || axis == PAGE_AXIS) return base.preferredLayoutSize(parent);
			int w = 0, h = 0;
			foreach (var c in parent.getComponents()) if (c.isVisible()) { Dimension d = c.getPreferredSize(); h = Math.Max(h, d.height); w += d.width; }
			Insets i = parent.getInsets();
			return new Dimension(w + i.left + i.right, h + i.top + i.bottom);
		}
	}

	[Serializable]
	public class Box : JComponent
	{
		public static Component createRigidArea(Dimension d) => new Filler(d, d, d);
		public static Component createHorizontalStrut(int width) => new Filler(new Dimension(width, 0), new Dimension(width, 0), new Dimension(width, short.MaxValue));
		public static Component createHorizontalGlue() => new Filler(new Dimension(0, 0), new Dimension(0, 0), new Dimension(short.MaxValue, 0));
		public static Component createVerticalGlue() => new Filler(new Dimension(0, 0), new Dimension(0, 0), new Dimension(0, short.MaxValue));

		[Serializable]
		public class Filler : JComponent
		{
			public Filler(Dimension min, Dimension pref, Dimension max) { minSize = min; prefSize = pref; maxSize = max; }
		}
	}

	[Serializable]
	public class JViewport : JComponent
	{
		public JViewport() { setLayout(null); }
		public virtual Component getView() => children.Count > 0 ? children[0] : null;
		public virtual void setView(Component view) { removeAll(); if (view != null) add(view); }
	}

	[Serializable]
	public class JScrollPane : JComponent, ScrollPaneConstants
	{
		protected internal JViewport viewport;
		protected internal int verticalScrollBarPolicy, horizontalScrollBarPolicy;
		public JScrollPane() : this(null, ScrollPaneConstants.__Fields.VERTICAL_SCROLLBAR_AS_NEEDED, ScrollPaneConstants.__Fields.HORIZONTAL_SCROLLBAR_AS_NEEDED) { }
		public JScrollPane(Component view) : this(view, ScrollPaneConstants.__Fields.VERTICAL_SCROLLBAR_AS_NEEDED, ScrollPaneConstants.__Fields.HORIZONTAL_SCROLLBAR_AS_NEEDED) { }
		public JScrollPane(Component view, int vsbPolicy, int hsbPolicy)
		{
			// The policies are stored unchecked, while Swing's constructor rejects an unknown
			// policy with IllegalArgumentException.
			verticalScrollBarPolicy = vsbPolicy; horizontalScrollBarPolicy = hsbPolicy;
			viewport = new JViewport(); add(viewport);
			if (view != null) setViewportView(view);
			opaque = true;
		}
		protected JScrollPane(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual JViewport getViewport() => viewport;
		public virtual void setViewport(JViewport v) { if (viewport != null) remove(viewport); viewport = v; if (v != null) add(v); }
		public virtual void setViewportView(Component view) { if (viewport == null) setViewport(new JViewport()); viewport.setView(view); }
		/// <summary>
		/// The result is the view's own preferred size with no insets or scroll bars added, which
		/// Swing's ScrollPaneLayout adds, so even an ALWAYS policy asks for no extra room.
		/// </summary>
		internal override Dimension computePreferredSize() => viewport?.getView()?.getPreferredSize() ?? base.computePreferredSize();
	}

	[Serializable]
	public class JSplitPane : JComponent
	{
		public const int VERTICAL_SPLIT = 0, HORIZONTAL_SPLIT = 1;
		public const string LEFT = "left", RIGHT = "right", DIVIDER_LOCATION_PROPERTY = "dividerLocation";
		protected internal int orientation;
		protected internal bool continuousLayout, oneTouchExpandable;
		protected internal Component leftComponent, rightComponent;
		int dividerLocation = -1;
		public JSplitPane(int orientation, Component left, Component right) : this(orientation, false, left, right) { }
		public JSplitPane(int orientation, bool continuousLayout, Component left, Component right)
		{
			if (orientation != HORIZONTAL_SPLIT && orientation != VERTICAL_SPLIT) throw new java.lang.IllegalArgumentException("orientation must be one of: VERTICAL_SPLIT, HORIZONTAL_SPLIT");
			this.orientation = orientation; this.continuousLayout = continuousLayout;
			if (left != null) setLeftComponent(left);
			if (right != null) setRightComponent(right);
		}
		public virtual void setLeftComponent(Component c) { if (leftComponent != null) base.remove(leftComponent); leftComponent = c; if (c != null) base.add(c, LEFT); }
		public virtual void setRightComponent(Component c) { if (rightComponent != null) base.remove(rightComponent); rightComponent = c; if (c != null) base.add(c, RIGHT); }
		public override void remove(Component c) { if (c == leftComponent) leftComponent = null; if (c == rightComponent) rightComponent = null; base.remove(c); }
		public virtual void setDividerLocation(int location) { int old = dividerLocation; dividerLocation = location; firePropertyChange(DIVIDER_LOCATION_PROPERTY, old, location); }
		public virtual int getDividerLocation() => dividerLocation;
		public virtual Component getLeftComponent() => leftComponent;
		public virtual Component getRightComponent() => rightComponent;
		public virtual void setOneTouchExpandable(bool newValue) { bool old = oneTouchExpandable; oneTouchExpandable = newValue; firePropertyChange("oneTouchExpandable", old, newValue); }
	}

	[Serializable]
	public class JToolBar : JComponent, SwingConstants
	{
		internal string name; internal int orientation; internal bool floatable = true;
		public JToolBar() : this(null, SwingConstants.__Fields.HORIZONTAL) { }
		/// <summary>
		/// Any orientation other than 0 gets a page-axis layout, while Swing rejects values other
		/// than HORIZONTAL and VERTICAL with IllegalArgumentException.
		/// </summary>
		public JToolBar(string name, int orientation) { this.name = name; this.orientation = orientation; setLayout(new BoxLayout(this, orientation == 0 ? BoxLayout.LINE_AXIS : BoxLayout.PAGE_AXIS)); }
		protected JToolBar(SerializationInfo info, StreamingContext context) : base(info, context) { }
		/// <summary>
		/// hideActionText is only stored, so the button still takes the action's name as its text,
		/// whereas a Swing button with that flag set gets no text from its action.
		/// </summary>
		public virtual JButton add(Action a) { JButton b = new JButton(a); b.setHideActionText(a.getValue(Action.__Fields.SMALL_ICON) != null); add(b); return b; }
		public virtual void setFloatable(bool b) { floatable = b; }
		public virtual Component getComponentAtIndex(int i) => i >= 0 && i < getComponentCount() ? getComponent(i) : null;
		public virtual void addSeparator() => add(new Separator());

		[Serializable]
		public class Separator : JSeparator
		{
			public Separator() { focusable = false; }
		}
	}

	[Serializable]
	public class JTabbedPane : JComponent, SwingConstants
	{
		public const int WRAP_TAB_LAYOUT = 0;
		sealed class Tab { internal string title, tip; internal Icon icon; internal Component component; }
		readonly List<Tab> tabs = new List<Tab>();
		int selectedIndex = -1;
		protected internal int tabPlacement;
		protected internal ChangeEvent changeEvent;
		public JTabbedPane() : this(SwingConstants.__Fields.TOP, WRAP_TAB_LAYOUT) { }
		public JTabbedPane(int tabPlacement) : this(tabPlacement, WRAP_TAB_LAYOUT) { }
		/// <summary>
		/// tabLayoutPolicy is ignored and tabPlacement is not checked, while Swing validates both
		/// and throws IllegalArgumentException.
		/// </summary>
		public JTabbedPane(int tabPlacement, int tabLayoutPolicy) { this.tabPlacement = tabPlacement; }

		public virtual void insertTab(string title, Icon icon, Component component, string tip, int index)
		{
			int old = indexOfComponent(component);
			// A null component matches an earlier tab that has no component, and that tab is
			// removed, whereas Swing only looks for the tab of a non-null component.
			if (old >= 0) { removeTabAt(old); if (index > old) index--; }
			var t = new Tab { title = title ?? "", icon = icon, component = component, tip = tip };
			tabs.Insert(index, t);
			if (component != null) { base.addImpl(component, null, -1); component.setVisible(false); }
			if (tabs.Count == 1) setSelectedIndex(0);
			else if (selectedIndex >= index) { selectedIndex++; }
			revalidate();
		}
		public virtual void addTab(string title, Icon icon, Component component, string tip) => insertTab(title, icon, component, tip, tabs.Count);
		public virtual void addTab(string title, Icon icon, Component component) => insertTab(title, icon, component, null, tabs.Count);
		public virtual void addTab(string title, Component component) => insertTab(title, null, component, null, tabs.Count);
		public override Component add(Component component) { addTab(component.getName(), component); return component; }
		public override Component add(Component component, int index) { insertTab(component.getName(), null, component, null, index < 0 ? tabs.Count : index); return component; }
		public override void add(Component component, object constraints) { if (constraints is string s) addTab(s, component); else if (constraints is Icon i) addTab(null, i, component); else add(component); }
		public override void add(Component component, object constraints, int index) { insertTab(constraints as string, constraints as Icon, component, null, index < 0 ? tabs.Count : index); }
		public virtual void removeTabAt(int index)
		{
			Tab t = tabs[index];
			int sel = selectedIndex;
			tabs.RemoveAt(index);
			if (t.component != null) { base.remove(t.component); t.component.setVisible(true); }
			if (sel == index) { selectedIndex = -1; setSelectedIndex(tabs.Count == 0 ? -1 : Math.Min(index, tabs.Count - 1)); if (tabs.Count == 0) fireStateChanged(); }
			else if (sel > index) selectedIndex--;
			revalidate();
		}
		public override void remove(Component component) { int i = indexOfComponent(component); if (i >= 0) removeTabAt(i); else base.remove(component); }
		public override void remove(int index) => removeTabAt(index);
		public override void removeAll() { for (int i = tabs.Count - 1; i >= 0; i--) removeTabAt(i); }
		public virtual int getTabCount() => tabs.Count;
		public virtual int getSelectedIndex() => selectedIndex;
		public virtual void setSelectedIndex(int index)
		{
			if (index < -1 || index >= tabs.Count) throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Tab count: " + tabs.Count);
			if (index == selectedIndex) return;
			if (selectedIndex >= 0 && selectedIndex < tabs.Count) tabs[selectedIndex].component?.setVisible(false);
			selectedIndex = index;
			if (index >= 0) tabs[index].component?.setVisible(true);
			fireStateChanged();
		}
		public virtual Component getSelectedComponent() => selectedIndex >= 0 ? tabs[selectedIndex].component : null;
		public virtual void setSelectedComponent(Component c)
		{
			int i = indexOfComponent(c);
			if (i < 0) throw new java.lang.IllegalArgumentException("component not found in tabbed pane");
			setSelectedIndex(i);
		}
		public virtual int indexOfComponent(Component c) => tabs.FindIndex(t => t.component == c);
		public virtual Component getComponentAt(int index) => tabs[index].component;
		public virtual void setTitleAt(int index, string title) { tabs[index].title = title; }
		public virtual void setToolTipTextAt(int index, string tip) { tabs[index].tip = tip; }
		public virtual void addChangeListener(ChangeListener l) => addL(typeof(ChangeListener), l);
		public virtual void removeChangeListener(ChangeListener l) => removeL(typeof(ChangeListener), l);
		protected virtual void fireStateChanged() { changeEvent = changeEvent ?? new ChangeEvent(this); foreach (var l in getL<ChangeListener>()) l.stateChanged(changeEvent); }
	}
}

namespace java.awt
{
	[Serializable]
	public class AWTError : java.lang.Error
	{
		public AWTError(string msg) : base(msg) { }
	}
}
