namespace es.quatavan.welvinia.melbevan.islander.views
{
	using System;

	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

	using IllocutionPattern = es.quatavan.welvinia.melbevan.common.model.IllocutionPattern;
	using IllocutionScheme = es.quatavan.welvinia.melbevan.common.model.IllocutionScheme;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	using SceneArcAction = es.quatavan.welvinia.melbevan.common.model.SceneArcAction;
	using SceneMessageAction = es.quatavan.welvinia.melbevan.common.model.SceneMessageAction;
	using SceneTimeOutAction = es.quatavan.welvinia.melbevan.common.model.SceneTimeOutAction;
	using AgentPattern = es.quatavan.welvinia.melbevan.common.model.AgentPattern;
	using TypePattern = es.quatavan.welvinia.melbevan.common.model.TypePattern;
	using VariablePattern = es.quatavan.welvinia.melbevan.common.model.VariablePattern;

	using SceneArcController = es.quatavan.welvinia.melbevan.islander.controllers.SceneArcController;
	using FormatException = es.quatavan.welvinia.melbevan.islander.FormatException;
	using TypePatternToStringFormatter = es.quatavan.welvinia.melbevan.islander.formatters.TypePatternToStringFormatter;

	
	using StreamingContext = System.Runtime.Serialization.StreamingContext;
	using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
	using Serializable = System.SerializableAttribute;
	using ActionEvent = java.awt.@event.ActionEvent;
	using ActionListener = java.awt.@event.ActionListener;
	using Component = java.awt.Component;
	using Dimension = java.awt.Dimension;
	using AbstractCellEditor = javax.swing.AbstractCellEditor;
	using BoxLayout = javax.swing.BoxLayout;
	using JButton = javax.swing.JButton;
	using JLabel = javax.swing.JLabel;
	using JOptionPane = javax.swing.JOptionPane;
	using JPanel = javax.swing.JPanel;
	using JScrollPane = javax.swing.JScrollPane;
	using JTable = javax.swing.JTable;
	using JTextArea = javax.swing.JTextArea;
	using TableCellEditor = javax.swing.table.TableCellEditor;
	using IllegalArgumentException = java.lang.IllegalArgumentException;
	using StringBuffer = java.lang.StringBuffer;
	using Locale = java.util.Locale;
	
	/// <summary>
	/// <para><code>CellEditor</code> component of a cell in a table dedicated to
	/// scene arc actions.</para>
	/// </summary>
	/// <seealso cref="SceneArcAction">
	/// </seealso>
	/// <seealso cref="SceneArcActionContentCellRenderer">
	/// </seealso>
	[@Serializable()]
	public class SceneArcActionContentCellEditor:AbstractCellEditor, TableCellEditor, ActionListener
	{
		/// <summary>The current locale-sentitive resource bundle used 
		/// to format the content of the action.
		/// </summary>
		protected internal DoubleResourceBundle l10nResources;
		
		/// <summary>The controller where the panel will get the data. </summary>
		protected internal SceneArcController controller;
		
		/// <summary>The action currently being edited. </summary>
		protected internal SceneArcAction editingAction;
		
		/// <summary>The content currently beign edited, usually a <code>SceneArcAction</code> content object. </summary>
		protected internal System.Object editingContent;
		
		/// <summary>The button that displays the action contents. </summary>
		protected internal JButton button;
		
		/// <summary>Formats the content of a scene arc action as a string. </summary>
		/// <param name="action">The action to format.</param>
		/// <returns>The string representation of the action content.</returns>
		public virtual System.String formatSceneArcActionContent(SceneArcAction action)
		{
			if (action is SceneTimeOutAction)
			{
				SceneTimeOutAction ta = (SceneTimeOutAction) action;
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				// The brackets are always written, so a null expression shows as "[]".
				buffer.Append("[");
				System.String timeOutExpression = ta.getTimeOutExpression();
				if (timeOutExpression != null)
				{
					buffer.Append(timeOutExpression);
				}
				buffer.Append("]");
				return buffer.ToString();
			}
			else if (action is SceneMessageAction)
			{
				SceneMessageAction ma = (SceneMessageAction) action;
				IllocutionPattern pattern = ma.getMessagePattern();
				// A message action without a pattern shows an empty label.
				if (pattern == null)
				{
					return "";
				}
				if (pattern is IllocutionScheme)
				{
					IllocutionScheme scheme = (IllocutionScheme) pattern;
					System.Text.StringBuilder buffer = new System.Text.StringBuilder();
					buffer.Append(scheme.getName());
					buffer.Append(":");
					// A scheme whose pattern cannot be formatted still shows its name and a colon,
					// for example "name:", instead of failing.
					try
					{
						buffer.Append(toString(pattern));
					}
					catch (FormatException)
					{
					}
					return buffer.ToString();
				}
				else
				{
					System.String retValue = null;
					// Unlike schemes, a plain pattern that cannot be formatted is an error. The
					// FormatException is kept as the cause of the IllegalArgumentException.
					try
					{
						retValue = toString(pattern);
					}
					catch (FormatException t)
					{
						IllegalArgumentException iae = new IllegalArgumentException("Can not format the content of the action '" + action + "'.");
						iae.initCause(t);
						throw iae;
					}
					return retValue;
				}
			}
			// Only time-out and message actions can be formatted; any other action type is
			// rejected.
			throw new IllegalArgumentException("Does not known how to format the content of the action '" + action + "'.");
		}
		
		/// <summary>Displays a special editor for the expression contained in the <code>timeOut</code> tag. </summary>
		/// <param name="expression">The expression to edit.</param>
		protected internal virtual System.String showTimeOutExpressionEditor(System.String expression)
		{
			JTextArea textArea = new JTextArea();
			textArea.setText(expression);
			textArea.setToolTipText(l10nResources.getValue("TIME_OUT_EXPRESSION_TOOL_TIP_TEXT"));
			JScrollPane scrollPane = new JScrollPane(textArea);
			scrollPane.setPreferredSize(new Dimension(l10nResources.getIntValue("TIME_OUT_EXPRESSION_TEXT_AREA_WIDTH"), l10nResources.getIntValue("TIME_OUT_EXPRESSION_TEXT_AREA_HEIHT")));
			System.Int32 action = JOptionPane.showConfirmDialog(this.button, scrollPane, l10nResources.getValue("TIME_OUT_EXPRESSION_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			if (action == JOptionPane.OK_OPTION)
			{
				// Text is trimmed, and blank or whitespace-only text is stored as null, meaning no
				// expression; for example "  x " becomes "x".
				System.String answer = textArea.getText().Trim();
				if ("".Equals(answer))
				{
					return null;
				}
				else
				{
					return answer;
				}
			}
			// Cancel or closing the dialog keeps the previous expression.
			return expression;
		}
		
		/// <summary>Displays a special editor for the illocution scheme pattern contained
		/// in a <code>message</code> tag. </summary>
		/// <param name="scheme">The scheme to edit.</param>
		/// <returns>The built <code>IllocutionScheme</code>, or null if any errors
		/// occurred when creating the associated pattern.</returns>
		public virtual IllocutionScheme showMessageSchemeEditor(IllocutionScheme scheme)
		{
			JPanel panel = new JPanel();
			panel.setLayout(new BoxLayout(panel, BoxLayout.Y_AXIS));
			JLabel title = new JLabel(l10nResources.getValue("CHOOSE_ILLOCUTION_SCHEME_MESSAGE"));
			title.setAlignmentX(0.0f);
			panel.add(title);
			IllocutionSchemeComboBox combobox = new IllocutionSchemeComboBox(controller.getEInstitutionController());
			combobox.setSelectedItem(scheme);
			combobox.setAlignmentX(0.0f);
			panel.add(combobox);
			System.Int32 answer = JOptionPane.showConfirmDialog(this.button, panel, l10nResources.getValue("CHOOSE_ILLOCUTION_SCHEME_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			if (answer == JOptionPane.OK_OPTION)
			{
				IllocutionScheme newScheme = combobox.getSelectedIllocutionScheme();
				// When no scheme is selected, the user is told and the previous scheme is kept.
				if (newScheme == null)
				{
					JOptionPane.showMessageDialog(this.button, l10nResources.getValue("NO_DEFINED_SCHEME_ERROR_MESSAGE"), l10nResources.getValue("NO_DEFINED_SCHEME_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
					return scheme;
				}
				else
				{
					return newScheme;
				}
			}
			return scheme;
		}
		
		/// <summary>Displays a special editor for the illocution pattern contained
		/// in a <code>message</code> tag. </summary>
		/// <param name="pattern">The pattern to edit.</param>
		/// <returns>The built <code>IllocutionPattern</code>, or null if any errors
		/// occurred when creating the associated pattern.</returns>
		protected internal virtual IllocutionPattern showMessagePatternEditor(IllocutionPattern pattern)
		{
			IllocutionPatternEditorPanel panel;
			try
			{
				panel = new IllocutionPatternEditorPanel(pattern, controller.getSceneTypeController());
			}
			catch (FormatException formatException)
			{
				JOptionPane.showMessageDialog(this.button, l10nResources.getValue("MESSAGE_PATTERN_FORMAT_ERROR", new System.Object[]{formatException.getMessage()}), l10nResources.getValue("MESSAGE_PATTERN_FORMAT_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
				// When the panel cannot load the given pattern, the user sees the format error and
				// the editor reopens on an empty pattern instead of the stored one.
				panel = new IllocutionPatternEditorPanel(null, controller.getSceneTypeController());
			}
			// The dialog is shown again after every format error, so OK returns only a pattern
			// that builds. Cancel or close returns the original pattern unchanged.
			while (true)
			{
				System.Int32 answer = JOptionPane.showConfirmDialog(this.button, panel, l10nResources.getValue("MESSAGE_PATTERN_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
				if (answer == JOptionPane.OK_OPTION)
				{
					try
					{
						return panel.buildIllocutionPattern();
					}
					catch (FormatException formatException)
					{
						JOptionPane.showMessageDialog(this.button, l10nResources.getValue("MESSAGE_PATTERN_FORMAT_ERROR", new System.Object[]{formatException.getMessage()}), l10nResources.getValue("MESSAGE_PATTERN_FORMAT_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
					}
				}
				else
				{
					return pattern;
				}
			}
		}
		
		/// <summary>Returns the string representation of an illocution pattern. </summary>
		/// <param name="pattern">The illocution pattern to format.</param>
		/// <returns>The string representation of the given pattern.</returns>
		/// <exception cref="FormatException">If the pattern could be equally represented using different variables.</exception>
		protected internal virtual System.String toString(IllocutionPattern pattern)
		{
			TypePatternToStringFormatter formatter = controller.getTypePatternToStringFormatter();
			StringBuffer buffer = new StringBuffer();
			// Output has the form "(particle (sender) (receiver) content time)". Missing parts
			// leave their slots empty, so a pattern with only nulls gives "( () () )". Callers
			// must pass a non-null pattern.
			buffer.append("(");
			System.String particle = pattern.getIllocutionParticle();
			if (particle != null)
			{
				buffer.append(particle);
			}
			buffer.append(" (");
			formatAndAppend(pattern.getSender(), buffer, formatter);
			buffer.append(") (");
			formatAndAppend(pattern.getReceiver(), buffer, formatter);
			buffer.append(") ");
			TypePattern contentPattern = pattern.getContent();
			if (contentPattern != null)
			{
				buffer.append(formatter.toString(contentPattern));
			}
			VariablePattern variablePattern = pattern.getTimeVariable();
			if (variablePattern != null)
			{
				buffer.append(" ");
				buffer.append(formatter.toString(variablePattern));
			}
			buffer.append(")");
			return buffer.toString();
		}
		
		/// <summary>Formats an agent pattern and appends it to a <code>StringBuffer</code>. </summary>
		/// <param name="pattern">The agent pattern.</param>
		/// <param name="buffer">The <code>StringBuffer</code>.</param>
		/// <param name="formatter">The formatter to be used for the <code>TypePattern</code>s.</param>
		/// <exception cref="FormatException">If type patterns of the agent pattern could be equally represented using different variables.</exception>
		protected internal virtual void  formatAndAppend(AgentPattern pattern, StringBuffer buffer, TypePatternToStringFormatter formatter)
		{
			// A null agent adds nothing. The role is preceded by a space, so a role without a name
			// gives a leading space inside the parentheses.
			if (pattern != null)
			{
				TypePattern agentName = pattern.getAgentName();
				if (agentName != null)
				{
					buffer.append(formatter.toString(agentName));
				}
				TypePattern agentRole = pattern.getAgentRole();
				if (agentRole != null)
				{
					buffer.append(" ");
					buffer.append(formatter.toString(agentRole));
				}
			}
		}
		
		/// <summary>Creates a new instance of <code>SceneArcActionContentCellEditor</code>. </summary>
		public SceneArcActionContentCellEditor(SceneArcController controller)
		{
			// Localized strings and sizes are looked up through the Java class of this editor.
			this.l10nResources = new DoubleResourceBundle(ikvm.runtime.Util.getClassFromTypeHandle(typeof(SceneArcActionContentCellEditor).TypeHandle));
			this.button = null;
			this.controller = controller;
			this.editingAction = null;
			this.editingContent = null;
		}
		
		/// <summary>Sets the locale for the panel.</summary>
		/// <param name="locale">The locale to set. If <code>null</code> uses the current system locale.</param>
		/// <exception cref="java.util.MissingResourceException">If a new resource can not be loaded for the new locale.</exception>
		/// <seealso cref="getLocale()">
		/// </seealso>
		public virtual void  setLocale(Locale locale)
		{
			// The reference test skips equals when the same instance is passed. The second test
			// handles a null current locale before calling equals; a null argument with a non-null
			// current locale still reaches setLocale.
			if (l10nResources.getLocale() != locale)
			{
				if (l10nResources.getLocale() == null || !l10nResources.getLocale().equals(locale))
				{
					l10nResources.setLocale(locale);
				}
			}
		}
		
		/// <summary>Returns the locale for the panel. </summary>
		/// <seealso cref="setLocale(Locale)">
		/// </seealso>
		public virtual Locale getLocale()
		{
			return l10nResources.getLocale();
		}
		
		/// <summary>Returns a new edited content. </summary>
		public virtual Component getTableCellEditorComponent(JTable table, System.Object value, System.Boolean isSelected, System.Int32 row, System.Int32 column)
		{
			this.editingContent = value;
			// The table row is used directly as an index into the controller's actions, so table
			// rows must stay in the controller's order.
			this.editingAction = controller.getSceneArcAction(row);
			// The button is created once and reused for every cell, so this editor is registered
			// as its listener only once.
			if (this.button == null)
			{
				this.button = new JButton();
				this.button.addActionListener(this);
			}
			// The label is built from the controller's action, not from the value passed in. After
			// an edit it stays stale until the table renders the cell again.
			this.button.setText(formatSceneArcActionContent(this.editingAction));
			return this.button;
		}
		
		public override System.Object getCellEditorValue()
		{
			return this.editingContent;
		}
		
		/// <summary>Starts editing the selected expression. </summary>
		/// <param name="event">The event indicating which action to edit.</param>
		public virtual void  actionPerformed(ActionEvent @event)
		{
			// Only clicks on this editor's own button start an edit.
			if (@event.getSource() == this.button)
			{
				if (this.editingAction is SceneTimeOutAction)
				{
					// For time-out actions the cell value must be a string or null. A null result
					// from the dialog clears the expression.
					System.String timeOut = (System.String) this.editingContent;
					this.editingContent = showTimeOutExpressionEditor(timeOut);
				}
				else if (this.editingAction is SceneMessageAction)
				{
					// Schemes are handled separately from plain patterns. The formatter treats
					// IllocutionScheme as a kind of IllocutionPattern, so dropping this test would
					// send schemes to the generic pattern editor.
					if (this.editingContent is IllocutionScheme)
					{
						IllocutionScheme scheme = (IllocutionScheme) this.editingContent;
						this.editingContent = showMessageSchemeEditor(scheme);
					}
					else
					{
						IllocutionPattern pattern = (IllocutionPattern) this.editingContent;
						this.editingContent = showMessagePatternEditor(pattern);
					}
				}
				// Editing stops after every dialog, including a cancel. The table then always
				// reads getCellEditorValue, which after a cancel still holds the previous content.
				fireEditingStopped();
			}
		}
		
		/// <summary>
		/// Deserialization constructor needed because the type is marked Serializable.
		/// </summary>
		protected SceneArcActionContentCellEditor(SerializationInfo info, StreamingContext context):base(info, context)
		{
		}
	}
}
