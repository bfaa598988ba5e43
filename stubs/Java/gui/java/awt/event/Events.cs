// Stand-ins for the java.awt.event event classes (AWT): ActionEvent, ComponentEvent, FocusEvent, InputEvent, ItemEvent, KeyEvent, MouseEvent, WindowEvent; they carry what the headless components fire.
using System;

namespace java.awt.@event
{
	[Serializable]
	public class ActionEvent : AWTEvent
	{
		public const int ACTION_PERFORMED = 1001;
		internal string actionCommand; internal long when; internal int modifiers;
		public ActionEvent(object source, int id, string command) : this(source, id, command, 0) { }
		public ActionEvent(object source, int id, string command, int modifiers) : this(source, id, command, 0, modifiers) { }
		public ActionEvent(object source, int id, string command, long when, int modifiers) : base(source, id) { actionCommand = command; this.when = when; this.modifiers = modifiers; }
		public virtual string getActionCommand() => actionCommand;
		/// <summary>
		/// Always prints ACTION_PERFORMED and the modifiers as a raw number; AWT prints unknown
		/// type for another id and the modifiers as key names.
		/// </summary>
		public override string paramString() => "ACTION_PERFORMED,cmd=" + actionCommand + ",when=" + when + ",modifiers=" + modifiers;
	}

	[Serializable]
	public class ComponentEvent : AWTEvent
	{
		public ComponentEvent(Component source, int id) : base(source, id) { }
		public virtual Component getComponent() => getSource() as Component;
	}

	[Serializable]
	public class FocusEvent : ComponentEvent
	{
		public const int FOCUS_GAINED = 1004, FOCUS_LOST = 1005;
		internal bool temporary; internal Component opposite;
		public FocusEvent(Component source, int id, bool temporary, Component opposite) : base(source, id) { this.temporary = temporary; this.opposite = opposite; }
		public virtual Component getOppositeComponent() => opposite;
	}

	[Serializable]
	public abstract class InputEvent : ComponentEvent
	{
		public const int BUTTON1_MASK = 16, BUTTON3_MASK = 4;
		internal int modifiers;
		/// <summary>
		/// The when argument is dropped and there is no getWhen; AWT keeps the timestamp.
		/// </summary>
		internal InputEvent(Component source, int id, long when, int modifiers) : base(source, id) { this.modifiers = modifiers; }
		public virtual int getModifiers() => modifiers;
	}

	[Serializable]
	public class ItemEvent : AWTEvent
	{
		public const int ITEM_STATE_CHANGED = 701, SELECTED = 1, DESELECTED = 2;
		internal object item; internal int stateChange;
		public ItemEvent(ItemSelectable source, int id, object item, int stateChange) : base(source, id) { this.item = item; this.stateChange = stateChange; }
		public virtual ItemSelectable getItemSelectable() => getSource() as ItemSelectable;
		public virtual object getItem() => item;
		public virtual int getStateChange() => stateChange;
		/// <summary>
		/// A state other than SELECTED prints as DESELECTED; AWT prints unknown type for it.
		/// </summary>
		public override string paramString() => "ITEM_STATE_CHANGED,item=" + item + ",stateChange=" + (stateChange == SELECTED ? "SELECTED" : "DESELECTED");
	}

	[Serializable]
	public class KeyEvent : InputEvent
	{
		public const int KEY_TYPED = 400, KEY_PRESSED = 401;
		public const int VK_DELETE = 127;
		internal int keyCode;
		public KeyEvent(Component source, int id, long when, int modifiers, int keyCode) : base(source, id, when, modifiers) { this.keyCode = keyCode; }
		public virtual int getKeyCode() => keyCode;
	}

	[Serializable]
	public class MouseEvent : InputEvent
	{
		public const int MOUSE_CLICKED = 500, MOUSE_PRESSED = 501, MOUSE_RELEASED = 502, MOUSE_MOVED = 503, MOUSE_ENTERED = 504, MOUSE_EXITED = 505, MOUSE_DRAGGED = 506;
		public const int NOBUTTON = 0, BUTTON1 = 1, BUTTON2 = 2, BUTTON3 = 3;
		internal int x, y, clickCount, button; internal bool popupTrigger;
		public MouseEvent(Component source, int id, long when, int modifiers, int x, int y, int clickCount, bool popupTrigger) : this(source, id, when, modifiers, x, y, clickCount, popupTrigger, NOBUTTON) { }
		public MouseEvent(Component source, int id, long when, int modifiers, int x, int y, int clickCount, bool popupTrigger, int button) : base(source, id, when, modifiers)
		{
			if (button < NOBUTTON || button > BUTTON3) throw new java.lang.IllegalArgumentException("Invalid button value");
			this.x = x; this.y = y; this.clickCount = clickCount; this.popupTrigger = popupTrigger; this.button = button;
		}
		public virtual int getButton() => button;
		public virtual int getX() => x;
		public virtual int getY() => y;
		public virtual Point getPoint() => new Point(x, y);
		public virtual int getClickCount() => clickCount;
		public virtual bool isPopupTrigger() => popupTrigger;
	}

	[Serializable]
	public class WindowEvent : ComponentEvent
	{
		public const int WINDOW_OPENED = 200, WINDOW_CLOSING = 201, WINDOW_CLOSED = 202, WINDOW_ICONIFIED = 203, WINDOW_DEICONIFIED = 204, WINDOW_ACTIVATED = 205, WINDOW_DEACTIVATED = 206;
		internal Window opposite; internal int oldState, newState;
		public WindowEvent(Window source, int id) : this(source, id, null, 0, 0) { }
		/// <summary>
		/// No paramString here, so toString shows empty brackets; AWT's WindowEvent names the event
		/// type.
		/// </summary>
		public WindowEvent(Window source, int id, Window opposite, int oldState, int newState) : base(source, id) { this.opposite = opposite; this.oldState = oldState; this.newState = newState; }
	}
}
