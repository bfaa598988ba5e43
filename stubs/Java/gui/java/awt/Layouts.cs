// Headless stand-ins for java.awt.LayoutManager(2), BorderLayout, CardLayout, FlowLayout, GridLayout, GridBagLayout and GridBagConstraints (AWT), over a shared HeadlessLayout base: they keep their settings and constraints; nothing is placed on a screen.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace java.awt
{
	public interface LayoutManager
	{
		void addLayoutComponent(string name, Component comp);
		void removeLayoutComponent(Component comp);
		Dimension preferredLayoutSize(Container parent);
		Dimension minimumLayoutSize(Container parent);
		void layoutContainer(Container parent);
	}

	public interface LayoutManager2 : LayoutManager
	{
		void addLayoutComponent(Component comp, object constraints);
		Dimension maximumLayoutSize(Container target);
		float getLayoutAlignmentX(Container target);
		float getLayoutAlignmentY(Container target);
		void invalidateLayout(Container target);
	}

	// Common part of the headless layouts: a preferred size that stacks the visible children, no placing.
	[Serializable]
	public abstract class HeadlessLayout : java.lang.Object, LayoutManager2
	{
		protected internal int hgap, vgap;
		protected HeadlessLayout() { }
		protected HeadlessLayout(SerializationInfo info, StreamingContext context) { }
		public virtual int getHgap() => hgap;
		public virtual void setHgap(int hgap) { this.hgap = hgap; }
		public virtual int getVgap() => vgap;
		public virtual void setVgap(int vgap) { this.vgap = vgap; }
		public virtual void addLayoutComponent(string name, Component comp) { }
		public virtual void addLayoutComponent(Component comp, object constraints) => addLayoutComponent(constraints as string, comp);
		public virtual void removeLayoutComponent(Component comp) { }
		public virtual Dimension preferredLayoutSize(Container parent)
		{
			int w = 0, h = 0;
			foreach (var c in parent.children) if (c.visible) { Dimension d = c.getPreferredSize(); w = Math.Max(w, d.width); h += d.height + vgap; }
			Insets i = parent.getInsets();
			return new Dimension(w + i.left + i.right, h + i.top + i.bottom);
		}
		public virtual Dimension minimumLayoutSize(Container parent) => new Dimension(0, 0);
		public virtual Dimension maximumLayoutSize(Container target) => new Dimension(int.MaxValue, int.MaxValue);
		public virtual float getLayoutAlignmentX(Container target) => 0.5f;
		public virtual float getLayoutAlignmentY(Container target) => 0.5f;
		public virtual void invalidateLayout(Container target) { }
		public virtual void layoutContainer(Container parent) { }
		public override string toString() => getClass().getName() + "[hgap=" + hgap + ",vgap=" + vgap + "]";
	}

	[Serializable]
	public class BorderLayout : HeadlessLayout
	{
		public const string NORTH = "North", SOUTH = "South", EAST = "East", WEST = "West", CENTER = "Center",
			PAGE_START = "First", PAGE_END = "Last", LINE_START = "Before", LINE_END = "After", BEFORE_FIRST_LINE = "First", AFTER_LAST_LINE = "Last", BEFORE_LINE_BEGINS = "Before", AFTER_LINE_ENDS = "After";
		readonly Dictionary<string, Component> regions = new Dictionary<string, Component>();
		public BorderLayout() { }
		public BorderLayout(int hgap, int vgap) { this.hgap = hgap; this.vgap = vgap; }
		protected BorderLayout(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public override void addLayoutComponent(string name, Component comp) { lock (regions) regions[name ?? CENTER] = comp; }
		public override void removeLayoutComponent(Component comp) { lock (regions) foreach (var k in new List<string>(regions.Keys)) if (regions[k] == comp) regions.Remove(k); }
		public virtual Component getLayoutComponent(object constraints) { lock (regions) return regions.TryGetValue(constraints as string ?? CENTER, out var c) ? c : null; }
		public virtual object getConstraints(Component comp) { lock (regions) foreach (var e in regions) if (e.Value == comp) return e.Key; return null; }
	}

	[Serializable]
	public class CardLayout : HeadlessLayout
	{
		readonly List<KeyValuePair<string, Component>> cards = new List<KeyValuePair<string, Component>>();
		public CardLayout() { }
		public CardLayout(int hgap, int vgap) { this.hgap = hgap; this.vgap = vgap; }
		protected CardLayout(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public override void addLayoutComponent(string name, Component comp)
		{
			lock (cards) { cards.RemoveAll(p => p.Key == name); cards.Add(new KeyValuePair<string, Component>(name, comp)); }
			comp.visible = cards.Count == 1 || (comp.parent != null && comp.parent.children.Count == 0);
		}
		public override void addLayoutComponent(Component comp, object constraints)
		{
			if (constraints != null && !(constraints is string)) throw new java.lang.IllegalArgumentException("cannot add to layout: constraint must be a string");
			addLayoutComponent((string)constraints, comp);
		}
		public override void removeLayoutComponent(Component comp) { lock (cards) cards.RemoveAll(p => p.Value == comp); }
		void showAt(Container parent, Func<int, int, int> pick)
		{
			int n = parent.children.Count, cur = parent.children.FindIndex(c => c.visible);
			if (n == 0) return;
			int next = pick(cur, n);
			for (int i = 0; i < n; i++) parent.children[i].setVisible(i == next);
		}
		public virtual void first(Container parent) => showAt(parent, (c, n) => 0);
		public virtual void last(Container parent) => showAt(parent, (c, n) => n - 1);
		public virtual void next(Container parent) => showAt(parent, (c, n) => (c + 1) % n);
		public virtual void previous(Container parent) => showAt(parent, (c, n) => (c - 1 + n) % n);
		public virtual void show(Container parent, string name)
		{
			Component target = null;
			lock (cards) foreach (var p in cards) if (p.Key == name) target = p.Value;
			if (target == null || target.parent != parent) return;
			foreach (var c in parent.children.ToArray()) if (c != target) c.setVisible(false);
			target.setVisible(true);
			parent.invalidate();
		}
	}

	[Serializable]
	public class FlowLayout : HeadlessLayout
	{
		public const int LEFT = 0, CENTER = 1, RIGHT = 2, LEADING = 3, TRAILING = 4;
		int align;
		public FlowLayout() : this(CENTER, 5, 5) { }
		public FlowLayout(int align) : this(align, 5, 5) { }
		public FlowLayout(int align, int hgap, int vgap) { this.align = align; this.hgap = hgap; this.vgap = vgap; }
		protected FlowLayout(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual int getAlignment() => align;
		public virtual void setAlignment(int align) { this.align = align; }
	}

	[Serializable]
	public class GridLayout : HeadlessLayout
	{
		int rows, cols;
		public GridLayout() : this(1, 0, 0, 0) { }
		public GridLayout(int rows, int cols) : this(rows, cols, 0, 0) { }
		public GridLayout(int rows, int cols, int hgap, int vgap)
		{
			if (rows == 0 && cols == 0) throw new java.lang.IllegalArgumentException("rows and cols cannot both be zero");
			this.rows = rows; this.cols = cols; this.hgap = hgap; this.vgap = vgap;
		}
		protected GridLayout(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual int getRows() => rows;
		public virtual void setRows(int rows) { this.rows = rows; }
		public virtual int getColumns() => cols;
		public virtual void setColumns(int cols) { this.cols = cols; }
	}

	[Serializable]
	public class GridBagLayout : HeadlessLayout
	{
		protected internal Dictionary<Component, GridBagConstraints> comptable = new Dictionary<Component, GridBagConstraints>();
		protected internal GridBagConstraints defaultConstraints = new GridBagConstraints();
		public GridBagLayout() { }
		protected GridBagLayout(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual void setConstraints(Component comp, GridBagConstraints constraints) { lock (comptable) comptable[comp] = (GridBagConstraints)constraints.clone(); }
		public virtual GridBagConstraints getConstraints(Component comp) { lock (comptable) return (GridBagConstraints)(comptable.TryGetValue(comp, out var c) ? c : defaultConstraints).clone(); }
		public override void addLayoutComponent(Component comp, object constraints)
		{
			if (constraints is GridBagConstraints g) setConstraints(comp, g);
			else if (constraints != null) throw new java.lang.IllegalArgumentException("cannot add to layout: constraints must be a GridBagConstraint");
		}
		public override void removeLayoutComponent(Component comp) { lock (comptable) comptable.Remove(comp); }
	}

	[Serializable]
	public class GridBagConstraints : java.lang.Object
	{
		public const int RELATIVE = -1, REMAINDER = 0, NONE = 0, BOTH = 1, HORIZONTAL = 2, VERTICAL = 3, CENTER = 10, NORTH = 11, NORTHEAST = 12, EAST = 13,
			SOUTHEAST = 14, SOUTH = 15, SOUTHWEST = 16, WEST = 17, NORTHWEST = 18, PAGE_START = 19, PAGE_END = 20, LINE_START = 21, LINE_END = 22,
			FIRST_LINE_START = 23, FIRST_LINE_END = 24, LAST_LINE_START = 25, LAST_LINE_END = 26, BASELINE = 0x100, BASELINE_LEADING = 0x200, BASELINE_TRAILING = 0x300;
		public int gridx = RELATIVE, gridy = RELATIVE, gridwidth = 1, gridheight = 1, anchor = CENTER, fill = NONE, ipadx, ipady;
		public double weightx, weighty;
		public Insets insets = new Insets(0, 0, 0, 0);
		public GridBagConstraints() { }
		public GridBagConstraints(int gridx, int gridy, int gridwidth, int gridheight, double weightx, double weighty, int anchor, int fill, Insets insets, int ipadx, int ipady)
		{
			this.gridx = gridx; this.gridy = gridy; this.gridwidth = gridwidth; this.gridheight = gridheight; this.weightx = weightx; this.weighty = weighty;
			this.anchor = anchor; this.fill = fill; this.insets = insets; this.ipadx = ipadx; this.ipady = ipady;
		}
		protected GridBagConstraints(SerializationInfo info, StreamingContext context) { }
		public override object clone() { var c = (GridBagConstraints)MemberwiseClone(); c.insets = insets == null ? null : (Insets)insets.clone(); return c; }
	}
}
