// Headless stand-in for java.awt.Container (AWT): keeps children, their constraints and the layout manager; lays nothing out.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt.@event;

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
		public virtual Component add(string name, Component comp) { addImpl(comp, name, -1); return comp; }
		public virtual Component add(Component comp, int index) { addImpl(comp, null, index); return comp; }
		public virtual void add(Component comp, object constraints) => addImpl(comp, constraints, -1);
		public virtual void add(Component comp, object constraints, int index) => addImpl(comp, constraints, index);
		protected virtual void addImpl(Component comp, object constraints, int index)
		{
			if (comp is Window) throw new java.lang.IllegalArgumentException("adding a window to a container");
			for (Container c = this; c != null; c = c.parent) if (c == comp) throw new java.lang.IllegalArgumentException("adding container's parent to itself");
			comp.parent?.remove(comp);
			if (index < 0 || index > children.Count) index = children.Count;
			children.Insert(index, comp);
			this.constraints.Insert(index, constraints);
			comp.parent = this;
			if (layout is LayoutManager2 l2) l2.addLayoutComponent(comp, constraints);
			else if (layout != null) layout.addLayoutComponent(constraints as string, comp);
			invalidate();
			fireContainer(ContainerEvent.COMPONENT_ADDED, comp);
		}
		public virtual Component getComponent(int n) { if (n < 0 || n >= children.Count) throw new java.lang.ArrayIndexOutOfBoundsException("No such child: " + n); return children[n]; }
		public virtual int getComponentCount() => children.Count;
		public virtual Component[] getComponents() => children.ToArray();
		public virtual int getComponentZOrder(Component comp) => children.IndexOf(comp);
		public virtual bool isAncestorOf(Component c) { for (Container p = c?.parent; p != null; p = p.parent) if (p == this) return true; return false; }
		public virtual void remove(int index) => removeChild(index);
		internal void removeChild(int index)
		{
			Component comp = getComponent(index);
			children.RemoveAt(index); constraints.RemoveAt(index);
			comp.parent = null;
			layout?.removeLayoutComponent(comp);
			invalidate();
			fireContainer(ContainerEvent.COMPONENT_REMOVED, comp);
		}
		public virtual void remove(Component comp) { int i = children.IndexOf(comp); if (i >= 0) removeChild(i); }
		public virtual void removeAll() { for (int i = children.Count - 1; i >= 0; i--) removeChild(i); }
		// the constraints the child was added with (headless layouts keep them)
		internal object getConstraints(Component comp) { int i = children.IndexOf(comp); return i >= 0 ? constraints[i] : null; }

		public virtual LayoutManager getLayout() => layout;
		public virtual void setLayout(LayoutManager mgr) { layout = mgr; invalidate(); }
		public override void doLayout() => layout?.layoutContainer(this);
		public override void validate() { if (!valid) { doLayout(); foreach (var c in children.ToArray()) c.validate(); } base.validate(); }
		public override void invalidate() { (layout as LayoutManager2)?.invalidateLayout(this); base.invalidate(); }
		public virtual Insets getInsets() => new Insets(0, 0, 0, 0);
		internal override Dimension computePreferredSize() => layout != null ? layout.preferredLayoutSize(this) : base.computePreferredSize();
		public virtual Component getComponentAt(int x, int y)
		{
			if (!contains(x, y)) return null;
			foreach (var c in children) if (c.visible && c.contains(x - c.x, y - c.y)) return c;
			return this;
		}
		public virtual Component getComponentAt(Point p) => getComponentAt(p.x, p.y);
		public virtual Component findComponentAt(int x, int y)
		{
			Component c = getComponentAt(x, y);
			return c is Container k && c != this ? k.findComponentAt(x - c.x, y - c.y) : c;
		}
		public override void setFont(Font f) { base.setFont(f); invalidate(); }
		public virtual void addContainerListener(ContainerListener l) => addL(typeof(ContainerListener), l);
		public virtual void removeContainerListener(ContainerListener l) => removeL(typeof(ContainerListener), l);
		void fireContainer(int id, Component child)
		{
			var ls = getL<ContainerListener>();
			if (ls.Length == 0) return;
			var e = new ContainerEvent(this, id, child);
			foreach (var l in ls) { if (id == ContainerEvent.COMPONENT_ADDED) l.componentAdded(e); else l.componentRemoved(e); }
		}
	}
}
