// Headless stand-in for javax.swing.JComponent (plus the RootPaneContainer name) (Swing): keeps border, sizes, tool tip, opacity and client properties and fires property changes; paints nothing.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.border;

namespace javax.swing
{
	/// <summary>
	/// Keeps component state in fields and a locked client-property map, fires property changes,
	/// and turns tool tip text into a client property registered with the shared ToolTipManager.
	/// </summary>
	[Serializable]
	public abstract class JComponent : Container
	{
		public const string TOOL_TIP_TEXT_KEY = "ToolTipText";
		internal Border border;
		internal bool opaque, doubleBuffered = true;
		internal float alignmentX = -1, alignmentY = -1;
		readonly Dictionary<object, object> clientProperties = new Dictionary<object, object>();
		protected internal javax.accessibility.AccessibleContext accessibleContext;

		public JComponent() { }
		protected JComponent(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual void putClientProperty(object key, object value)
		{
			object old;
			lock (clientProperties) { clientProperties.TryGetValue(key, out old); if (value == null) clientProperties.Remove(key); else clientProperties[key] = value; }
			if (key is string s) firePropertyChange(s, old, value);
		}
		public object getClientProperty(object key) { lock (clientProperties) return clientProperties.TryGetValue(key, out object v) ? v : null; }

		public virtual Border getBorder() => border;
		public virtual void setBorder(Border b) { Border old = border; border = b; firePropertyChange("border", old, b); revalidate(); }
		public override Insets getInsets() => border != null ? border.getBorderInsets(this) : base.getInsets();
		public virtual void setOpaque(bool b) { bool old = opaque; opaque = b; firePropertyChange("opaque", old, b); }
		public virtual void setAlignmentX(float a) { alignmentX = Math.Max(0f, Math.Min(1f, a)); }
		public virtual void setAlignmentY(float a) { alignmentY = Math.Max(0f, Math.Min(1f, a)); }
		public override void setMinimumSize(Dimension d) { Dimension old = minSize; base.setMinimumSize(d); firePropertyChange("minimumSize", old, d); }
		public override void setMaximumSize(Dimension d) { Dimension old = maxSize; base.setMaximumSize(d); firePropertyChange("maximumSize", old, d); }

		public virtual string getToolTipText() => getClientProperty(TOOL_TIP_TEXT_KEY) as string;
		public virtual string getToolTipText(MouseEvent e) => getToolTipText();
		public virtual void setToolTipText(string text)
		{
			putClientProperty(TOOL_TIP_TEXT_KEY, text);
			if (text != null) ToolTipManager.sharedInstance().registerComponent(this); else ToolTipManager.sharedInstance().unregisterComponent(this);
		}

		public override void setEnabled(bool b) { bool old = enabled; base.setEnabled(b); if (old != b) firePropertyChange("enabled", old, b); }
		public override void setVisible(bool b) { if (b != visible) { base.setVisible(b); parent?.invalidate(); } }
		public override void setFont(Font f) { base.setFont(f); revalidate(); }

		public virtual void firePropertyChange(string property, bool oldValue, bool newValue) { if (oldValue != newValue) firePropertyChange(property, oldValue, (object)newValue); }
		public virtual void firePropertyChange(string property, int oldValue, int newValue) { if (oldValue != newValue) firePropertyChange(property, oldValue, (object)newValue); }

		/// <summary>
		/// Draws nothing, whereas Swing's version has the UI delegate paint the background.
		/// </summary>
		public virtual void paintComponent(Graphics g) { }
		public virtual void repaint(Rectangle r) => repaint(0, r.x, r.y, r.width, r.height);
		/// <summary>
		/// Only invalidates, whereas Swing's revalidate also queues the validate root for a later
		/// validation.
		/// </summary>
		public virtual void revalidate() => invalidate();
		public virtual void updateUI() { }
		public virtual javax.accessibility.AccessibleContext getAccessibleContext() => accessibleContext ?? (accessibleContext = new javax.accessibility.AccessibleContext.Plain());
	}

	public interface RootPaneContainer
	{
	}
}
