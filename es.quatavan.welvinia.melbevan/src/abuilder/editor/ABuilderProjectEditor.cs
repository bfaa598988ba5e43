/*
 * Edits the name and text description of an ABuilderProject with a name field and a scrolled
 * description area on a grid. buildComponents creates the widgets and registers this object as
 * their action and focus listener, localize sets captions and tooltips, and setModel copies the
 * model's values in, making both widgets read-only when there is no project. Commits run on Enter
 * in the name field, on focus loss, or through stopEditing; each trims the text, maps blank to
 * null and, only when the value differs, builds an undoable edit, calls doEdit on it, passes it to
 * addEdit and then calls fireModelChanged with a property key and the old and new values.
 * getNameTextField exposes the name field to other code.
 */
using System;
using java.lang;
using javax.swing;
using javax.swing.text;
using java.awt;
using java.awt.@event;
using java.util;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.undo;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	[Implements(new string[] { "java.awt.event.ActionListener", "java.awt.event.FocusListener" })]
	[Serializable]
	public class ABuilderProjectEditor : AbstractABuilderPanelEditor, ActionListener, FocusListener
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			193,
			139,
			141,
			108,
			141,
			130,
			108,
			208,
			141,
			102,
			104,
			110,
			194,
			226,
			69
		})]
		public virtual bool stopEditingName()
		{
			// false means nothing was committed, either because no project is set or because the
			// trimmed text equals the stored name.
			if (model != null)
			{
				JTextField textField = (JTextField)getComponent(NAME_TEXT_FIELD);
				string text = textField.getText().Trim();
				// Blank input is stored as null, so " " clears the name rather than saving an
				// empty string.
				if ("" == text)
				{
					text = null;
				}
				string name = model.getName();
				// Both values may be null. Example: stored "Foo" and field "Foo  " trim to equal,
				// so false is returned; stored null and an empty field also match.
				if (text != name && (text == null || !text.Equals(name)))
				{
					// The edit is built from the model and new text only, and setName is never
					// called here, so applying the change is left to doEdit; addEdit runs only
					// after doEdit returns.
					ChangeNameUndoableEdit changeNameUndoableEdit = new ChangeNameUndoableEdit(model, text);
					changeNameUndoableEdit.doEdit();
					addEdit(changeNameUndoableEdit);
					// Listeners receive the key "name" with the old and new values, either of
					// which may be null, after the edit has been recorded.
					fireModelChanged("name", name, text);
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
			234,
			139,
			173,
			145,
			108,
			141,
			130,
			108,
			240,
			70,
			238,
			69,
			103,
			105,
			110,
			194,
			226,
			69
		})]
		public virtual bool stopEditingDescription()
		{
			if (model != null)
			{
				JScrollPane scrollPane = (JScrollPane)getComponent(DESCRIPTION_SCROLL_PANE);
				JTextArea textArea = (JTextArea)scrollPane.getViewport().getView();
				// The area is fetched through the viewport because that child is the scroll pane, not
				// the area.
				string text = textArea.getText().Trim();
				// Same blank-to-null rule as for the name: whitespace-only text stores a null
				// description.
				if ("" == text)
				{
					text = null;
				}
				string textDescription = model.getTextDescription();
				// Example: stored "notes" and area text "notes\n" trim to equal, so no edit is
				// made and false is returned.
				if (text != textDescription && (text == null || !text.Equals(textDescription)))
				{
					ChangeTextDescriptionUndoableEdit changeTextDescriptionUndoableEdit = new ChangeTextDescriptionUndoableEdit(model, text);
					changeTextDescriptionUndoableEdit.doEdit();
					addEdit(changeTextDescriptionUndoableEdit);
					// Uses the key "description", while the getter read above is
					// getTextDescription.
					fireModelChanged("description", textDescription, text);
					return true;
				}
				return false;
			}
			return false;
		}

		// Passes the builder and project to the base class; this class adds nothing of its own
		// here.
		[LineNumberTable(new byte[]
		{
			97,
			136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ABuilderProjectEditor(AgentBuilder agentBuilder, ABuilderProject project) : base(agentBuilder, project)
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
			// One constraints object is reused for all three adds, so the 5-pixel insets and west
			// anchor carry over to every component unless reset.
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			gridBagConstraints.insets = new Insets(5, 5, 5, 5);
			gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
			// The RELATIVE gridwidth below makes the label next-to-last in row 0.
			gridBagConstraints.anchor = GridBagConstraints.WEST;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.weightx = 0f;
			gridBagConstraints.weighty = 0f;
			gridBagConstraints.gridwidth = GridBagConstraints.RELATIVE;
			add(new JLabel(), gridBagConstraints, NAME_LABEL);
			JTextField jTextField = new JTextField();
			jTextField.addActionListener(this);
			jTextField.addFocusListener(this);
			gridBagConstraints.gridx++;
			gridBagConstraints.weightx = 1f;
			// The name field is last in its row so the description starts on a new one.
			gridBagConstraints.gridwidth = GridBagConstraints.REMAINDER;
			add(jTextField, gridBagConstraints, NAME_TEXT_FIELD);
			JTextArea jTextArea = new JTextArea();
			jTextArea.addFocusListener(this);
			JScrollPane jScrollPane = new JScrollPane(jTextArea);
			// Row 1, column 0: the description sits under the label and, with REMAINDER width and
			// height, takes the rest of the grid.
			gridBagConstraints.gridy++;
			gridBagConstraints.gridx = 0;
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
			209
		})]
		protected internal override void localize(DoubleResourceBundle l10n)
		{
			// The label text and tooltip come from NAME_TEXT and NAME_TOOL_TIP_TEXT; the
			// description's caption is the title of its etched border.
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
			118,
			108,
			135,
			109,
			173,
			145,
			139,
			103,
			108,
			131,
			201,
			171,
			103,
			109,
			132,
			202,
			171,
			130,
			107,
			103,
			107,
			167
		})]
		public override void setModel(object model)
		{
			// The cast throws if model is not an ABuilderProject; null passes and leads to the
			// read-only branch.
			this.model = (ABuilderProject)model;
			base.setModel(model);
			JTextField jTextField = (JTextField)getComponent(NAME_TEXT_FIELD);
			JScrollPane jScrollPane = (JScrollPane)getComponent(DESCRIPTION_SCROLL_PANE);
			JTextArea jTextArea = (JTextArea)jScrollPane.getViewport().getView();
			if (this.model != null)
			{
				// Editability is switched back on here because the no-model branch turns it off.
				jTextField.setEditable(true);
				string name = this.model.getName();
				// Null is shown as empty text, which the commit methods turn back into null, so an
				// untouched field records no edit.
				if (name != null)
				{
					jTextField.setText(name);
				}
				else
				{
					jTextField.setText("");
				}
				jTextArea.setEditable(true);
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
				// With no project both widgets are cleared and made read-only, so nothing can be
				// typed that the commit methods would then ignore.
				jTextField.setText("");
				jTextField.setEditable(false);
				jTextArea.setText("");
				jTextArea.setEditable(false);
			}
		}

		[LineNumberTable(new byte[]
		{
			160,
			173,
			136,
			103,
			103,
			162
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool stopEditing()
		{
			// Returns true whenever a project is set, whether or not anything changed; name is
			// committed before description, so up to two edits and two notifications follow in
			// that order.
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
			31,
			135
		})]
		public virtual void actionPerformed(ActionEvent @event)
		{
			// Only the name field registers this as an action listener, so this runs on Enter in
			// that field.
			stopEditingName();
		}

		public virtual void focusGained(FocusEvent @event)
		{
		}

		[LineNumberTable(new byte[]
		{
			161,
			57,
			103,
			138,
			201,
			167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void focusLost(FocusEvent @event)
		{
			object source = @event.getSource();
			// Any other source is taken as the description area, the only other widget this
			// listens to for focus.
			if (source == getComponent(NAME_TEXT_FIELD))
			{
				stopEditingName();
			}
			else
			{
				stopEditingDescription();
			}
		}

		[LineNumberTable(444)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual JTextField getNameTextField()
		{
			// The cast assumes buildComponents has already added the text field at this index.
			return (JTextField)getComponent(NAME_TEXT_FIELD);
		}

		// These indexes are used by add in buildComponents and by getComponent elsewhere; they
		// follow the order in which the three components are added.
		public const int NAME_LABEL = 0;

		public const int NAME_TEXT_FIELD = 1;

		public const int DESCRIPTION_SCROLL_PANE = 2;

		// Typed copy of the object given to setModel; null means no project is loaded and the
		// widgets are read-only.
		protected internal ABuilderProject model;
	}
}
