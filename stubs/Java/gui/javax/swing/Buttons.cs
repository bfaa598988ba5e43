// Headless stand-ins for javax.swing.AbstractButton, JButton, JToggleButton, JCheckBox, JRadioButton and ButtonGroup (Swing): buttons keep text, icon, selection and actions; doClick and setSelected fire the action/item/change events a user's click would.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using java.beans;
using javax.swing.@event;

namespace javax.swing
{
	[Serializable]
	public abstract class AbstractButton : JComponent, ItemSelectable, SwingConstants
	{
		public const string TEXT_CHANGED_PROPERTY = "text", ICON_CHANGED_PROPERTY = "icon", MNEMONIC_CHANGED_PROPERTY = "mnemonic", MODEL_CHANGED_PROPERTY = "model";
		internal string text = "", actionCommand;
		internal Icon icon, disabledIcon, pressedIcon, selectedIcon, rolloverIcon;
		internal bool selected, focusPainted = true, borderPainted = true, contentAreaFilled = true, rolloverEnabled, hideActionText;
		internal int mnemonic, horizontalAlignment = SwingConstants.__Fields.CENTER, verticalAlignment = SwingConstants.__Fields.CENTER,
			horizontalTextPosition = SwingConstants.__Fields.TRAILING, verticalTextPosition = SwingConstants.__Fields.CENTER, iconTextGap = 4;
		internal Insets margin;
		internal ButtonGroup group;
		internal Action action;
		PropertyChangeListener actionListenerOfAction;

		protected AbstractButton() { }
		protected AbstractButton(SerializationInfo info, StreamingContext context) : base(info, context) { }
		protected virtual void init(string text, Icon icon) { if (text != null) setText(text); if (icon != null) setIcon(icon); }

		public virtual string getText() => text;
		public virtual void setText(string text) { string old = this.text; this.text = text; firePropertyChange(TEXT_CHANGED_PROPERTY, old, text); revalidate(); }
		public virtual string getLabel() => getText();
		public virtual void setLabel(string label) => setText(label);
		public virtual Icon getIcon() => icon;
		public virtual void setIcon(Icon i) { Icon old = icon; icon = i; firePropertyChange(ICON_CHANGED_PROPERTY, old, i); }
		public virtual Icon getDisabledIcon() => disabledIcon;
		public virtual void setDisabledIcon(Icon i) { disabledIcon = i; }
		public virtual void setPressedIcon(Icon i) { pressedIcon = i; }
		public virtual void setSelectedIcon(Icon i) { selectedIcon = i; }
		public virtual void setRolloverIcon(Icon i) { rolloverIcon = i; }
		public virtual void setRolloverEnabled(bool b) { rolloverEnabled = b; }
		public virtual string getActionCommand() => actionCommand ?? getText();
		public virtual void setActionCommand(string command) { actionCommand = command; }
		public virtual int getMnemonic() => mnemonic;
		public virtual void setMnemonic(int key) { int old = mnemonic; mnemonic = key; firePropertyChange(MNEMONIC_CHANGED_PROPERTY, old, key); }
		public virtual void setMnemonic(char c) => setMnemonic(c >= 'a' && c <= 'z' ? c - ('a' - 'A') : c);
		public virtual void setDisplayedMnemonicIndex(int index) { }
		public virtual Insets getMargin() => margin;
		public virtual void setMargin(Insets m) { margin = m; }
		public virtual bool isFocusPainted() => focusPainted;
		public virtual void setFocusPainted(bool b) { focusPainted = b; }
		public virtual bool isBorderPainted() => borderPainted;
		public virtual void setBorderPainted(bool b) { borderPainted = b; }
		public virtual bool isContentAreaFilled() => contentAreaFilled;
		public virtual void setContentAreaFilled(bool b) { contentAreaFilled = b; }
		public virtual int getHorizontalAlignment() => horizontalAlignment;
		public virtual void setHorizontalAlignment(int a) { horizontalAlignment = a; }
		public virtual int getVerticalAlignment() => verticalAlignment;
		public virtual void setVerticalAlignment(int a) { verticalAlignment = a; }
		public virtual int getHorizontalTextPosition() => horizontalTextPosition;
		public virtual void setHorizontalTextPosition(int p) { horizontalTextPosition = p; }
		public virtual int getVerticalTextPosition() => verticalTextPosition;
		public virtual void setVerticalTextPosition(int p) { verticalTextPosition = p; }
		public virtual void setIconTextGap(int gap) { iconTextGap = gap; }
		public virtual bool getHideActionText() => hideActionText;
		public virtual void setHideActionText(bool b) { hideActionText = b; }
		public override void setEnabled(bool b) { base.setEnabled(b); }

		public virtual bool isSelected() => selected;
		public virtual void setSelected(bool b)
		{
			if (b == selected) return;
			if (b && group != null) { group.select(this); return; }
			selected = b;
			fireStateChanged();
			fireItemStateChanged(new ItemEvent(this, ItemEvent.ITEM_STATE_CHANGED, this, b ? ItemEvent.SELECTED : ItemEvent.DESELECTED));
		}
		internal void setSelectedQuietly(bool b) { selected = b; }
		// what clicking the button does for this kind of button
		internal virtual void clicked() { }
		public virtual void doClick() => doClick(68);
		public virtual void doClick(int pressTime)
		{
			if (!isEnabled()) return;
			clicked();
			fireActionPerformed(new ActionEvent(this, ActionEvent.ACTION_PERFORMED, getActionCommand(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0));
		}
		public virtual object[] getSelectedObjects() => selected ? new object[] { getText() } : null;
		internal override Dimension computePreferredSize()
		{
			FontMetrics fm = getFontMetrics(getFont());
			Insets i = getInsets(), m = margin ?? new Insets(2, 14, 2, 14);
			int w = fm.stringWidth(text ?? "") + (icon != null ? icon.getIconWidth() + iconTextGap : 0), h = Math.Max(fm.getHeight(), icon != null ? icon.getIconHeight() : 0);
			return new Dimension(w + i.left + i.right + m.left + m.right, h + i.top + i.bottom + m.top + m.bottom);
		}

		public virtual Action getAction() => action;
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
		public virtual ItemListener[] getItemListeners() => getL<ItemListener>();
		public virtual void addChangeListener(ChangeListener l) => addL(typeof(ChangeListener), l);
		public virtual void removeChangeListener(ChangeListener l) => removeL(typeof(ChangeListener), l);
		public virtual ChangeListener[] getChangeListeners() => getL<ChangeListener>();
		protected virtual void fireActionPerformed(ActionEvent e) { foreach (var l in getL<ActionListener>()) l.actionPerformed(e); }
		protected virtual void fireItemStateChanged(ItemEvent e) { foreach (var l in getL<ItemListener>()) l.itemStateChanged(e); }
		protected virtual void fireStateChanged() { var e = new ChangeEvent(this); foreach (var l in getL<ChangeListener>()) l.stateChanged(e); }
	}

	[Serializable]
	public class JButton : AbstractButton
	{
		internal bool defaultCapable = true;
		public JButton() : this(null, null) { }
		public JButton(Icon icon) : this(null, icon) { }
		public JButton(string text) : this(text, null) { }
		public JButton(Action a) : this(null, null) { setAction(a); }
		public JButton(string text, Icon icon) { init(text, icon); }
		protected JButton(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual bool isDefaultButton() { JRootPane r = getRootPane(); return r != null && r.getDefaultButton() == this; }
		public virtual bool isDefaultCapable() => defaultCapable;
		public virtual void setDefaultCapable(bool b) { defaultCapable = b; }
		public override string getUIClassID() => "ButtonUI";
	}

	[Serializable]
	public class JToggleButton : AbstractButton
	{
		public JToggleButton() : this(null, null, false) { }
		public JToggleButton(Icon icon) : this(null, icon, false) { }
		public JToggleButton(Icon icon, bool selected) : this(null, icon, selected) { }
		public JToggleButton(string text) : this(text, null, false) { }
		public JToggleButton(string text, bool selected) : this(text, null, selected) { }
		public JToggleButton(Action a) : this(null, null, false) { setAction(a); }
		public JToggleButton(string text, Icon icon) : this(text, icon, false) { }
		public JToggleButton(string text, Icon icon, bool selected) { init(text, icon); this.selected = selected; }
		protected JToggleButton(SerializationInfo info, StreamingContext context) : base(info, context) { }
		internal override void clicked() { if (group != null && selected) return; setSelected(!selected); }
	}

	[Serializable]
	public class JCheckBox : JToggleButton
	{
		public JCheckBox() : this(null, null, false) { }
		public JCheckBox(Icon icon) : this(null, icon, false) { }
		public JCheckBox(Icon icon, bool selected) : this(null, icon, selected) { }
		public JCheckBox(string text) : this(text, null, false) { }
		public JCheckBox(Action a) : this(null, null, false) { setAction(a); }
		public JCheckBox(string text, bool selected) : this(text, null, selected) { }
		public JCheckBox(string text, Icon icon) : this(text, icon, false) { }
		public JCheckBox(string text, Icon icon, bool selected) : base(text, icon, selected) { horizontalAlignment = SwingConstants.__Fields.LEADING; }
		protected JCheckBox(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class JRadioButton : JToggleButton
	{
		public JRadioButton() : this(null, null, false) { }
		public JRadioButton(Icon icon) : this(null, icon, false) { }
		public JRadioButton(Action a) : this(null, null, false) { setAction(a); }
		public JRadioButton(Icon icon, bool selected) : this(null, icon, selected) { }
		public JRadioButton(string text) : this(text, null, false) { }
		public JRadioButton(string text, bool selected) : this(text, null, selected) { }
		public JRadioButton(string text, Icon icon) : this(text, icon, false) { }
		public JRadioButton(string text, Icon icon, bool selected) : base(text, icon, selected) { horizontalAlignment = SwingConstants.__Fields.LEADING; }
		protected JRadioButton(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	// Keeps at most one of its buttons selected.
	[Serializable]
	public class ButtonGroup : java.lang.Object
	{
		protected internal java.util.Vector buttons = new java.util.Vector();
		AbstractButton selection;
		public ButtonGroup() { }
		protected ButtonGroup(SerializationInfo info, StreamingContext context) { }
		public virtual void add(AbstractButton b)
		{
			if (b == null) return;
			buttons.add(b);
			if (b.isSelected()) { if (selection == null) selection = b; else b.setSelectedQuietly(false); }
			b.group = this;
		}
		public virtual void remove(AbstractButton b)
		{
			if (b == null) return;
			buttons.remove(b);
			if (b == selection) selection = null;
			b.group = null;
		}
		public virtual void clearSelection() { if (selection != null) { AbstractButton old = selection; selection = null; old.setSelected(false); } }
		public virtual int getButtonCount() => buttons.size();
		public virtual java.util.Enumeration getElements() => buttons.elements();
		public virtual bool isSelected(AbstractButton b) => b == selection;
		public virtual AbstractButton getSelection() => selection;
		public virtual void setSelected(AbstractButton b, bool isSelected) { if (isSelected && b != selection) select(b); }
		internal void select(AbstractButton b)
		{
			AbstractButton old = selection;
			selection = b;
			if (old != null) { old.group = null; old.setSelected(false); old.group = this; }
			b.group = null; b.setSelected(true); b.group = this;
		}
	}
}
