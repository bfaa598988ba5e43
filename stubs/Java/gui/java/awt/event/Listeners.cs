// Stand-ins for the java.awt.event listener interfaces and adapters (AWT): ActionListener, ComponentListener, FocusListener, ItemListener, KeyListener, MouseListener, MouseMotionListener, MouseWheelListener, WindowListener and the mouse and window adapters.
using java.util;

namespace java.awt.@event
{
	public interface ActionListener : EventListener { void actionPerformed(ActionEvent e); }
	/// <summary>
	/// Declares no methods; AWT's ComponentListener has componentResized, componentMoved,
	/// componentShown and componentHidden.
	/// </summary>
	public interface ComponentListener : EventListener { }
	public interface FocusListener : EventListener { void focusGained(FocusEvent e); void focusLost(FocusEvent e); }
	public interface ItemListener : EventListener { void itemStateChanged(ItemEvent e); }
	public interface KeyListener : EventListener { void keyTyped(KeyEvent e); void keyPressed(KeyEvent e); void keyReleased(KeyEvent e); }
	public interface MouseListener : EventListener { void mouseClicked(MouseEvent e); void mousePressed(MouseEvent e); void mouseReleased(MouseEvent e); void mouseEntered(MouseEvent e); void mouseExited(MouseEvent e); }
	public interface MouseMotionListener : EventListener { void mouseDragged(MouseEvent e); void mouseMoved(MouseEvent e); }
	/// <summary>
	/// Declares no methods, so MouseAdapter has no mouseWheelMoved, unlike AWT's.
	/// </summary>
	public interface MouseWheelListener : EventListener { }
	public interface WindowListener : EventListener
	{
		void windowOpened(WindowEvent e); void windowClosing(WindowEvent e); void windowClosed(WindowEvent e); void windowIconified(WindowEvent e);
		void windowDeiconified(WindowEvent e); void windowActivated(WindowEvent e); void windowDeactivated(WindowEvent e);
	}

	public abstract class MouseAdapter : java.lang.Object, MouseListener, MouseMotionListener, MouseWheelListener
	{
		protected MouseAdapter() { }
		public virtual void mouseClicked(MouseEvent e) { }
		public virtual void mousePressed(MouseEvent e) { }
		public virtual void mouseReleased(MouseEvent e) { }
		public virtual void mouseEntered(MouseEvent e) { }
		public virtual void mouseExited(MouseEvent e) { }
		public virtual void mouseDragged(MouseEvent e) { }
		public virtual void mouseMoved(MouseEvent e) { }
	}
	public abstract class WindowAdapter : java.lang.Object, WindowListener
	{
		protected WindowAdapter() { }
		public virtual void windowOpened(WindowEvent e) { }
		public virtual void windowClosing(WindowEvent e) { }
		public virtual void windowClosed(WindowEvent e) { }
		public virtual void windowIconified(WindowEvent e) { }
		public virtual void windowDeiconified(WindowEvent e) { }
		public virtual void windowActivated(WindowEvent e) { }
		public virtual void windowDeactivated(WindowEvent e) { }
	}
}
