// Headless stand-ins for javax.swing.JRootPane, JFrame, JDialog and JPanel (Swing), and java.awt.IllegalComponentStateException: windows keep a content pane, menu bar and close operation; closing runs the chosen operation; nothing is shown.
using System;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;

namespace javax.swing
{
	[Serializable]
	public class JRootPane : JComponent
	{
		protected internal Container contentPane;
		protected internal JMenuBar menuBar;
		/// <summary>
		/// The content pane is a direct child of the root pane, whereas Swing places it inside a
		/// layered pane beside a glass pane, and setJMenuBar there puts the bar in that layered
		/// pane too.
		/// </summary>
		public JRootPane() { setLayout(new BorderLayout()); contentPane = new JPanel(new BorderLayout()); contentPane.setName("null.contentPane"); add(contentPane); }
		public virtual Container getContentPane() => contentPane;
		public virtual void setContentPane(Container c)
		{
			if (c == null) throw new IllegalComponentStateException("contentPane cannot be set to null.");
			if (contentPane != null && contentPane.getParent() == this) remove(contentPane);
			contentPane = c; add(c);
		}
		public virtual void setJMenuBar(JMenuBar m) { if (menuBar != null && menuBar.getParent() == this) remove(menuBar); menuBar = m; if (m != null) add(m); }
	}

	// what a Swing top-level window does with its root pane and close operation
	internal static class TopLevel
	{
		internal static void close(Window w, int op)
		{
			switch (op)
			{
				case WindowConstants.__Fields.HIDE_ON_CLOSE: w.setVisible(false); break;
				case WindowConstants.__Fields.DISPOSE_ON_CLOSE: w.dispose(); break;
				case WindowConstants.__Fields.EXIT_ON_CLOSE: w.dispose(); java.lang.System.exit(0); break;
			}
		}
	}

	[Serializable]
	public class JFrame : Frame, WindowConstants, RootPaneContainer
	{
		protected internal JRootPane rootPane;
		protected internal bool rootPaneCheckingEnabled;
		int defaultCloseOperation = WindowConstants.__Fields.HIDE_ON_CLOSE;

		public JFrame() : this("") { }
		public JFrame(string title) : base(title) { rootPane = createRootPane(); base.addImpl(rootPane, BorderLayout.CENTER, -1); rootPaneCheckingEnabled = true; }
		protected JFrame(SerializationInfo info, StreamingContext context) : base(info, context) { }

		protected virtual JRootPane createRootPane() => new JRootPane();
		public virtual Container getContentPane() => rootPane.getContentPane();
		public virtual void setContentPane(Container c) => rootPane.setContentPane(c);
		public virtual void setJMenuBar(JMenuBar m) => rootPane.setJMenuBar(m);
		/// <summary>
		/// Any int is accepted here, while Swing's JFrame throws IllegalArgumentException for a
		/// value other than the four WindowConstants operations.
		/// </summary>
		public virtual void setDefaultCloseOperation(int op) { int old = defaultCloseOperation; defaultCloseOperation = op; firePropertyChange("defaultCloseOperation", old, op); }
		// as in Swing, children and the layout go to the content pane
		protected override void addImpl(Component comp, object constraints, int index) { if (rootPaneCheckingEnabled) getContentPane().add(comp, constraints, index); else base.addImpl(comp, constraints, index); }
		public override void remove(Component comp) { if (comp == rootPane) base.remove(comp); else getContentPane().remove(comp); }
		public override void setLayout(LayoutManager mgr) { if (rootPaneCheckingEnabled) getContentPane().setLayout(mgr); else base.setLayout(mgr); }
		protected override void processWindowEvent(WindowEvent e)
		{
			base.processWindowEvent(e);
			if (e.getID() == WindowEvent.WINDOW_CLOSING) TopLevel.close(this, defaultCloseOperation);
		}
	}

	[Serializable]
	public class JDialog : Dialog, WindowConstants, RootPaneContainer
	{
		protected internal JRootPane rootPane;
		protected internal bool rootPaneCheckingEnabled;
		int defaultCloseOperation = WindowConstants.__Fields.HIDE_ON_CLOSE;

		public JDialog() : this((Frame)null, "", false) { }
		public JDialog(Frame owner, bool modal) : this(owner, "", modal) { }
		public JDialog(Frame owner, string title, bool modal) : base(owner, title, modal) { init(); }
		public JDialog(Dialog owner, bool modal) : this(owner, "", modal) { }
		public JDialog(Dialog owner, string title, bool modal) : base(owner, title, modal) { init(); }
		public JDialog(Window owner, string title, ModalityType type) : base(owner, title, type) { init(); }
		void init() { rootPane = createRootPane(); base.addImpl(rootPane, BorderLayout.CENTER, -1); rootPaneCheckingEnabled = true; }

		protected virtual JRootPane createRootPane() => new JRootPane();
		public virtual Container getContentPane() => rootPane.getContentPane();
		/// <summary>
		/// Swing's JDialog rejects EXIT_ON_CLOSE with IllegalArgumentException; this accepts any
		/// value, so EXIT_ON_CLOSE makes a closing dialog exit through TopLevel.close.
		/// </summary>
		public virtual void setDefaultCloseOperation(int op) { int old = defaultCloseOperation; defaultCloseOperation = op; firePropertyChange("defaultCloseOperation", old, op); }
		protected override void addImpl(Component comp, object constraints, int index) { if (rootPaneCheckingEnabled) getContentPane().add(comp, constraints, index); else base.addImpl(comp, constraints, index); }
		public override void remove(Component comp) { if (comp == rootPane) base.remove(comp); else getContentPane().remove(comp); }
		public override void setLayout(LayoutManager mgr) { if (rootPaneCheckingEnabled) getContentPane().setLayout(mgr); else base.setLayout(mgr); }
		protected override void processWindowEvent(WindowEvent e)
		{
			base.processWindowEvent(e);
			if (e.getID() == WindowEvent.WINDOW_CLOSING) TopLevel.close(this, defaultCloseOperation);
		}
	}

	[Serializable]
	public class JPanel : JComponent
	{
		public JPanel() : this(new FlowLayout(), true) { }
		public JPanel(LayoutManager layout) : this(layout, true) { }
		public JPanel(LayoutManager layout, bool isDoubleBuffered) { setLayout(layout); doubleBuffered = isDoubleBuffered; opaque = true; }
		protected JPanel(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}

namespace java.awt
{
	[Serializable]
	public class IllegalComponentStateException : java.lang.IllegalStateException
	{
		public IllegalComponentStateException(string s) : base(s) { }
	}
}
