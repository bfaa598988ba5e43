/*
 * A Swing panel edits the property name and expression of a SetPropertyAction. The constructor
 * loads a resource bundle for the panel's runtime class and stores the action, then builds the
 * widgets, which fills them with the bundle's captions and the action's values. Typing changes
 * only the widgets until stopEditing copies the trimmed text back into the action, storing null
 * for blank text. The name text field is reached through the label's labelFor link, and the text
 * area through the scroll pane's viewport.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[Serializable]
	public class SetPropertyActionEditorPanel : javax.swing.JPanel
	{
		[LineNumberTable(new byte[]
		{
			72, 136,
			150, 135, 134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SetPropertyActionEditorPanel(SetPropertyAction action)
		{
			// The bundle and the action must be set before buildComponents, because
			// upDateProperties reads captions from the bundle and values from the action.
			this.properties = new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
			this.action = action;
			this.buildComponents();
		}

		/// <summary>
		/// Call this before reading the action through getAction, since typing alone leaves the
		/// action unchanged.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 170,
			134, 134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void stopEditing()
		{
			this.synchronizePropertyNameComponents();
			this.synchronizeExpressionComponents();
		}

		/// <summary>
		/// With gridy at -1, each builder's gridy++ puts the name row at 0 and the expression at
		/// row 1; both builders share one constraints object, so a setting left by one carries into
		/// the next unless reset.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			97, 203, 102, 111,
			103, 103, 108, 140,
			135, 167, 134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void buildComponents()
		{
			base.setLayout(new java.awt.GridBagLayout());
			java.awt.GridBagConstraints gridBagConstraints = new java.awt.GridBagConstraints();
			gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = -1;
			gridBagConstraints.weightx = 1f;
			gridBagConstraints.weighty = 1f;
			this.buildPropertyNameComponents(gridBagConstraints);
			this.buildExpressionComponents(gridBagConstraints);
			this.upDateProperties();
		}

		/// <summary>
		/// Only the label is kept in a field; the update and synchronize methods find the text
		/// field by casting getLabelFor, so they depend on the setLabelFor link.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			124, 107, 102, 140,
			110, 103, 108, 108,
			103, 103, 141, 110,
			108, 103, 103, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void buildPropertyNameComponents(java.awt.GridBagConstraints constraints)
		{
			this.propertyName = new javax.swing.JLabel();
			javax.swing.JTextField textField = new javax.swing.JTextField();
			this.propertyName.setLabelFor(textField);
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0f;
			constraints.weighty = 0f;
			// The label stays one line high.
			constraints.gridheight = java.awt.GridBagConstraints.RELATIVE;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			base.add(this.propertyName, constraints);
			// With weight 1 this column gets the extra width, while the label at weight 0 keeps
			// its preferred width.
			constraints.gridx++;
			constraints.weightx = 1f;
			// The text field ends the row and takes the remaining width.
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			base.add(textField, constraints);
		}

		[LineNumberTable(new byte[]
		{
			160, 87, 149, 110,
			103, 108, 108, 103,
			103, 103, 141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void buildExpressionComponents(java.awt.GridBagConstraints constraints)
		{
			// Only the scroll pane is kept; the text area inside it is reached through its
			// viewport view.
			this.expression = new javax.swing.JScrollPane(new javax.swing.JTextArea());
			constraints.gridy++;
			// The name row left gridx at 1, so it is reset to 0 here.
			constraints.gridx = 0;
			constraints.weightx = 1f;
			constraints.weighty = 1f;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			// The expression area takes all space left over.
			constraints.gridheight = java.awt.GridBagConstraints.REMAINDER;
			constraints.fill = java.awt.GridBagConstraints.BOTH;
			base.add(this.expression, constraints);
		}

		/// <summary>
		/// Copies bundle texts and the action's current values into the widgets, overwriting any
		/// text not yet saved by stopEditing.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 106,
			134, 134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void upDateProperties()
		{
			this.upDatePropertyNameComponents();
			this.upDateExpressionComponents();
		}

		[LineNumberTable(new byte[]
		{
			160, 118, 123, 187,
			113, 150, 141, 179,
			171
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void upDatePropertyNameComponents()
		{
			this.propertyName.setText(this.properties.getValue("PROPERTY_NAME"));
			this.propertyName.setToolTipText(this.properties.getValue("PROPERTY_NAME_HELP"));
			javax.swing.JTextField jTextField = (javax.swing.JTextField)this.propertyName.getLabelFor();
			jTextField.setToolTipText(this.properties.getValue("PROPERTY_NAME_HELP"));
			// A null property shows as an empty field, the reverse of
			// synchronizePropertyNameComponents, which maps blank text back to null.
			if (this.action.getProperty() != null)
			{
				jTextField.setText(this.action.getProperty());
				return;
			}
			jTextField.setText("");
		}

		[LineNumberTable(new byte[]
		{
			160, 142, 255, 16,
			70, 187, 118, 150,
			141, 179, 171
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void upDateExpressionComponents()
		{
			// The outer titled border carries the EXPRESSION caption around an inner gray line
			// border.
			this.expression.setBorder(javax.swing.BorderFactory.createCompoundBorder(javax.swing.BorderFactory.createTitledBorder(this.properties.getValue("EXPRESSION")), javax.swing.BorderFactory.createLineBorder(java.awt.Color.gray)));
			this.expression.setToolTipText(this.properties.getValue("EXPRESSION_HELP"));
			javax.swing.JTextArea jTextArea = (javax.swing.JTextArea)this.expression.getViewport().getView();
			jTextArea.setToolTipText(this.properties.getValue("EXPRESSION_HELP"));
			if (this.action.getExpression() != null)
			{
				jTextArea.setText(this.action.getExpression());
				return;
			}
			jTextArea.setText("");
		}

		[LineNumberTable(new byte[]
		{
			160, 181, 113, 108,
			141, 174, 204
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void synchronizePropertyNameComponents()
		{
			javax.swing.JTextField jTextField = (javax.swing.JTextField)this.propertyName.getLabelFor();
			// Because of the trim, whitespace-only input such as "   " counts as empty and sets
			// the property to null, while " x " is stored as "x".
			string text = java.lang.String.instancehelper_trim(jTextField.getText());
			if (!java.lang.String.instancehelper_equals("", text))
			{
				this.action.setProperty(text);
				return;
			}
			this.action.setProperty(null);
		}

		[LineNumberTable(new byte[]
		{
			160, 199, 118, 108,
			141, 174, 204
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void synchronizeExpressionComponents()
		{
			// Applies the same trim-and-null rule as the property name to the whole text-area
			// content.
			string text = java.lang.String.instancehelper_trim(((javax.swing.JTextArea)this.expression.getViewport().getView()).getText());
			if (!java.lang.String.instancehelper_equals("", text))
			{
				this.action.setExpression(text);
				return;
			}
			this.action.setExpression(null);
		}

		/// <summary>
		/// This is the same action instance the panel edits, so it matches the widgets only after
		/// stopEditing.
		/// </summary>
		public virtual SetPropertyAction getAction()
		{
			return this.action;
		}

		[HideFromJava]
		protected SetPropertyActionEditorPanel(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// The bundle keys read here are PROPERTY_NAME, PROPERTY_NAME_HELP, EXPRESSION and
		/// EXPRESSION_HELP.
		/// </summary>
		protected internal DoubleResourceBundle properties;

		protected internal SetPropertyAction action;

		protected internal javax.swing.JLabel propertyName;

		/// <summary>
		/// The viewport view of this scroll pane is the expression text area.
		/// </summary>
		protected internal javax.swing.JScrollPane expression;
	}
}
