/*
 * Edits the name and text description of an ABuilderExperiment through a one-line name field and a
 * scrolled description area laid out on a grid. buildComponents creates the widgets and registers
 * this object as their listener, localize sets the label, tooltips and the description border
 * title, and setModel copies the model's values into the widgets, showing null as empty text.
 * Changes flow back when Enter is pressed in the name field, when either widget loses focus, or
 * through stopEditing. Each commit trims the text, turns blank text into null and, only when the
 * value differs, sets it on the model and hands an undoable edit holding the old and new value to
 * addEdit. setModel, localize and the commit methods all fetch the widgets by the index constants,
 * so they depend on buildComponents having added them.
 */
using System;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.text;
using java.awt;
using java.awt.@event;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.undo;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	[Implements(new string[] { "java.awt.event.ActionListener", "java.awt.event.FocusListener" })]
	[Serializable]
	public class ABuilderExperimentEditor : AbstractABuilderPanelEditor, ActionListener, FocusListener
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			188,
			139,
			141,
			108,
			141,
			130,
			108,
			208,
			108,
			116,
			194,
			226,
			69
		})]
		public virtual bool stopEditingName()
		{
			// false means nothing was committed, either because no experiment is set or because
			// the field already matches the stored name.
			if (model != null)
			{
				JTextField textField = (JTextField)getComponent(NAME_TEXT_FIELD);
				string text = textField.getText().Trim();
				// Blank or all-whitespace input is stored as null, so clearing the field removes
				// the name instead of saving an empty string; "   " trims to "" and becomes null.
				if ("" == text)
				{
					text = null;
				}
				string name = model.getName();
				// Both sides may be null. Example: stored "Foo" and field " Foo " trim to equal
				// values, so no edit is made and false is returned; an empty field with stored
				// "Foo" gives null, which differs, so the name is cleared.
				if (text != name && (text == null || !text.Equals(name)))
				{
					// addEdit follows setName, so if the setter throws, no edit is recorded; the
					// edit carries the previous name so the change can be reverted.
					model.setName(text);
					addEdit(new ChangeNameUndoableEdit(name, model, text));
					return true;
				}
				return false;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			226,
			139,
			173,
			145,
			108,
			141,
			130,
			108,
			240,
			71,
			108,
			244,
			71,
			194,
			226,
			69
		})]
		public virtual bool stopEditingDescription()
		{
			// Applies the same trim, blank-to-null and compare rules as stopEditingName, but to
			// the description text.
			if (model != null)
			{
				JScrollPane scrollPane = (JScrollPane)getComponent(DESCRIPTION_SCROLL_PANE);
				// The component stored under DESCRIPTION_SCROLL_PANE is the scroll pane, so the
				// text area is reached through its viewport view.
				JTextArea textArea = (JTextArea)scrollPane.getViewport().getView();
				string text = textArea.getText().Trim();
				if ("" == text)
				{
					text = null;
				}
				string textDescription = model.getTextDescription();
				if (text != textDescription && (text == null || !text.Equals(textDescription)))
				{
					model.setTextDescription(text);
					addEdit(new ChangeTextDescriptionUndoableEdit(textDescription, model, text));
					return true;
				}
				return false;
			}
			return false;
		}

		// Passes the builder and experiment to the base class; this class adds nothing of its own
		// here.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			96,
			136
		})]
		public ABuilderExperimentEditor(AgentBuilder agentBuilder, ABuilderExperiment project) : base(agentBuilder, project)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			111,
			134,
			111,
			103,
			104,
			103,
			103,
			108,
			108,
			103,
			141,
			102,
			103,
			103,
			110,
			108,
			103,
			137,
			102,
			103,
			103,
			110,
			103,
			108,
			103,
			103,
			103,
			137
		})]
		protected internal override void buildComponents()
		{
			// One constraints object is reused for all three adds, so later components keep the
			// 5-pixel insets, west anchor and any field not reset before their add.
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			gridBagConstraints.insets = new Insets(5, 5, 5, 5);
			// The label stays left and only stretches sideways.
			gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
			gridBagConstraints.anchor = GridBagConstraints.WEST;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.weightx = 0f;
			gridBagConstraints.weighty = 0f;
			// The label is next-to-last in its row, leaving the rest of the row to the name field.
			gridBagConstraints.gridwidth = GridBagConstraints.RELATIVE;
			add(new JLabel(), gridBagConstraints, NAME_LABEL);
			JTextField jTextField = new JTextField();
			jTextField.addActionListener(this);
			jTextField.addFocusListener(this);
			gridBagConstraints.gridx++;
			gridBagConstraints.weightx = 1f;
			// The field ends the row, so the next component starts a new row.
			gridBagConstraints.gridwidth = GridBagConstraints.REMAINDER;
			add(jTextField, gridBagConstraints, NAME_TEXT_FIELD);
			JTextArea jTextArea = new JTextArea();
			jTextArea.addFocusListener(this);
			JScrollPane jScrollPane = new JScrollPane(jTextArea);
			// Row 1, column 0: the description sits under the label and, with REMAINDER width and
			// height, spans the rest of the grid.
			gridBagConstraints.gridy++;
			gridBagConstraints.gridx = 0;
			// Weighty 1 and fill BOTH let the description take all spare height and width.
			gridBagConstraints.weighty = 1f;
			gridBagConstraints.fill = GridBagConstraints.BOTH;
			gridBagConstraints.gridwidth = GridBagConstraints.REMAINDER;
			gridBagConstraints.gridheight = GridBagConstraints.REMAINDER;
			add(jScrollPane, gridBagConstraints, DESCRIPTION_SCROLL_PANE);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			87,
			109,
			113,
			145,
			173,
			251,
			70,
			139
		})]
		protected internal override void localize(DoubleResourceBundle l10n)
		{
			// The description has no label of its own; its caption comes from the titled etched
			// border set on the scroll pane below.
			JLabel jLabel = (JLabel)getComponent(NAME_LABEL);
			jLabel.setText(l10n.getValue("NAME_TEXT"));
			jLabel.setToolTipText(l10n.getValue("NAME_TOOL_TIP_TEXT"));
			JScrollPane jScrollPane = (JScrollPane)getComponent(DESCRIPTION_SCROLL_PANE);
			jScrollPane.setBorder(BorderFactory.createTitledBorder(BorderFactory.createEtchedBorder(), l10n.getValue("DESCRIPTION_TEXT")));
			jScrollPane.setToolTipText(l10n.getValue("DESCRIPTION_TOOL_TIP_TEXT"));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			116,
			108,
			135,
			109,
			173,
			145,
			136,
			108,
			131,
			201,
			171,
			109,
			132,
			202,
			171,
			130,
			107,
			171
		})]
		public override void setModel(object model)
		{
			// The cast throws if model is not an ABuilderExperiment; null passes and leads to the
			// branch that clears both widgets.
			this.model = (ABuilderExperiment)model;
			base.setModel(model);
			JTextField jTextField = (JTextField)getComponent(NAME_TEXT_FIELD);
			JScrollPane jScrollPane = (JScrollPane)getComponent(DESCRIPTION_SCROLL_PANE);
			JTextArea jTextArea = (JTextArea)jScrollPane.getViewport().getView();
			if (this.model != null)
			{
				string name = this.model.getName();
				// Null is shown as empty text, which the commit methods turn back into null, so
				// leaving a widget untouched records no edit.
				if (name != null)
				{
					jTextField.setText(name);
				}
				else
				{
					jTextField.setText("");
				}
				string textDescription = this.model.getTextDescription();
				if (textDescription != null)
				{
					jTextArea.setText(textDescription);
				}
				else
				{
					jTextArea.setText("");
				}
			}
			else
			{
				jTextField.setText("");
				jTextArea.setText("");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			167,
			136,
			103,
			103,
			194
		})]
		public override bool stopEditing()
		{
			// Returns true whenever a model exists, whether or not anything changed; name is
			// committed before description, so up to two edits are added in that order.
			if (model != null)
			{
				stopEditingName();
				stopEditingDescription();
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			24,
			135
		})]
		public virtual void actionPerformed(ActionEvent @event)
		{
			// Only the name field registers this as an action listener, so this runs when Enter is
			// pressed there.
			stopEditingName();
		}

		public virtual void focusGained(FocusEvent @event)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			50,
			103,
			138,
			201,
			167
		})]
		public virtual void focusLost(FocusEvent @event)
		{
			object source = @event.getSource();
			// Any focus loss not from the name field is treated as the description area, the only
			// other widget this listens to.
			if (source == getComponent(NAME_TEXT_FIELD))
			{
				stopEditingName();
			}
			else
			{
				stopEditingDescription();
			}
		}

		// These indexes are passed to add in buildComponents and to getComponent elsewhere; they
		// follow the order in which the three components are added.
		public const int NAME_LABEL = 0;

		public const int NAME_TEXT_FIELD = 1;

		public const int DESCRIPTION_SCROLL_PANE = 2;

		// Typed copy of the object given to setModel; null means no experiment is being edited.
		protected internal ABuilderExperiment model;
	}
}
