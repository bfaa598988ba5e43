// Headless stand-in for java.awt.Container (AWT): keeps children, their constraints and the layout manager; lays nothing out.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace java.awt
{
	[Serializable]
	public class Container : Component
	{
		internal readonly List<Component> children = new List<Component>();
		internal readonly List<object> constraints = new List<object>();
		internal LayoutManager layout;

		public Container() { }
		protected Container(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual Component add(Component comp) { addImpl(comp, null, -1); return comp; }
		public virtual Component add(Component comp, int index) { addImpl(comp, null, index); return comp; }
		public virtual void add(Component comp, object constraints) => addImpl(comp, constraints, -1);
		public virtual void add(Component comp, object constraints, int index) => addImpl(comp, constraints, index);
		protected virtual void addImpl(Component comp, object constraints, int index)
		{
			if (comp is Window) throw new java.lang.IllegalArgumentException("adding a window to a container");
			for (Container c = this; c != null; c = c.parent) if (c == comp) throw new java.lang.IllegalArgumentException("adding container's parent to itself");
			comp.parent?.remove(comp);
			// An index past the end or below zero is moved to the end here, where AWT throws
			// IllegalArgumentException for an index above the count or a negative one other than
			// -1.
			if (index < 0 || index > children.Count) index = children.Count;
			children.Insert(index, comp);
			this.constraints.Insert(index, constraints);
			comp.parent = this;
			if (layout is LayoutManager2 l2) l2.addLayoutComponent(comp, constraints);
			else if (layout != null) layout.addLayoutComponent(constraints as string, comp);
			invalidate();
		}
		public virtual Component getComponent(int n) { if (n < 0 || n >= children.Count) throw new java.lang.ArrayIndexOutOfBoundsException("No such child: " + n); return children[n]; }
		public virtual int getComponentCount() => children.Count;
		public virtual Component[] getComponents() => children.ToArray();
		public virtual void remove(int index) => removeChild(index);
		internal void removeChild(int index)
		{
			Component comp = getComponent(index);
			children.RemoveAt(index); constraints.RemoveAt(index);
			comp.parent = null;
			layout?.removeLayoutComponent(comp);
			invalidate();
		}
		public virtual void remove(Component comp) { int i = children.IndexOf(comp); if (i >= 0) removeChild(i); }
		public virtual void removeAll() { for (int i = children.Count - 1; i >= 0; i--) removeChild(i); }

		public virtual LayoutManager getLayout() => layout;
		public virtual void setLayout(LayoutManager mgr) { layout = mgr; invalidate(); }
		public override void doLayout() => layout?.layoutContainer(this);
		public override void validate() { if (!valid) { doLayout(); foreach (var c in children.ToArray()) c.validate(); } base.validate(); }
		public override void invalidate() { (layout as LayoutManager2)?.invalidateLayout(this); base.invalidate(); }
		public virtual Insets getInsets() => new Insets(0, 0, 0, 0);
		internal override Dimension computePreferredSize() => layout != null ? layout.preferredLayoutSize(this) : base.computePreferredSize();
		public override void setFont(Font f) { base.setFont(f); invalidate(); }
	}
}
