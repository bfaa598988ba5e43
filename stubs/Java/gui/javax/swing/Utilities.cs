// Headless stand-ins for javax.swing.SwingUtilities, UIManager and ToolTipManager (Swing): invokeLater runs on the one event thread in order, UIManager answers fixed defaults.
using System;
using System.Collections.Generic;
using java.awt;

namespace javax.swing
{
	public class SwingUtilities : java.lang.Object, SwingConstants
	{
		public static void invokeLater(java.lang.Runnable doRun) => EventQueue.invokeLater(doRun);
		public static Component getRoot(Component c)
		{
			for (Component p = c; p != null; p = p.getParent()) { if (p is Window) return p; }
			// With no Window above, this stub returns the topmost ancestor (c itself when it has
			// no parent), where Swing returns null or the outermost Applet.
			return topmost(c);
		}
		static Component topmost(Component c) { Component p = c; while (p?.getParent() != null) p = p.getParent(); return p; }
	}

	// Fixed look-and-feel defaults.
	[Serializable]
	public class UIManager : java.lang.Object
	{
		static readonly Dictionary<object, object> defaults = new Dictionary<object, object>
		{
			{ "TitledBorder.font", new Font("Dialog", Font.PLAIN, 12) },
		};
		public static object get(object key) { return key != null && defaults.TryGetValue(key, out object v) ? v : null; }
		public static Color getColor(object key) => get(key) as Color;
		public static Font getFont(object key) => get(key) as Font;
	}

	public class ToolTipManager : java.lang.Object
	{
		static readonly ToolTipManager shared = new ToolTipManager();
		readonly List<JComponent> registered = new List<JComponent>();
		protected ToolTipManager() { }
		public static ToolTipManager sharedInstance() => shared;
		public virtual void registerComponent(JComponent component) { lock (registered) if (!registered.Contains(component)) registered.Add(component); }
		public virtual void unregisterComponent(JComponent component) { lock (registered) registered.Remove(component); }
	}
}
