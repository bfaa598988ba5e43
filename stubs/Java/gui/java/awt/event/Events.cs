// Stand-ins for the java.awt.event event classes (AWT): ActionEvent, ComponentEvent, ContainerEvent, FocusEvent, InputEvent, ItemEvent, KeyEvent, MouseEvent, MouseWheelEvent, WindowEvent; they carry what the headless components fire.
using System;
using System.Runtime.Serialization;
using java.awt;

namespace java.awt.@event
{
	[Serializable]
	public class ActionEvent : AWTEvent
	{
		protected ActionEvent() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
		public const int SHIFT_MASK = 1, CTRL_MASK = 2, META_MASK = 4, ALT_MASK = 8, ACTION_FIRST = 1001, ACTION_LAST = 1001, ACTION_PERFORMED = 1001;
		internal string actionCommand; internal long when; internal int modifiers;
		public ActionEvent(object source, int id, string command) : this(source, id, command, 0) { }
		public ActionEvent(object source, int id, string command, int modifiers) : this(source, id, command, 0, modifiers) { }
		public ActionEvent(object source, int id, string command, long when, int modifiers) : base(source, id) { actionCommand = command; this.when = when; this.modifiers = modifiers; }
		protected ActionEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual string getActionCommand() => actionCommand;
		public virtual long getWhen() => when;
		public virtual int getModifiers() => modifiers;
		public override string paramString() => "ACTION_PERFORMED,cmd=" + actionCommand + ",when=" + when + ",modifiers=" + modifiers;
	}

	[Serializable]
	public class ComponentEvent : AWTEvent
	{
		protected ComponentEvent() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
		public const int COMPONENT_MOVED = 100, COMPONENT_RESIZED = 101, COMPONENT_SHOWN = 102, COMPONENT_HIDDEN = 103;
		public ComponentEvent(Component source, int id) : base(source, id) { }
		protected ComponentEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual Component getComponent() => getSource() as Component;
	}

	[Serializable]
	public class ContainerEvent : ComponentEvent
	{
		protected ContainerEvent() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
		public const int COMPONENT_ADDED = 300, COMPONENT_REMOVED = 301;
		internal Component child;
		public ContainerEvent(Component source, int id, Component child) : base(source, id) { this.child = child; }
		protected ContainerEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual Container getContainer() => getSource() as Container;
		public virtual Component getChild() => child;
	}

	[Serializable]
	public class FocusEvent : ComponentEvent
	{
		protected FocusEvent() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
		public const int FOCUS_GAINED = 1004, FOCUS_LOST = 1005;
		internal bool temporary; internal Component opposite;
		public FocusEvent(Component source, int id) : this(source, id, false, null) { }
		public FocusEvent(Component source, int id, bool temporary) : this(source, id, temporary, null) { }
		public FocusEvent(Component source, int id, bool temporary, Component opposite) : base(source, id) { this.temporary = temporary; this.opposite = opposite; }
		protected FocusEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual bool isTemporary() => temporary;
		public virtual Component getOppositeComponent() => opposite;
	}

	[Serializable]
	public abstract class InputEvent : ComponentEvent
	{
		protected InputEvent() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
		public const int SHIFT_MASK = 1, CTRL_MASK = 2, META_MASK = 4, ALT_MASK = 8, ALT_GRAPH_MASK = 32, BUTTON1_MASK = 16, BUTTON2_MASK = 8, BUTTON3_MASK = 4,
			SHIFT_DOWN_MASK = 64, CTRL_DOWN_MASK = 128, META_DOWN_MASK = 256, ALT_DOWN_MASK = 512, BUTTON1_DOWN_MASK = 1024, BUTTON2_DOWN_MASK = 2048, BUTTON3_DOWN_MASK = 4096;
		internal long when; internal int modifiers;
		internal InputEvent(Component source, int id, long when, int modifiers) : base(source, id) { this.when = when; this.modifiers = modifiers; }
		protected InputEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual long getWhen() => when;
		public virtual int getModifiers() => modifiers;
		public virtual int getModifiersEx() => modifiers;
		public virtual bool isShiftDown() => (modifiers & (SHIFT_MASK | SHIFT_DOWN_MASK)) != 0;
		public virtual bool isControlDown() => (modifiers & (CTRL_MASK | CTRL_DOWN_MASK)) != 0;
		public virtual bool isMetaDown() => (modifiers & (META_MASK | META_DOWN_MASK)) != 0;
		public virtual bool isAltDown() => (modifiers & (ALT_MASK | ALT_DOWN_MASK)) != 0;
	}

	[Serializable]
	public class ItemEvent : AWTEvent
	{
		protected ItemEvent() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
		public const int ITEM_FIRST = 701, ITEM_LAST = 701, ITEM_STATE_CHANGED = 701, SELECTED = 1, DESELECTED = 2;
		internal object item; internal int stateChange;
		public ItemEvent(ItemSelectable source, int id, object item, int stateChange) : base(source, id) { this.item = item; this.stateChange = stateChange; }
		protected ItemEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual ItemSelectable getItemSelectable() => getSource() as ItemSelectable;
		public virtual object getItem() => item;
		public virtual int getStateChange() => stateChange;
		public override string paramString() => "ITEM_STATE_CHANGED,item=" + item + ",stateChange=" + (stateChange == SELECTED ? "SELECTED" : "DESELECTED");
	}

	[Serializable]
	public class KeyEvent : InputEvent
	{
		protected KeyEvent() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
		public const int KEY_TYPED = 400, KEY_PRESSED = 401, KEY_RELEASED = 402;
		public const int VK_ENTER = 10, VK_BACK_SPACE = 8, VK_TAB = 9, VK_CANCEL = 3, VK_CLEAR = 12, VK_SHIFT = 16, VK_CONTROL = 17, VK_ALT = 18, VK_ESCAPE = 27, VK_SPACE = 32,
			VK_PAGE_UP = 33, VK_PAGE_DOWN = 34, VK_END = 35, VK_HOME = 36, VK_LEFT = 37, VK_UP = 38, VK_RIGHT = 39, VK_DOWN = 40, VK_DELETE = 127, VK_INSERT = 155,
			VK_0 = 48, VK_1 = 49, VK_2 = 50, VK_3 = 51, VK_4 = 52, VK_5 = 53, VK_6 = 54, VK_7 = 55, VK_8 = 56, VK_9 = 57,
			VK_A = 65, VK_B = 66, VK_C = 67, VK_D = 68, VK_E = 69, VK_F = 70, VK_G = 71, VK_H = 72, VK_I = 73, VK_J = 74, VK_K = 75, VK_L = 76, VK_M = 77,
			VK_N = 78, VK_O = 79, VK_P = 80, VK_Q = 81, VK_R = 82, VK_S = 83, VK_T = 84, VK_U = 85, VK_V = 86, VK_W = 87, VK_X = 88, VK_Y = 89, VK_Z = 90,
			VK_F1 = 112, VK_F2 = 113, VK_F3 = 114, VK_F4 = 115, VK_F5 = 116, VK_F6 = 117, VK_F7 = 118, VK_F8 = 119, VK_F9 = 120, VK_F10 = 121, VK_F11 = 122, VK_F12 = 123, VK_UNDEFINED = 0;
		public const char CHAR_UNDEFINED = '\uffff';
		internal int keyCode; internal char keyChar;
		public KeyEvent(Component source, int id, long when, int modifiers, int keyCode, char keyChar) : base(source, id, when, modifiers) { this.keyCode = keyCode; this.keyChar = keyChar; }
		public KeyEvent(Component source, int id, long when, int modifiers, int keyCode) : this(source, id, when, modifiers, keyCode, (char)keyCode) { }
		protected KeyEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual int getKeyCode() => keyCode;
		public virtual void setKeyCode(int keyCode) { this.keyCode = keyCode; }
		public virtual char getKeyChar() => keyChar;
		public virtual void setKeyChar(char keyChar) { this.keyChar = keyChar; }
		public static string getKeyText(int keyCode) => keyCode >= 32 && keyCode < 127 ? ((char)keyCode).ToString() : "Unknown keyCode: 0x" + keyCode.ToString("x");
	}

	[Serializable]
	public class MouseEvent : InputEvent
	{
		protected MouseEvent() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
		public const int MOUSE_CLICKED = 500, MOUSE_PRESSED = 501, MOUSE_RELEASED = 502, MOUSE_MOVED = 503, MOUSE_ENTERED = 504, MOUSE_EXITED = 505, MOUSE_DRAGGED = 506, MOUSE_WHEEL = 507,
			NOBUTTON = 0, BUTTON1 = 1, BUTTON2 = 2, BUTTON3 = 3;
		internal int x, y, clickCount, button; internal bool popupTrigger;
		public MouseEvent(Component source, int id, long when, int modifiers, int x, int y, int clickCount, bool popupTrigger, int button) : base(source, id, when, modifiers)
		{
			this.x = x; this.y = y; this.clickCount = clickCount; this.popupTrigger = popupTrigger;
			this.button = button != NOBUTTON ? button : (modifiers & BUTTON1_MASK) != 0 ? BUTTON1 : (modifiers & BUTTON3_MASK) != 0 && (modifiers & META_MASK) == 0 ? BUTTON3 : NOBUTTON;
		}
		public MouseEvent(Component source, int id, long when, int modifiers, int x, int y, int clickCount, bool popupTrigger) : this(source, id, when, modifiers, x, y, clickCount, popupTrigger, NOBUTTON) { }
		protected MouseEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual int getX() => x;
		public virtual int getY() => y;
		public virtual Point getPoint() => new Point(x, y);
		public virtual Point getLocationOnScreen() { Point p = getComponent()?.getLocationOnScreen() ?? new Point(); p.translate(x, y); return p; }
		public virtual void translatePoint(int dx, int dy) { x += dx; y += dy; }
		public virtual int getClickCount() => clickCount;
		public virtual int getButton() => button;
		public virtual bool isPopupTrigger() => popupTrigger;
	}

	[Serializable]
	public class MouseWheelEvent : MouseEvent
	{
		protected MouseWheelEvent() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
		public const int WHEEL_UNIT_SCROLL = 0, WHEEL_BLOCK_SCROLL = 1;
		internal int scrollType, scrollAmount, wheelRotation;
		public MouseWheelEvent(Component source, int id, long when, int modifiers, int x, int y, int clickCount, bool popupTrigger, int scrollType, int scrollAmount, int wheelRotation)
			: base(source, id, when, modifiers, x, y, clickCount, popupTrigger) { this.scrollType = scrollType; this.scrollAmount = scrollAmount; this.wheelRotation = wheelRotation; }
		protected MouseWheelEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual int getScrollType() => scrollType;
		public virtual int getScrollAmount() => scrollAmount;
		public virtual int getWheelRotation() => wheelRotation;
	}

	[Serializable]
	public class WindowEvent : ComponentEvent
	{
		protected WindowEvent() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
		public const int WINDOW_OPENED = 200, WINDOW_CLOSING = 201, WINDOW_CLOSED = 202, WINDOW_ICONIFIED = 203, WINDOW_DEICONIFIED = 204, WINDOW_ACTIVATED = 205, WINDOW_DEACTIVATED = 206,
			WINDOW_GAINED_FOCUS = 207, WINDOW_LOST_FOCUS = 208, WINDOW_STATE_CHANGED = 209;
		internal Window opposite; internal int oldState, newState;
		public WindowEvent(Window source, int id) : this(source, id, null, 0, 0) { }
		public WindowEvent(Window source, int id, Window opposite) : this(source, id, opposite, 0, 0) { }
		public WindowEvent(Window source, int id, int oldState, int newState) : this(source, id, null, oldState, newState) { }
		public WindowEvent(Window source, int id, Window opposite, int oldState, int newState) : base(source, id) { this.opposite = opposite; this.oldState = oldState; this.newState = newState; }
		protected WindowEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual Window getWindow() => getSource() as Window;
		public virtual Window getOppositeWindow() => opposite;
		public virtual int getOldState() => oldState;
		public virtual int getNewState() => newState;
	}
}
