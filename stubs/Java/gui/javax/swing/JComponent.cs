// Headless stand-in for javax.swing.JComponent (plus the RootPaneContainer, TransferHandler and InputVerifier names) (Swing): keeps border, sizes, tool tip, opacity and client properties and fires property changes; paints nothing.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.border;

namespace javax.swing
{
	[Serializable]
	public abstract class JComponent : Container
	{
		public const int WHEN_FOCUSED = 0, WHEN_ANCESTOR_OF_FOCUSED_COMPONENT = 1, WHEN_IN_FOCUSED_WINDOW = 2, UNDEFINED_CONDITION = -1;
		public const string TOOL_TIP_TEXT_KEY = "ToolTipText";
		internal Border border;
		internal bool opaque, doubleBuffered = true, autoscrolls, inheritsPopupMenu;
		internal float alignmentX = -1, alignmentY = -1;
		internal JPopupMenu componentPopupMenu;
		readonly Dictionary<object, object> clientProperties = new Dictionary<object, object>();
		protected internal javax.swing.@event.EventListenerList listenerList = new javax.swing.@event.EventListenerList();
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
		public virtual Insets getInsets(Insets insets) { Insets i = getInsets(); insets.set(i.top, i.left, i.bottom, i.right); return insets; }
		public override bool isOpaque() => opaque;
		public virtual void setOpaque(bool b) { bool old = opaque; opaque = b; firePropertyChange("opaque", old, b); }
		public virtual bool isDoubleBuffered() => doubleBuffered;
		public virtual void setDoubleBuffered(bool b) { doubleBuffered = b; }
		public virtual void setAutoscrolls(bool b) { autoscrolls = b; }
		public virtual bool getAutoscrolls() => autoscrolls;
		public override float getAlignmentX() => alignmentX >= 0 ? alignmentX : base.getAlignmentX();
		public virtual void setAlignmentX(float a) { alignmentX = Math.Max(0f, Math.Min(1f, a)); }
		public override float getAlignmentY() => alignmentY >= 0 ? alignmentY : base.getAlignmentY();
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
		public virtual Point getToolTipLocation(MouseEvent e) => null;
		public virtual JPopupMenu getComponentPopupMenu() => componentPopupMenu ?? (inheritsPopupMenu && parent is JComponent j ? j.getComponentPopupMenu() : null);
		public virtual void setComponentPopupMenu(JPopupMenu popup) { componentPopupMenu = popup; }
		public virtual void setInheritsPopupMenu(bool b) { inheritsPopupMenu = b; }

		public override void setEnabled(bool b) { bool old = enabled; base.setEnabled(b); if (old != b) firePropertyChange("enabled", old, b); }
		public override void setVisible(bool b) { if (b != visible) { base.setVisible(b); parent?.invalidate(); } }
		public override void setForeground(Color c) => base.setForeground(c);
		public override void setBackground(Color c) => base.setBackground(c);
		public override void setFont(Font f) { base.setFont(f); revalidate(); }

		public virtual void firePropertyChange(string property, bool oldValue, bool newValue) { if (oldValue != newValue) firePropertyChange(property, (object)oldValue, (object)newValue); }
		public virtual void firePropertyChange(string property, int oldValue, int newValue) { if (oldValue != newValue) firePropertyChange(property, (object)oldValue, (object)newValue); }
		public virtual void firePropertyChange(string property, char oldValue, char newValue) { if (oldValue != newValue) firePropertyChange(property, (object)oldValue, (object)newValue); }

		public virtual void paintComponent(Graphics g) { }
		protected virtual void paintBorder(Graphics g) => border?.paintBorder(this, g, 0, 0, width, height);
		protected virtual void paintChildren(Graphics g) { foreach (var c in children.ToArray()) if (c.visible) c.paint(g); }
		public override void paint(Graphics g) { paintComponent(g); paintBorder(g); paintChildren(g); }
		public override void update(Graphics g) => paint(g);
		public virtual void repaint(Rectangle r) => repaint(0, r.x, r.y, r.width, r.height);
		public override void repaint(long tm, int x, int y, int width, int height) { }
		public virtual void revalidate() => invalidate();
		public virtual void updateUI() { }
		public virtual string getUIClassID() => "ComponentUI";
		public virtual Rectangle getVisibleRect() => new Rectangle(0, 0, width, height);
		public virtual void scrollRectToVisible(Rectangle r) { }
		public virtual bool requestFocus(bool temporary) => requestFocusInWindow();
		public override bool requestFocusInWindow() => base.requestFocusInWindow();
		protected override bool requestFocusInWindow(bool temporary) => base.requestFocusInWindow();
		public virtual void grabFocus() => requestFocus();
		public virtual void setRequestFocusEnabled(bool b) { }
		public virtual JRootPane getRootPane() { for (Container c = this; c != null; c = c.parent) { if (c is RootPaneContainer r) return r.getRootPane(); if (c is JRootPane p) return p; } return null; }
		public virtual Container getTopLevelAncestor() { for (Container c = this; c != null; c = c.parent) if (c is Window) return c; return null; }
		public virtual javax.accessibility.AccessibleContext getAccessibleContext() => accessibleContext ?? (accessibleContext = new javax.accessibility.AccessibleContext.Plain());
		public virtual void setTransferHandler(TransferHandler h) { }
		public virtual void setInputVerifier(InputVerifier v) { }
		public virtual void setVerifyInputWhenFocusTarget(bool b) { }
	}

	public interface RootPaneContainer
	{
		JRootPane getRootPane();
		Container getContentPane();
		void setContentPane(Container contentPane);
	}

	// Placeholders for Swing types that only appear in signatures here.
	public class TransferHandler : java.lang.Object { }
	public abstract class InputVerifier : java.lang.Object { public abstract bool verify(JComponent input); }
}
