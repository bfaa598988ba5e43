// Headless stand-ins for javax.swing.SwingUtilities, UIManager, LookAndFeel, ToolTipManager and Timer (Swing): invokeLater runs on the one event thread in order, UIManager answers fixed defaults, Timer fires ActionEvents on the event thread.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using java.awt;
using java.awt.@event;

namespace javax.swing
{
	public class SwingUtilities : java.lang.Object, SwingConstants
	{
		protected SwingUtilities() { }
		public static void invokeLater(java.lang.Runnable doRun) => EventQueue.invokeLater(doRun);
		public static void invokeAndWait(java.lang.Runnable doRun) => EventQueue.invokeAndWait(doRun);
		public static bool isEventDispatchThread() => EventQueue.isDispatchThread();
		public static Component getRoot(Component c)
		{
			Component applet = null;
			for (Component p = c; p != null; p = p.getParent()) { if (p is Window) return p; }
			return applet ?? topmost(c);
		}
		static Component topmost(Component c) { Component p = c; while (p?.getParent() != null) p = p.getParent(); return p; }
		public static Window getWindowAncestor(Component c) { for (Container p = c?.getParent(); p != null; p = p.getParent()) if (p is Window w) return w; return null; }
		public static Window windowForComponent(Component c) => getWindowAncestor(c);
		public static Container getAncestorOfClass(java.lang.Class c, Component comp)
		{
			if (comp == null || c == null) return null;
			for (Container p = comp.getParent(); p != null; p = p.getParent()) if (c.isInstance(p)) return p;
			return null;
		}
		public static bool isDescendingFrom(Component a, Component b) { for (Component p = a; p != null; p = p.getParent()) if (p == b) return true; return false; }
		public static bool isLeftMouseButton(MouseEvent e) => e.getButton() == MouseEvent.BUTTON1 || (e.getModifiers() & InputEvent.BUTTON1_MASK) != 0;
		public static bool isMiddleMouseButton(MouseEvent e) => e.getButton() == MouseEvent.BUTTON2 || (e.getModifiers() & InputEvent.BUTTON2_MASK) != 0;
		public static bool isRightMouseButton(MouseEvent e) => e.getButton() == MouseEvent.BUTTON3 || (e.getModifiers() & InputEvent.BUTTON3_MASK) != 0;
		public static Point convertPoint(Component source, Point p, Component destination)
		{
			Point s = source != null ? source.getLocationOnScreen() : new Point(), d = destination != null ? destination.getLocationOnScreen() : new Point();
			return new Point(p.x + s.x - d.x, p.y + s.y - d.y);
		}
		public static Point convertPoint(Component source, int x, int y, Component destination) => convertPoint(source, new Point(x, y), destination);
		public static Rectangle convertRectangle(Component source, Rectangle r, Component destination) { Point p = convertPoint(source, r.x, r.y, destination); return new Rectangle(p.x, p.y, r.width, r.height); }
		public static void convertPointToScreen(Point p, Component c) { Point s = c.getLocationOnScreen(); p.x += s.x; p.y += s.y; }
		public static void convertPointFromScreen(Point p, Component c) { Point s = c.getLocationOnScreen(); p.x -= s.x; p.y -= s.y; }
		public static MouseEvent convertMouseEvent(Component source, MouseEvent e, Component destination)
		{
			Point p = convertPoint(source, e.getX(), e.getY(), destination);
			return new MouseEvent(destination ?? source, e.getID(), e.getWhen(), e.getModifiers(), p.x, p.y, e.getClickCount(), e.isPopupTrigger(), e.getButton());
		}
		public static void updateComponentTreeUI(Component c)
		{
			if (c is JComponent j) j.updateUI();
			if (c is Container k) foreach (var child in k.getComponents()) updateComponentTreeUI(child);
		}
		public static int computeStringWidth(FontMetrics fm, string str) => fm.stringWidth(str);
	}

	public abstract class LookAndFeel : java.lang.Object
	{
		protected LookAndFeel() { }
		public abstract string getName();
		public abstract string getID();
		public abstract string getDescription();
		public abstract bool isNativeLookAndFeel();
		public abstract bool isSupportedLookAndFeel();
		public override string toString() => "[" + getDescription() + " - " + GetType().FullName + "]";
	}

	// Fixed look-and-feel defaults; values put here are kept.
	[Serializable]
	public class UIManager : java.lang.Object
	{
		static readonly Dictionary<object, object> defaults = new Dictionary<object, object>
		{
			{ "Panel.background", new Color(0xeeeeee) }, { "Label.foreground", Color.black }, { "Label.background", new Color(0xeeeeee) },
			{ "Table.selectionBackground", new Color(0xb8cfe5) }, { "Table.selectionForeground", Color.black }, { "Table.background", Color.white }, { "Table.foreground", Color.black },
			{ "List.selectionBackground", new Color(0xb8cfe5) }, { "List.selectionForeground", Color.black }, { "List.background", Color.white }, { "List.foreground", Color.black },
			{ "Tree.selectionBackground", new Color(0xb8cfe5) }, { "Tree.textBackground", Color.white }, { "TextField.background", Color.white }, { "TextField.inactiveBackground", new Color(0xeeeeee) },
			{ "control", new Color(0xeeeeee) }, { "controlText", Color.black }, { "ToolTip.background", new Color(0xffffe1) },
			{ "Label.font", new Font("Dialog", Font.PLAIN, 12) }, { "Button.font", new Font("Dialog", Font.BOLD, 12) }, { "Table.font", new Font("Dialog", Font.PLAIN, 12) },
			{ "Tree.font", new Font("Dialog", Font.PLAIN, 12) }, { "TextField.font", new Font("Dialog", Font.PLAIN, 12) }, { "TitledBorder.font", new Font("Dialog", Font.PLAIN, 12) },
			{ "Panel.font", new Font("Dialog", Font.PLAIN, 12) }, { "List.font", new Font("Dialog", Font.PLAIN, 12) }, { "Menu.font", new Font("Dialog", Font.PLAIN, 12) },
		};
		static string lookAndFeel = "javax.swing.plaf.metal.MetalLookAndFeel";
		public UIManager() { }
		protected UIManager(SerializationInfo info, StreamingContext context) { }
		public static object get(object key) { lock (defaults) return key != null && defaults.TryGetValue(key, out object v) ? v : null; }
		public static object get(object key, java.util.Locale l) => get(key);
		public static object put(object key, object value) { lock (defaults) { object old = get(key); if (value == null) defaults.Remove(key); else defaults[key] = value; return old; } }
		public static Color getColor(object key) => get(key) as Color;
		public static Color getColor(object key, java.util.Locale l) => getColor(key);
		public static Font getFont(object key) => get(key) as Font;
		public static Font getFont(object key, java.util.Locale l) => getFont(key);
		public static Icon getIcon(object key) => get(key) as Icon;
		public static string getString(object key) => get(key) as string;
		public static int getInt(object key) => get(key) is int i ? i : 0;
		public static bool getBoolean(object key) => get(key) is bool b && b;
		public static Insets getInsets(object key) => get(key) as Insets;
		public static javax.swing.border.Border getBorder(object key) => get(key) as javax.swing.border.Border;
		public static string getSystemLookAndFeelClassName() => "javax.swing.plaf.metal.MetalLookAndFeel";
		public static string getCrossPlatformLookAndFeelClassName() => "javax.swing.plaf.metal.MetalLookAndFeel";
		public static void setLookAndFeel(string className) { lookAndFeel = className; }
		public static void setLookAndFeel(LookAndFeel newLookAndFeel) { lookAndFeel = newLookAndFeel?.GetType().FullName; }
	}

	public class ToolTipManager : java.lang.Object
	{
		static readonly ToolTipManager shared = new ToolTipManager();
		readonly List<JComponent> registered = new List<JComponent>();
		int initialDelay = 750, dismissDelay = 4000, reshowDelay = 500; bool enabled = true;
		protected ToolTipManager() { }
		public static ToolTipManager sharedInstance() => shared;
		public virtual void registerComponent(JComponent component) { lock (registered) if (!registered.Contains(component)) registered.Add(component); }
		public virtual void unregisterComponent(JComponent component) { lock (registered) registered.Remove(component); }
		public virtual void setEnabled(bool flag) { enabled = flag; }
		public virtual bool isEnabled() => enabled;
		public virtual void setInitialDelay(int ms) { initialDelay = ms; }
		public virtual int getInitialDelay() => initialDelay;
		public virtual void setDismissDelay(int ms) { dismissDelay = ms; }
		public virtual int getDismissDelay() => dismissDelay;
		public virtual void setReshowDelay(int ms) { reshowDelay = ms; }
	}

	// Fires ActionEvents to its listeners on the event thread after the initial delay, then every delay unless not repeating.
	[Serializable]
	public class Timer : java.lang.Object
	{
		protected Timer() { }
		readonly List<ActionListener> listeners = new List<ActionListener>();
		int delay, initialDelay; bool repeats = true, coalesce = true; string actionCommand;
		System.Threading.Timer timer; int generation;
		public Timer(int delay, ActionListener listener) { this.delay = initialDelay = delay; if (listener != null) addActionListener(listener); }
		protected Timer(SerializationInfo info, StreamingContext context) { }
		public virtual void addActionListener(ActionListener l) { lock (listeners) listeners.Add(l); }
		public virtual void removeActionListener(ActionListener l) { lock (listeners) listeners.Remove(l); }
		public virtual ActionListener[] getActionListeners() { lock (listeners) return listeners.ToArray(); }
		public virtual void setDelay(int delay) { if (delay < 0) throw new java.lang.IllegalArgumentException("Invalid delay: " + delay); this.delay = delay; }
		public virtual int getDelay() => delay;
		public virtual void setInitialDelay(int d) { if (d < 0) throw new java.lang.IllegalArgumentException("Invalid initial delay: " + d); initialDelay = d; }
		public virtual int getInitialDelay() => initialDelay;
		public virtual void setRepeats(bool flag) { repeats = flag; }
		public virtual bool isRepeats() => repeats;
		public virtual void setCoalesce(bool flag) { coalesce = flag; }
		public virtual void setActionCommand(string command) { actionCommand = command; }
		public virtual string getActionCommand() => actionCommand;
		public virtual bool isRunning() { lock (this) return timer != null; }
		public virtual void start()
		{
			lock (this)
			{
				if (timer != null) return;
				int gen = ++generation;
				timer = new System.Threading.Timer(_ => tick(gen), null, initialDelay, repeats ? Math.Max(delay, 1) : Timeout.Infinite);
			}
		}
		public virtual void stop() { lock (this) { timer?.Dispose(); timer = null; generation++; } }
		public virtual void restart() { stop(); start(); }
		void tick(int gen)
		{
			lock (this) { if (gen != generation) return; if (!repeats) { timer?.Dispose(); timer = null; } }
			EventQueue.invokeLater(() =>
			{
				lock (this) if (gen != generation) return;
				var e = new ActionEvent(this, ActionEvent.ACTION_PERFORMED, actionCommand, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
				foreach (var l in getActionListeners()) l.actionPerformed(e);
			});
		}
	}
}
