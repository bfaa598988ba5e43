/*
 * A Swing form for viewing and editing one illocution scheme: its name, illocution particle,
 * sender, receiver, content and time variable. updatePane first picks a text formatter from the
 * main dialogical framework's language. It then detaches the inherited changeListener, fills every
 * field from the scheme, and reattaches the listener, so filling the fields does not notify it.
 * updateMasData runs the other way: it trims each field and parses it through the same formatter
 * into the stored scheme, then tells the tree view. updateData calls dataUpdated only when that
 * write-back succeeds.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
using java.util;
using javax.swing;
using es.quatavan.welvinia.melbevan.islander.formatters;
namespace es.quatavan.welvinia.melbevan.islander
{
	[System.Serializable]
	public class InspectIllocutionSchemePane : AbstractInspectPane
	{
		/// <summary>
		/// The scheme being edited, set only by updatePane with a non-null argument; while it is
		/// null, updateMasData writes nothing and returns true.
		/// </summary>
		private IllocutionScheme iScheme;
		private JTextField nameField;
		private JComboBox illocParticleCombo;
		private JTextField senderField;
		private JTextField receiverField;
		private JTextArea contentTextArea;
		private JTextField timeField;
		/// <summary>
		/// Converts model patterns to text and back; stays null until updateFormatter sees language
		/// 1 or 2.
		/// </summary>
		protected internal TypePatternToStringFormatter formatter;
		private void  initGUI()
		{
			setBorder(GUIConstants.BORDER);
			setLayout(new BoxLayout(this, BoxLayout.Y_AXIS));
			
			JLabel nameLabel = new JLabel("Name:");
			// Alignment 0.0 puts every component on the left edge of the vertical box.
			nameLabel.setAlignmentX((float) 0.0);
			
			nameField = new JTextField(50);
			nameField.setAlignmentX((float) 0.0);
			// Capping the maximum size at the preferred size stops BoxLayout from stretching the
			// field to fill extra height.
			nameField.setMaximumSize(nameField.getPreferredSize());
			
			JLabel illocPartLabel = new JLabel("Illocution Particle:");
			
			illocParticleCombo = new JComboBox();
			illocParticleCombo.setAlignmentX((float) 0.0);
			// Editable, so a particle not offered by any framework can still be typed.
			illocParticleCombo.setEditable(true);
			illocParticleCombo.setMaximumSize(illocParticleCombo.getPreferredSize());
			
			JLabel senderLabel = new JLabel("Sender:");
			senderField = new JTextField(50);
			senderField.setAlignmentX((float) 0.0);
			senderField.setMaximumSize(senderField.getPreferredSize());
			
			JLabel receiverLabel = new JLabel("Receiver:");
			receiverField = new JTextField(50);
			receiverField.setAlignmentX((float) 0.0);
			receiverField.setMaximumSize(receiverField.getPreferredSize());
			
			JLabel contentLabel = new JLabel("Content (CL-expr):");
			// No maximum size is set here, so the content area is the component that absorbs the
			// spare vertical space.
			contentTextArea = new JTextArea();
			contentTextArea.setAlignmentX((float) 0.0);
			
			JLabel timeLabel = new JLabel("Time:");
			timeField = new JTextField(50);
			timeField.setAlignmentX((float) 0.0);
			timeField.setMaximumSize(timeField.getPreferredSize());

			add(nameLabel);
			add(nameField);
			add(Box.createRigidArea(GUIConstants.V_SEPARATOR));
				
			add(illocPartLabel);
			add(illocParticleCombo);
			add(Box.createRigidArea(GUIConstants.V_SEPARATOR));
			
			add(senderLabel);
			add(senderField);
			add(Box.createRigidArea(GUIConstants.V_SEPARATOR));
			
			add(receiverLabel);
			add(receiverField);
			add(Box.createRigidArea(GUIConstants.V_SEPARATOR));
			
			add(contentLabel);
			add(contentTextArea);
			add(Box.createRigidArea(GUIConstants.V_SEPARATOR));
			
			add(timeLabel);
			add(timeField);
		}
		
		/// <summary>
		/// Builds a new formatter only when the language asks for a different formatter type, e.g.
		/// language 2 with a Lisp formatter already set does nothing. With no framework or another
		/// language value, whatever formatter is already set stays, which is null on the first
		/// call.
		/// </summary>
		protected internal virtual void  updateFormatter()
		{
			MELBEVANModelFactories ff = islander.getEditorsFactory().getFactories();
			DialogicalFramework df = getDialogicalFramework();
			
			if (!(formatter is TypePatternToStringLispFormatter) && df != null && df.getLanguage() == 2)
			{
				formatter = new TypePatternToStringLispFormatter(ff.getPatternFactory(), ff.getInstanceFactory());
			}
			else if (!(formatter is TypePatternToStringPrologFormatter) && df != null && df.getLanguage() == 1)
			{
				formatter = new TypePatternToStringPrologFormatter(ff.getPatternFactory(), ff.getInstanceFactory());
			}
		}
		
		/// <summary>
		/// Must detach exactly what addListenersToComponents attaches; the editable combo's text is
		/// watched through its editor component's document.
		/// </summary>
		private void  removeListenersToComponents()
		{
			nameField.removeActionListener(changeListener);
			nameField.getDocument().removeDocumentListener(changeListener);
			
			illocParticleCombo.removeActionListener(changeListener);
			((JTextField) illocParticleCombo.getEditor().getEditorComponent()).getDocument().removeDocumentListener(changeListener);
			
			senderField.removeActionListener(changeListener);
			senderField.getDocument().removeDocumentListener(changeListener);
			
			receiverField.removeActionListener(changeListener);
			receiverField.getDocument().removeDocumentListener(changeListener);
			
			contentTextArea.getDocument().removeDocumentListener(changeListener);
			
			timeField.removeActionListener(changeListener);
			timeField.getDocument().removeDocumentListener(changeListener);
		}
		
		/// <summary>
		/// Produces "name role" joined by one space, the shape toAgentPattern splits. If formatting
		/// the role throws, the dialog is shown and the partial text, e.g. "a ", is returned.
		/// </summary>
		protected internal virtual System.String toString(AgentPattern pattern)
		{
			if (pattern == null)
				return "";
			
			System.Text.StringBuilder formattedValue = new System.Text.StringBuilder();
			try
			{
				formattedValue.Append(formatter.toString(pattern.getAgentName()));
				formattedValue.Append(" ");
				formattedValue.Append(formatter.toString(pattern.getAgentRole()));
			}
			catch (FormatException e)
			{
				JOptionPane.showMessageDialog(this, "Can't format the agent pattern because:\n" + e.getMessage(), "\nCan't format.", JOptionPane.ERROR_MESSAGE);
			}
			
			return formattedValue.ToString();
		}
		
		protected internal virtual void  updateContentTextArea(IllocutionScheme illocution)
		{
			try
			{
				contentTextArea.setText(formatter.toString(illocution.getContent()));
				contentTextArea.setCaretPosition(0);
			}
			catch (FormatException e)
			{
				JOptionPane.showMessageDialog(this, "Can't format the content of an illocution scheme, because:\n" + e.getMessage(), "\nCan't format.", JOptionPane.ERROR_MESSAGE);
				// On failure the area keeps its previous text, which is then selected.
				System.String text = contentTextArea.getText();
				contentTextArea.select(0, text.Length - 1);
			}
		}
		
		protected internal virtual void  updateTimeField(IllocutionScheme illocution)
		{
			try
			{
				// A scheme with no time variable is shown as an empty field.
				if (illocution.getTimeVariable() != null)
				{
					timeField.setText(formatter.toString(illocution.getTimeVariable()));
				}
				else
					timeField.setText("");
			}
			catch (FormatException e)
			{
				JOptionPane.showMessageDialog(this, "Can't format the time variable of an illocution scheme, because:\n" + e.getMessage(), "\nCan't format.", JOptionPane.ERROR_MESSAGE);
			}
		}

		private void  addListenersToComponents()
		{
			nameField.addActionListener(changeListener);
			nameField.getDocument().addDocumentListener(changeListener);
			
			illocParticleCombo.addActionListener(changeListener);
			((JTextField) illocParticleCombo.getEditor().getEditorComponent()).getDocument().addDocumentListener(changeListener);
			
			senderField.addActionListener(changeListener);
			senderField.getDocument().addDocumentListener(changeListener);
			
			receiverField.addActionListener(changeListener);
			receiverField.getDocument().addDocumentListener(changeListener);
			
			contentTextArea.getDocument().addDocumentListener(changeListener);
			
			timeField.addActionListener(changeListener);
			timeField.getDocument().addDocumentListener(changeListener);
		}

		protected internal virtual DialogicalFramework getDialogicalFramework()
		{
			// Each link of the chain is checked, so a missing project, institution or main
			// performative structure yields null rather than an exception.
			if (islander == null || islander.getIslanderProject() == null || islander.getIslanderProject().getEInstitution() == null || islander.getIslanderProject().getEInstitution().getMainPerformativeStructure() == null)
			{
				return null;
			}
			else
			{
				IslanderProject ip = islander.getIslanderProject();
				DialogicalFramework df = ip.getEInstitution().getMainPerformativeStructure().getDialogicalFramework();
				return df;
			}
		}

		public InspectIllocutionSchemePane(Islander islander, InspectPane inspectPane):base(islander, inspectPane)
		{
			// No formatter exists until updatePane calls updateFormatter.
			formatter = null;
			
			initGUI();
		}

		public virtual void  updatePane(IllocutionScheme iScheme)
		{
			// Runs even for a null scheme, so the formatter follows the current framework's
			// language.
			updateFormatter();

			if (iScheme != null)
			{
				this.iScheme = iScheme;

				removeListenersToComponents();
				
				nameField.setText(iScheme.getName());
				
				// The set merges the particles of every dialogical framework in the current
				// institution and drops duplicates; its iteration order, and so the combo order,
				// is not fixed.
				HashSet illocParticles = new HashSet();
				Iterator it = islander.getCurrentEInstitution().getDialogicalFrameworks().iterator();
				while (it.hasNext())
				{
					DialogicalFramework df = (DialogicalFramework) it.next();
					illocParticles.addAll(df.getParticles());
				}
				illocParticleCombo.removeAllItems();
				it = illocParticles.iterator();
				while (it.hasNext())
				{
					illocParticleCombo.addItem(it.next());
				}
				System.String illocutionParticle = iScheme.getIllocutionParticle();
				// A null particle is shown as an empty selection, which updateMasData maps back to
				// null.
				if (illocutionParticle == null)
					illocParticleCombo.setSelectedItem("");
				else
					illocParticleCombo.setSelectedItem(illocutionParticle);
				
				// Without a formatter, the sender, receiver, content and time fields are not
				// refreshed and keep the text of the previous scheme.
				if (formatter != null)
				{
					senderField.setText(toString(iScheme.getSender()));
					receiverField.setText(toString(iScheme.getReceiver()));
					updateContentTextArea(iScheme);
					updateTimeField(iScheme);
				}
				else
				{
					JOptionPane.showMessageDialog(this, "Can't update the view because no language is selected \nin the dialogical framework that depends the illocution scheme.", "Empty language.", JOptionPane.ERROR_MESSAGE);
				}
				
				// Reattached only after all fields hold the new scheme's values.
				addListenersToComponents();
			}
		}

		public override void  updateData()
		{
			// dataUpdated is skipped when parsing fails, so the caller is only told about a
			// complete write-back.
			if (updateMasData())
				dataUpdated();
		}

		public virtual bool  updateMasData()
		{
			if (iScheme != null)
			{
				System.String name = nameField.getText().Trim();
				// A blank or whitespace-only name is stored as null.
				if (name.Equals(""))
				{
					iScheme.setName(null);
				}
				else
				{
					iScheme.setName(name);
				}

				System.String illocutionParticle = ((System.String) illocParticleCombo.getSelectedItem()).Trim();
				if (illocutionParticle.Equals(""))
				{
					iScheme.setIllocutionParticle(null);
				}
				else
				{
					iScheme.setIllocutionParticle(illocutionParticle);
				}

				// Name and particle are already written to the scheme at this point, even when
				// this check then returns false.
				if (formatter == null)
				{
					JOptionPane.showMessageDialog(this, "Can't get the data of the view because no language is selected \nin the dialogical framework that depends the illocution scheme.", "Empty language.", JOptionPane.ERROR_MESSAGE);
					return false;
				}
				// Fields are parsed in order; if one throws, the setters before it have already
				// changed the scheme and the ones after it have not.
				try
				{
					iScheme.setSender(toAgentPattern(senderField.getText().Trim()));
					iScheme.setReceiver(toAgentPattern(receiverField.getText().Trim()));
					iScheme.setContent(formatter.toTypePattern(contentTextArea.getText().Trim()));
					iScheme.setTimeVariable(formatter.toVariablePattern(timeField.getText().Trim()));
				}
				catch (FormatException e)
				{
					JOptionPane.showMessageDialog(this, "Can't obtain the data of the illocution scheme pane, because:\n" + e.getMessage(), "\nCan't get data of the view.", JOptionPane.ERROR_MESSAGE);
					return false;
				}
				
				// Reached only when every field parsed.
				islander.getTreeModelView().updated(iScheme);
			}
			
			// Also true when no scheme is loaded.
			return true;
		}
		
		/// <summary>
		/// Splits at the first space: "a b c" gives agent name "a" and role "b c", and text with no
		/// space sets only the name. Empty text returns null, so an empty sender or receiver field
		/// clears that pattern. Any FormatException from the formatter reaches the caller.
		/// </summary>
		protected internal virtual AgentPattern toAgentPattern(System.String value)
		{
			if (value == null || "".Equals(value))
				return null;

			MELBEVANModelFactories ff = islander.getEditorsFactory().getFactories();
			AgentPattern pattern = ff.getPatternFactory().buildAgentPattern();
			
			int i = value.IndexOf(" ");
			if (i != - 1)
			{
				pattern.setAgentName(formatter.toTypePattern(value.Substring(0, (i) - (0))));
				// Trim removes the separating space and any extra spaces before the role.
				pattern.setAgentRole(formatter.toTypePattern(value.Substring(i).Trim()));
			}
			else
			{
				pattern.setAgentName(formatter.toTypePattern(value));
			}
			return pattern;
		}
	}
}
