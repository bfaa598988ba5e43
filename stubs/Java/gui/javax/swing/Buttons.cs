// Headless stand-ins for javax.swing.AbstractButton, JButton, JToggleButton, JCheckBox, JRadioButton and ButtonGroup (Swing): buttons keep text, icon, selection and actions; doClick and setSelected fire the action/item events a user's click would.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using java.beans;

namespace javax.swing
{
	[Serializable]
	public abstract class AbstractButton : JComponent, ItemSelectable, SwingConstants
	{
		public const string TEXT_CHANGED_PROPERTY = "text", ICON_CHANGED_PROPERTY = "icon", MNEMONIC_CHANGED_PROPERTY = "mnemonic";
		internal string text = "", actionCommand;
		internal Icon icon;
		internal bool selected, hideActionText, focusPainted = true;
		internal int mnemonic, horizontalAlignment = SwingConstants.__Fields.CENTER, iconTextGap = 4;
		internal Insets margin;
		internal ButtonGroup group;
		internal Action action;
		PropertyChangeListener actionListenerOfAction;

		protected AbstractButton() { }
		protected AbstractButton(SerializationInfo info, StreamingContext context) : base(info, context) { }
		protected virtual void init(string text, Icon icon) { if (text != null) setText(text); if (icon != null) setIcon(icon); }

		public virtual string getText() => text;
		public virtual void setText(string text) { string old = this.text; this.text = text; firePropertyChange(TEXT_CHANGED_PROPERTY, old, text); revalidate(); }
		public virtual Icon getIcon() => icon;
		public virtual void setIcon(Icon i) { Icon old = icon; icon = i; firePropertyChange(ICON_CHANGED_PROPERTY, old, i); }
		public virtual string getActionCommand() => actionCommand ?? getText();
		public virtual void setActionCommand(string command) { actionCommand = command; }
		public virtual void setMnemonic(int key) { int old = mnemonic; mnemonic = key; firePropertyChange(MNEMONIC_CHANGED_PROPERTY, old, key); }
		/// <summary>
		/// These setters store the value and fire nothing, while Swing's margin, horizontal
		/// alignment, hideActionText and focus-painted setters each fire a property change.
		/// </summary>
		public virtual void setMargin(Insets m) { margin = m; }
		public virtual void setHorizontalAlignment(int a) { horizontalAlignment = a; }
		public virtual void setHideActionText(bool b) { hideActionText = b; }
		public virtual void setFocusPainted(bool b) { focusPainted = b; }

		public virtual bool isSelected() => selected;
		public virtual void setSelected(bool b)
		{
			if (b == selected) return;
			if (b && group != null) { group.select(this); return; }
			selected = b;
			fireItemStateChanged(new ItemEvent(this, ItemEvent.ITEM_STATE_CHANGED, this, b ? ItemEvent.SELECTED : ItemEvent.DESELECTED));
		}
		internal void setSelectedQuietly(bool b) { selected = b; }
		// what clicking the button does for this kind of button
		internal virtual void clicked() { }
		public virtual void doClick() => doClick(68);
		/// <summary>
		/// pressTime is ignored: nothing is held, painted or slept, whereas Swing keeps the button
		/// pressed for that many milliseconds before the action fires.
		/// </summary>
		public virtual void doClick(int pressTime)
		{
			if (!isEnabled()) return;
			clicked();
			fireActionPerformed(new ActionEvent(this, ActionEvent.ACTION_PERFORMED, getActionCommand(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0));
		}
		internal override Dimension computePreferredSize()
		{
			FontMetrics fm = getFontMetrics(getFont());
			Insets i = getInsets(), m = margin ?? new Insets(2, 14, 2, 14);
			int w = fm.stringWidth(text ?? "") + (icon != null ? icon.getIconWidth() + iconTextGap : 0), h = Math.Max(fm.getHeight(), icon != null ? icon.getIconHeight() : 0);
			return new Dimension(w + i.left + i.right + m.left + m.right, h + i.top + i.bottom + m.top + m.bottom);
		}

		public virtual void setAction(Action a)
		{
			if (action != null) { removeActionListener(action); if (actionListenerOfAction != null) action.removePropertyChangeListener(actionListenerOfAction); }
			action = a;
			if (a == null) return;
			configurePropertiesFromAction(a);
			if (!new List<ActionListener>(getActionListeners()).Contains(a)) addActionListener(a);
			actionListenerOfAction = new ActionWatcher(this);
			a.addPropertyChangeListener(actionListenerOfAction);
		}
		protected virtual void configurePropertiesFromAction(Action a)
		{
			setText(a.getValue(Action.__Fields.NAME) as string);
			Icon i = a.getValue(Action.__Fields.SMALL_ICON) as Icon; if (i != null || icon != null) setIcon(i);
			setToolTipText(a.getValue(Action.__Fields.SHORT_DESCRIPTION) as string);
			object cmd = a.getValue(Action.__Fields.ACTION_COMMAND_KEY); if (cmd != null) setActionCommand((string)cmd);
			object m = a.getValue(Action.__Fields.MNEMONIC_KEY); if (m is java.lang.Number n) setMnemonic(n.intValue()); else if (m is int k) setMnemonic(k);
			setEnabled(a.isEnabled());
		}
		sealed class ActionWatcher : java.lang.Object, PropertyChangeListener
		{
			readonly AbstractButton b;
			internal ActionWatcher(AbstractButton b) { this.b = b; }
			public void propertyChange(PropertyChangeEvent e)
			{
				string p = e.getPropertyName();
				// Only the enabled, name, small icon and short description changes are followed,
				// while a Swing button also follows its action's mnemonic and action command.
				if (p == "enabled") b.setEnabled(b.action.isEnabled());
				else if (p == Action.__Fields.NAME) b.setText(b.action.getValue(Action.__Fields.NAME) as string);
				else if (p == Action.__Fields.SMALL_ICON) b.setIcon(b.action.getValue(Action.__Fields.SMALL_ICON) as Icon);
				else if (p == Action.__Fields.SHORT_DESCRIPTION) b.setToolTipText(b.action.getValue(Action.__Fields.SHORT_DESCRIPTION) as string);
			}
		}

		public virtual void addActionListener(ActionListener l) => addL(typeof(ActionListener), l);
		public virtual void removeActionListener(ActionListener l) => removeL(typeof(ActionListener), l);
		public virtual ActionListener[] getActionListeners() => getL<ActionListener>();
		public virtual void addItemListener(ItemListener l) => addL(typeof(ItemListener), l);
		public virtual void removeItemListener(ItemListener l) => removeL(typeof(ItemListener), l);
		protected virtual void fireActionPerformed(ActionEvent e) { foreach (var l in getL<ActionListener>()) l.actionPerformed(e); }
		protected virtual void fireItemStateChanged(ItemEvent e) { foreach (var l in getL<ItemListener>()) l.itemStateChanged(e); }
	}

	[Serializable]
	public class JButton : AbstractButton
	{
		public JButton() : this(null, null) { }
		public JButton(Icon icon) : this(null, icon) { }
		public JButton(string text) : this(text, null) { }
		public JButton(Action a) : this(null, null) { setAction(a); }
		public JButton(string text, Icon icon) { init(text, icon); }
	}

	[Serializable]
	public class JToggleButton : AbstractButton
	{
		public JToggleButton() : this(null, null, false) { }
		public JToggleButton(Icon icon) : this(null, icon, false) { }
		public JToggleButton(string text, Icon icon, bool selected) { init(text, icon); this.selected = selected; }
		internal override void clicked() { if (group != null && selected) return; setSelected(!selected); }
	}

	[Serializable]
	public class JCheckBox : JToggleButton
	{
		public JCheckBox() : this(null, null, false) { }
		public JCheckBox(string text) : this(text, null, false) { }
		public JCheckBox(string text, bool selected) : this(text, null, selected) { }
		public JCheckBox(string text, Icon icon, bool selected) : base(text, icon, selected) { horizontalAlignment = SwingConstants.__Fields.LEADING; }
	}

	[Serializable]
	public class JRadioButton : JToggleButton
	{
		public JRadioButton() : this(null, null, false) { }
		public JRadioButton(string text, bool selected) : this(text, null, selected) { }
		public JRadioButton(string text, Icon icon, bool selected) : base(text, icon, selected) { horizontalAlignment = SwingConstants.__Fields.LEADING; }
	}

	// Keeps at most one of its buttons selected.
	[Serializable]
	public class ButtonGroup : java.lang.Object
	{
		protected internal java.util.Vector buttons = new java.util.Vector();
		AbstractButton selection;
		public ButtonGroup() { }
		public virtual void add(AbstractButton b)
		{
			if (b == null) return;
			buttons.add(b);
			// A second selected button is cleared here without an item event, whereas Swing clears
			// it with setSelected(false), which fires one.
			if (b.isSelected()) { if (selection == null) selection = b; else b.setSelectedQuietly(false); }
			b.group = this;
		}
		internal void select(AbstractButton b)
		{
			AbstractButton old = selection;
			selection = b;
			if (old != null) { old.group = null; old.setSelected(false); old.group = this; }
			b.group = null; b.setSelected(true); b.group = this;
		}
	}
}
