// Headless stand-ins for java.awt.LayoutManager(2), BorderLayout, FlowLayout, GridLayout, GridBagLayout and GridBagConstraints (AWT), over a shared HeadlessLayout base: they keep their settings and constraints; nothing is placed on a screen.
using System;
using System.Collections.Generic;

namespace java.awt
{
	public interface LayoutManager
	{
		void addLayoutComponent(string name, Component comp);
		void removeLayoutComponent(Component comp);
		Dimension preferredLayoutSize(Container parent);
		void layoutContainer(Container parent);
	}

	public interface LayoutManager2 : LayoutManager
	{
		void addLayoutComponent(Component comp, object constraints);
		void invalidateLayout(Container target);
	}

	// Common part of the headless layouts: a preferred size that stacks the visible children, no placing.
	[Serializable]
	public abstract class HeadlessLayout : java.lang.Object, LayoutManager2
	{
		protected internal int hgap, vgap;
		protected HeadlessLayout() { }
		public virtual void addLayoutComponent(string name, Component comp) { }
		/// <summary>
		/// A constraint that is not a string becomes null, which BorderLayout files under CENTER;
		/// AWT's BorderLayout throws IllegalArgumentException for it.
		/// </summary>
		public virtual void addLayoutComponent(Component comp, object constraints) => addLayoutComponent(constraints as string, comp);
		public virtual void removeLayoutComponent(Component comp) { }
		/// <summary>
		/// Every layout here, FlowLayout and CardLayout included, reports this vertical stack of
		/// the visible children; AWT's FlowLayout instead sums their widths in a row.
		/// </summary>
		public virtual Dimension preferredLayoutSize(Container parent)
		{
			int w = 0, h = 0;
			foreach (var c in parent.children) if (c.visible) { Dimension d = c.getPreferredSize(); w = Math.Max(w, d.width); h += d.height + vgap; }
			Insets i = parent.getInsets();
			return new Dimension(w + i.left + i.right, h + i.top + i.bottom);
		}
		public virtual void invalidateLayout(Container target) { }
		/// <summary>
		/// Does nothing, so children keep whatever bounds they had; AWT layouts set each child's
		/// bounds here.
		/// </summary>
		public virtual void layoutContainer(Container parent) { }
		public override string toString() => getClass().getName() + "[hgap=" + hgap + ",vgap=" + vgap + "]";
	}

	[Serializable]
	public class BorderLayout : HeadlessLayout
	{
		public const string NORTH = "North", CENTER = "Center", SOUTH = "South";
		readonly Dictionary<string, Component> regions = new Dictionary<string, Component>();
		public BorderLayout() { }
		/// <summary>
		/// Any name is kept as a key; AWT's BorderLayout throws IllegalArgumentException for an
		/// unknown region name.
		/// </summary>
		public override void addLayoutComponent(string name, Component comp) { lock (regions) regions[name ?? CENTER] = comp; }
		public override void removeLayoutComponent(Component comp) { lock (regions) foreach (var k in new List<string>(regions.Keys)) if (regions[k] == comp) regions.Remove(k); }
	}

	[Serializable]
	public class FlowLayout : HeadlessLayout
	{
		public const int CENTER = 1;
		int align;
		public FlowLayout() : this(CENTER, 5, 5) { }
		public FlowLayout(int align, int hgap, int vgap) { this.align = align; this.hgap = hgap; this.vgap = vgap; }
	}

	[Serializable]
	public class GridLayout : HeadlessLayout
	{
		int rows, cols;
		public GridLayout(int rows, int cols) : this(rows, cols, 0, 0) { }
		public GridLayout(int rows, int cols, int hgap, int vgap)
		{
			if (rows == 0 && cols == 0) throw new java.lang.IllegalArgumentException("rows and cols cannot both be zero");
			this.rows = rows; this.cols = cols; this.hgap = hgap; this.vgap = vgap;
		}
	}

	// Shows one of its components at a time, each added under a name; the first added is shown first.
	[Serializable]
	public class CardLayout : HeadlessLayout
	{
		readonly List<KeyValuePair<string, Component>> cards = new List<KeyValuePair<string, Component>>();
		public CardLayout() { }
		public override void addLayoutComponent(string name, Component comp)
		{
			lock (cards)
			{
				cards.RemoveAll(c => c.Key == name);
				if (cards.Count > 0) comp.setVisible(false);
				cards.Add(new KeyValuePair<string, Component>(name, comp));
			}
		}
		public override void removeLayoutComponent(Component comp) { lock (cards) cards.RemoveAll(c => c.Value == comp); }
		public virtual void show(Container parent, string name)
		{
			Component card = null;
			lock (cards) foreach (var c in cards) if (c.Key == name && c.Value.parent == parent) card = c.Value;
			if (card == null) return;
			foreach (var c in parent.getComponents()) c.setVisible(c == card);
			parent.validate();
		}
	}

	[Serializable]
	public class GridBagLayout : HeadlessLayout
	{
		protected internal Dictionary<Component, GridBagConstraints> comptable = new Dictionary<Component, GridBagConstraints>();
		public GridBagLayout() { }
		public virtual void setConstraints(Component comp, GridBagConstraints constraints) { lock (comptable) comptable[comp] = (GridBagConstraints)constraints.clone(); }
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
		public const int RELATIVE = -1, REMAINDER = 0, NONE = 0, BOTH = 1, HORIZONTAL = 2, VERTICAL = 3, CENTER = 10, EAST = 13, WEST = 17, NORTHWEST = 18;
		public int gridx = RELATIVE, gridy = RELATIVE, gridwidth = 1, gridheight = 1, anchor = CENTER, fill = NONE, ipadx, ipady;
		public double weightx, weighty;
		public Insets insets = new Insets(0, 0, 0, 0);
		public GridBagConstraints() { }
		public override object clone() { var c = (GridBagConstraints)MemberwiseClone(); c.insets = insets == null ? null : (Insets)insets.clone(); return c; }
	}
}
