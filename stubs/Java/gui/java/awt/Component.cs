// Headless stand-in for java.awt.Component (AWT): keeps state, bounds and listeners and fires events, draws nothing.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt.@event;
using java.beans;

namespace java.awt
{
	[Serializable]
	public abstract class Component : java.lang.Object, java.awt.image.ImageObserver
	{
		public const float LEFT_ALIGNMENT = 0f;
		internal Container parent;
		internal string name;
		internal bool enabled = true, visible = true, focusable = true, valid;
		internal Color background, foreground;
		internal Font font;
		internal java.util.Locale locale;
		internal int x, y, width, height;
		internal Dimension prefSize, minSize, maxSize;
		internal ComponentOrientation orientation = ComponentOrientation.LEFT_TO_RIGHT;
		// listeners registered under their listener type, in order of registration
		internal readonly List<KeyValuePair<Type, object>> listeners = new List<KeyValuePair<Type, object>>();

		protected Component() { }
		protected Component(SerializationInfo info, StreamingContext context) { }

		internal void addL(Type t, object l) { if (l != null) lock (listeners) listeners.Add(new KeyValuePair<Type, object>(t, l)); }
		internal void removeL(Type t, object l)
		{
			lock (listeners) { int i = listeners.FindLastIndex(p => p.Key == t && p.Value == l); if (i >= 0) listeners.RemoveAt(i); }
		}
		internal T[] getL<T>() { lock (listeners) { var r = new List<T>(); foreach (var p in listeners) if (p.Key == typeof(T)) r.Add((T)p.Value); return r.ToArray(); } }

		public virtual string getName() => name;
		public virtual void setName(string name) { string old = this.name; this.name = name; firePropertyChange("name", old, name); }
		public virtual Container getParent() => parent;
		public virtual bool isEnabled() => enabled;
		public virtual void setEnabled(bool b) { enabled = b; }
		public virtual bool isVisible() => visible;
		public virtual void setVisible(bool b) { visible = b; }
		public virtual bool isShowing() => visible && parent != null && parent.isShowing();

		// what a look and feel would install when nothing was set
		internal static readonly Font defaultFont = new Font("Dialog", Font.PLAIN, 12);
		internal static readonly Color defaultBackground = new Color(0xeeeeee);
		/// <summary>
		/// With no colour set here or up the parent chain this returns light grey, where AWT
		/// returns null; getForeground and getFont fall back to black and 12-point Dialog the same
		/// way.
		/// </summary>
		public virtual Color getBackground() => background ?? parent?.getBackground() ?? defaultBackground;
		public virtual void setBackground(Color c) { Color old = background; background = c; firePropertyChange("background", old, c); }
		public virtual Color getForeground() => foreground ?? parent?.getForeground() ?? Color.black;
		public virtual void setForeground(Color c) { Color old = foreground; foreground = c; firePropertyChange("foreground", old, c); }
		public virtual Font getFont() => font ?? parent?.getFont() ?? defaultFont;
		public virtual void setFont(Font f) { Font old = font; font = f; firePropertyChange("font", old, f); }
		public virtual java.util.Locale getLocale() => locale ?? (parent != null ? parent.getLocale() : java.util.Locale.getDefault());
		public virtual void setLocale(java.util.Locale l) { java.util.Locale old = locale; locale = l; firePropertyChange("locale", old, l); }
		public virtual ComponentOrientation getComponentOrientation() => orientation;
		public virtual void setComponentOrientation(ComponentOrientation o) { orientation = o; }

		public virtual int getWidth() => width;
		public virtual int getHeight() => height;
		public virtual void setBounds(int x, int y, int width, int height)
		{
			bool resized = this.width != width || this.height != height;
			this.x = x; this.y = y; this.width = width; this.height = height;
			if (resized) invalidate();
		}
		public virtual void setLocation(int x, int y) => setBounds(x, y, width, height);
		/// <summary>
		/// This sums the parent chain's offsets even when the component is not showing, where AWT
		/// throws IllegalComponentStateException.
		/// </summary>
		public virtual Point getLocationOnScreen() { Point p = new Point(x, y); for (Container c = parent; c != null; c = c.parent) { p.x += c.x; p.y += c.y; } return p; }
		public virtual void setSize(int width, int height) => setBounds(x, y, width, height);
		public virtual void setSize(Dimension d) => setSize(d.width, d.height);
		public virtual Dimension getPreferredSize() => prefSize != null ? new Dimension(prefSize) : computePreferredSize();
		internal virtual Dimension computePreferredSize() => new Dimension(Math.Max(width, minSize?.width ?? 0), Math.Max(height, minSize?.height ?? 0));
		public virtual void setPreferredSize(Dimension d) { Dimension old = prefSize; prefSize = d; firePropertyChange("preferredSize", old, d); }
		/// <summary>
		/// AWT fires a minimumSize property change here and a maximumSize one below; this stub
		/// fires neither.
		/// </summary>
		public virtual void setMinimumSize(Dimension d) { minSize = d; }
		public virtual Dimension getMinimumSize() => minSize != null ? new Dimension(minSize) : getPreferredSize();
		public virtual void setMaximumSize(Dimension d) { maxSize = d; }

		public virtual FontMetrics getFontMetrics(Font f) => new HeadlessFontMetrics(f);
		/// <summary>
		/// Each call gives a new context that draws nothing, where AWT returns null for a component
		/// that is not displayable.
		/// </summary>
		public virtual Graphics getGraphics() => new HeadlessGraphics(getFont());
		public virtual Toolkit getToolkit() => Toolkit.getDefaultToolkit();
		public virtual void repaint() { }
		public virtual void repaint(long tm, int x, int y, int width, int height) { }
		public virtual void invalidate() { valid = false; parent?.invalidate(); }
		public virtual void validate() { valid = true; }
		public virtual void doLayout() { }

		// as in AWT, only a showing, focusable, enabled component can take the focus
		public virtual void requestFocus() => requestFocusInWindow();
		public virtual bool requestFocusInWindow() => focusable && enabled && isShowing() && KeyboardFocus.move(this);
		protected virtual bool requestFocusInWindow(bool temporary) => requestFocusInWindow();

		public virtual void addFocusListener(FocusListener l) => addL(typeof(FocusListener), l);
		public virtual void removeFocusListener(FocusListener l) => removeL(typeof(FocusListener), l);
		public virtual void addKeyListener(KeyListener l) => addL(typeof(KeyListener), l);
		public virtual void removeKeyListener(KeyListener l) => removeL(typeof(KeyListener), l);
		public virtual void addMouseListener(MouseListener l) => addL(typeof(MouseListener), l);
		public virtual void removeMouseListener(MouseListener l) => removeL(typeof(MouseListener), l);
		public virtual void addMouseMotionListener(MouseMotionListener l) => addL(typeof(MouseMotionListener), l);
		public virtual void removeMouseMotionListener(MouseMotionListener l) => removeL(typeof(MouseMotionListener), l);
		public virtual void addPropertyChangeListener(PropertyChangeListener l) => addL(typeof(PropertyChangeListener), l);
		public virtual void addPropertyChangeListener(string property, PropertyChangeListener l) { if (l != null) lock (listeners) listeners.Add(new KeyValuePair<Type, object>(typeof(PropertyChangeListener), new NamedPropertyListener(property, l))); }

		protected virtual void firePropertyChange(string property, object oldValue, object newValue)
		{
			if (oldValue != null && newValue != null && oldValue.Equals(newValue)) return;
			var ls = getL<PropertyChangeListener>();
			if (ls.Length == 0) return;
			var e = new PropertyChangeEvent(this, property, oldValue, newValue);
			foreach (var l in ls) if (!(l is NamedPropertyListener n) || n.name == property) (l is NamedPropertyListener m ? m.listener : l).propertyChange(e);
		}

		// Delivers an event to this component's listeners as if the user had caused it (headless input).
		public virtual void dispatchEvent(AWTEvent e) => processEvent(e);
		protected virtual void processEvent(AWTEvent e)
		{
			if (e is FocusEvent fe) processFocusEvent(fe);
			else if (e is MouseEvent me) { if (me.getID() == MouseEvent.MOUSE_MOVED || me.getID() == MouseEvent.MOUSE_DRAGGED) processMouseMotionEvent(me); else processMouseEvent(me); }
			else if (e is KeyEvent ke) processKeyEvent(ke);
		}
		protected virtual void processFocusEvent(FocusEvent e)
		{
			foreach (var l in getL<FocusListener>()) { if (e.getID() == FocusEvent.FOCUS_GAINED) l.focusGained(e); else l.focusLost(e); }
		}
		protected virtual void processMouseEvent(MouseEvent e)
		{
			foreach (var l in getL<MouseListener>())
				switch (e.getID())
				{
					case MouseEvent.MOUSE_CLICKED: l.mouseClicked(e); break;
					case MouseEvent.MOUSE_PRESSED: l.mousePressed(e); break;
					case MouseEvent.MOUSE_RELEASED: l.mouseReleased(e); break;
					case MouseEvent.MOUSE_ENTERED: l.mouseEntered(e); break;
					case MouseEvent.MOUSE_EXITED: l.mouseExited(e); break;
				}
		}
		protected virtual void processMouseMotionEvent(MouseEvent e)
		{
			foreach (var l in getL<MouseMotionListener>()) { if (e.getID() == MouseEvent.MOUSE_DRAGGED) l.mouseDragged(e); else l.mouseMoved(e); }
		}
		protected virtual void processKeyEvent(KeyEvent e)
		{
			foreach (var l in getL<KeyListener>())
				switch (e.getID())
				{
					case KeyEvent.KEY_TYPED: l.keyTyped(e); break;
					case KeyEvent.KEY_PRESSED: l.keyPressed(e); break;
					// Any ID other than typed or pressed reaches keyReleased here, where AWT calls
					// keyReleased only for KEY_RELEASED.
					default: l.keyReleased(e); break;
				}
		}

		/// <summary>
		/// AWT appends invalid, hidden and disabled flags to this form; they are left out here.
		/// </summary>
		public override string toString() => getClass().getName() + "[" + name + "," + x + "," + y + "," + width + "x" + height + "]";

		sealed class NamedPropertyListener : PropertyChangeListener
		{
			internal readonly string name; internal readonly PropertyChangeListener listener;
			internal NamedPropertyListener(string name, PropertyChangeListener l) { this.name = name; listener = l; }
			public void propertyChange(PropertyChangeEvent e) => listener.propertyChange(e);
		}
	}

	// Which component has the keyboard focus (no real keyboard: moved by requestFocus calls), firing focus events.
	internal static class KeyboardFocus
	{
		internal static Component owner;
		internal static bool move(Component c)
		{
			// Focus events are dispatched at once on the calling thread, where AWT posts them to
			// the event queue.
			Component old = owner;
			if (old == c) return true;
			owner = c;
			old?.dispatchEvent(new FocusEvent(old, FocusEvent.FOCUS_LOST, false, c));
			c.dispatchEvent(new FocusEvent(c, FocusEvent.FOCUS_GAINED, false, old));
			return true;
		}
	}
}
