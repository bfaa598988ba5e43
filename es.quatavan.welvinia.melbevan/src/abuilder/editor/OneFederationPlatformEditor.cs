/*
 * Edits a PlatformProperties: its name, the name of its first federation, a
 * SimpleFederationMonitor service on that federation and a DummyAgent service on the platform.
 * setModel copies the model into the widgets. stopEditingName and stopEditingService commit
 * changes back, triggered by Enter, focus loss, a check box click or stopEditing. Each commit
 * builds an undoable edit, applies it with doEdit, records it with addEdit and then fires a model
 * change with the old and new values. When the platform has no federation, the federation field
 * and the monitor box have no target and their commits do nothing.
 */
using System;
using java.awt;
using java.awt.@event;
using javax.swing;
using org.apache.log4j;
using ikvm.@internal;
using es.quatavan.welvinia.melbevan.abuilder.undo;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.dummy;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.undo;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	/// <summary>
	/// Editor of a platform with one federation (its institutions are added later): the
	/// platform and federation names, a monitor for the federation and the dummy agent server
	/// on the platform. Every change is an undoable edit.
	/// </summary>
	[Serializable]
	public class OneFederationPlatformEditor : AbstractABuilderPanelEditor, ActionListener, FocusListener
	{
		/// <summary>
		/// These double as child positions. Each label/field pair is added at row*2 and row*2+1, so
		/// platform and federation take 0/1 and 2/3. setModel reaches both text fields by stepping
		/// from 1 to 3 in twos.
		/// </summary>
		protected internal const int PLATFORM_LABEL = 0;
		protected internal const int PLATFORM_TEXT_FIELD = 1;
		protected internal const int FEDERATION_LABEL = 2;
		protected internal const int FEDERATION_TEXT_FIELD = 3;
		protected internal const int MONITORING_CHECK_BOX = 4;
		protected internal const int DUMMY_CHECK_BOX = 5;

		protected internal PlatformProperties model;

		public OneFederationPlatformEditor(AgentBuilder agentBuilder, PlatformProperties platform) : base(agentBuilder, platform)
		{
		}

		protected internal override void buildComponents()
		{
			setLayout(new GridBagLayout());
			GridBagConstraints c = new GridBagConstraints();
			c.insets = new java.awt.Insets(5, 5, 5, 5);
			c.anchor = GridBagConstraints.WEST;
			// Row 0 gives label 0 and field 1; row 1 gives label 2 and field 3. Each field commits
			// on Enter and on focus loss.
			for (int row = 0; row < 2; row++)
			{
				c.gridy = row;
				c.gridx = 0;
				c.weightx = 0.0;
				c.fill = GridBagConstraints.NONE;
				c.gridwidth = 1;
				add(new JLabel(), c, row * 2);
				JTextField field = new JTextField();
				field.addActionListener(this);
				field.addFocusListener(this);
				c.gridx = 1;
				c.weightx = 1.0;
				c.fill = GridBagConstraints.HORIZONTAL;
				c.gridwidth = GridBagConstraints.REMAINDER;
				add(field, c, row * 2 + 1);
			}
			// The check boxes span the full width. The last one gets weighty 1 and a NORTHWEST
			// anchor, so spare height goes below it and the content stays at the top.
			c.gridx = 0;
			c.weightx = 1.0;
			c.fill = GridBagConstraints.NONE;
			c.gridwidth = GridBagConstraints.REMAINDER;
			c.gridy = 2;
			JCheckBox monitoring = new JCheckBox();
			monitoring.addActionListener(this);
			add(monitoring, c, MONITORING_CHECK_BOX);
			c.gridy = 3;
			c.weighty = 1.0;
			c.anchor = GridBagConstraints.NORTHWEST;
			JCheckBox dummy = new JCheckBox();
			dummy.addActionListener(this);
			add(dummy, c, DUMMY_CHECK_BOX);
		}

		protected internal override void localize(DoubleResourceBundle l10n)
		{
			// Keys are built from a prefix, for example "PLATFORM" gives "PLATFORM_TEXT" and
			// "PLATFORM_TOOL_TIP_TEXT".
			setLabel(PLATFORM_LABEL, l10n, "PLATFORM");
			setLabel(FEDERATION_LABEL, l10n, "FEDERATION");
			JCheckBox monitoring = (JCheckBox)getComponent(MONITORING_CHECK_BOX);
			monitoring.setText(l10n.getValue("MONITORING_TEXT"));
			monitoring.setToolTipText(l10n.getValue("MONITORING_TOOL_TIP_TEXT"));
			JCheckBox dummy = (JCheckBox)getComponent(DUMMY_CHECK_BOX);
			dummy.setText(l10n.getValue("DUMMY_TEXT"));
			dummy.setToolTipText(l10n.getValue("DUMMY_TOOL_TIP_TEXT"));
		}

		protected internal virtual void setLabel(int index, DoubleResourceBundle l10n, string key)
		{
			JLabel label = (JLabel)getComponent(index);
			label.setText(l10n.getValue(key + "_TEXT"));
			label.setToolTipText(l10n.getValue(key + "_TOOL_TIP_TEXT"));
		}

		/// <summary>
		/// Looked up again on every call rather than cached, so commits always target the
		/// platform's current first federation. Returns null when there is no model or no
		/// federation.
		/// </summary>
		protected internal virtual FederationProperties getFederation()
		{
			return model != null && model.hasFederations() ? model.getFederations()[0] : null;
		}

		public override void setModel(object model)
		{
			this.model = (PlatformProperties)model;
			base.setModel(model);
			// Every widget is first cleared and enabled or disabled by whether a model exists.
			// Only then, and only with a model, are the values filled in.
			bool enabled = this.model != null;
			for (int i = PLATFORM_TEXT_FIELD; i <= FEDERATION_TEXT_FIELD; i += 2)
			{
				JTextField field = (JTextField)getComponent(i);
				field.setText("");
				field.setEditable(enabled);
			}
			JCheckBox monitoring = (JCheckBox)getComponent(MONITORING_CHECK_BOX);
			JCheckBox dummy = (JCheckBox)getComponent(DUMMY_CHECK_BOX);
			monitoring.setEnabled(enabled);
			dummy.setEnabled(enabled);
			monitoring.setSelected(false);
			dummy.setSelected(false);
			if (!enabled)
			{
				return;
			}
			((JTextField)getComponent(PLATFORM_TEXT_FIELD)).setText(this.model.getName() == null ? "" : this.model.getName());
			FederationProperties federation = getFederation();
			// Without a federation, the federation field stays empty and the monitor box stays
			// unchecked.
			if (federation != null)
			{
				((JTextField)getComponent(FEDERATION_TEXT_FIELD)).setText(federation.getName() == null ? "" : federation.getName());
				// Checked when the federation already holds a service of exactly this class.
				monitoring.setSelected(federation.getService(ClassLiteral<SimpleFederationMonitor>.Value) != null);
			}
			dummy.setSelected(this.model.getService(ClassLiteral<DummyAgent>.Value) != null);
		}

		/// <summary>
		/// Commits the text of a name field to its element; an empty field means no name.
		/// </summary>
		protected internal virtual bool stopEditingName(int index, Named element)
		{
			if (element == null)
			{
				return false;
			}
			// An empty or blank field means no name, so both "" and "  " become null.
			string text = ((JTextField)getComponent(index)).getText().Trim();
			if (text.Length == 0)
			{
				text = null;
			}
			string name = element.getName();
			// The reference test covers two nulls, and Equals covers equal texts. For example, a
			// name "P1" and a field " P1 " trim to the same value, so no edit is made and the
			// result is false.
			if (name == (object)text || (name != null && name.Equals(text)))
			{
				return false;
			}
			// Applied before it is recorded, and the event is fired last, after the element
			// already has the new name.
			ChangeNameUndoableEdit edit = new ChangeNameUndoableEdit(element, text);
			edit.doEdit();
			addEdit(edit);
			listeners.fireModelChanged(element, "name", name, text);
			return true;
		}

		/// <summary>
		/// Adds or removes the service of a class on an element as the check box says.
		/// </summary>
		protected internal virtual bool stopEditingService(int index, ElementProperties element, java.lang.Class serviceClass)
		{
			if (element == null)
			{
				return false;
			}
			// There are four cases. Absent and checked inserts a new
			// ServiceProperties(serviceClass, null). Present and unchecked removes the existing
			// service. The other two cases change nothing and return false.
			bool selected = ((JCheckBox)getComponent(index)).isSelected();
			ServiceProperties service = element.getService(serviceClass);
			if (service == null && selected)
			{
				ServiceProperties newService = new ServiceProperties(serviceClass, null);
				InsertServiceUndoableEdit edit = new InsertServiceUndoableEdit(element, newService);
				edit.doEdit();
				addEdit(edit);
				listeners.fireModelChanged(element, "services", null, newService);
				return true;
			}
			if (service != null && !selected)
			{
				RemoveServiceUndoableEdit edit = new RemoveServiceUndoableEdit(element, service);
				edit.doEdit();
				addEdit(edit);
				listeners.fireModelChanged(element, "services", service, null);
				return true;
			}
			return false;
		}

		/// <summary>
		/// All four commits run even when earlier ones change nothing. The federation ones do
		/// nothing while getFederation is null.
		/// </summary>
		public override bool stopEditing()
		{
			if (model == null)
			{
				return false;
			}
			stopEditingName(PLATFORM_TEXT_FIELD, model);
			stopEditingName(FEDERATION_TEXT_FIELD, getFederation());
			stopEditingService(MONITORING_CHECK_BOX, getFederation(), ClassLiteral<SimpleFederationMonitor>.Value);
			stopEditingService(DUMMY_CHECK_BOX, model, ClassLiteral<DummyAgent>.Value);
			return true;
		}

		public virtual void actionPerformed(ActionEvent @event)
		{
			object source = @event.getSource();
			// Text fields commit here on Enter, and check boxes on every click.
			if (source == getComponent(PLATFORM_TEXT_FIELD))
				stopEditingName(PLATFORM_TEXT_FIELD, model);
			else if (source == getComponent(FEDERATION_TEXT_FIELD))
				stopEditingName(FEDERATION_TEXT_FIELD, getFederation());
			else if (source == getComponent(MONITORING_CHECK_BOX))
				stopEditingService(MONITORING_CHECK_BOX, getFederation(), ClassLiteral<SimpleFederationMonitor>.Value);
			else if (source == getComponent(DUMMY_CHECK_BOX))
				stopEditingService(DUMMY_CHECK_BOX, model, ClassLiteral<DummyAgent>.Value);
			else
				Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this)).warn("Unexpected event :" + @event);
		}

		public virtual void focusGained(FocusEvent @event)
		{
		}

		public virtual void focusLost(FocusEvent @event)
		{
			// Only the two text fields registered for focus events.
			object source = @event.getSource();
			if (source == getComponent(PLATFORM_TEXT_FIELD))
				stopEditingName(PLATFORM_TEXT_FIELD, model);
			else if (source == getComponent(FEDERATION_TEXT_FIELD))
				stopEditingName(FEDERATION_TEXT_FIELD, getFederation());
		}

	}
}
