/*
 * Base panel for editing a list: a scrolling list fills the left side, with Add, Remove and Modify
 * buttons stacked on the right. Selection changes turn Remove and Modify on or off, and clicks go
 * to three abstract actions that subclasses implement against the list and its DefaultListModel.
 * Widgets are found again by the child positions that buildComponents sets.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.runtime;
namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	[Implements(new string[] { "java.awt.event.ActionListener", "javax.swing.event.ListSelectionListener" })]
	[Serializable]
	public abstract class AbstractABuilderListModelPanelEditor : AbstractABuilderPanelEditor, java.awt.@event.ActionListener, java.util.EventListener, javax.swing.@event.ListSelectionListener
	{
		// Child positions fixed by the order of adds in buildComponents; LIST_SCROLL is the scroll
		// pane, not the list itself.
		protected internal const int LIST_SCROLL = 0;
		protected internal const int ADD_BUTTON = 1;
		protected internal const int REMOVE_BUTTON = 2;
		protected internal const int MODIFY_BUTTON = 3;
		
		[LineNumberTable(new byte[] { 105, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AbstractABuilderListModelPanelEditor(AgentBuilder agentBuilder, object model) : base(agentBuilder, model)
		{
		}
		
		[LineNumberTable(new byte[] { 90, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AbstractABuilderListModelPanelEditor(AgentBuilder agentBuilder) : this(agentBuilder, null)
		{
		}
		
		[LineNumberTable(new byte[] { 121, 102, 111, 136, 112, 103, 103, 103, 103, 103, 108, 108, 103, 103, 137, 102, 103, 110, 103, 108, 108, 103, 103, 137, 103, 104, 104, 110, 138, 103, 104, 104, 110, 138 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void  buildComponents()
		{
			java.awt.GridBagConstraints constraints = new java.awt.GridBagConstraints();
			constraints.insets = new java.awt.Insets(5, 5, 5, 5);
			constraints.anchor = java.awt.GridBagConstraints.WEST;
			// The list is built on a DefaultListModel, which getListModel casts back to; giving
			// the list another model type would make that cast fail.
			javax.swing.JList list = new javax.swing.JList(new javax.swing.DefaultListModel());
			list.addListSelectionListener(this);
			javax.swing.JScrollPane listScroll = new javax.swing.JScrollPane(list);
			constraints.fill = java.awt.GridBagConstraints.BOTH;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 1.0f;
			constraints.weighty = 1.0f;
			// The scroll pane spans all rows and takes all spare space, and RELATIVE leaves the
			// last column for the buttons.
			constraints.gridwidth = java.awt.GridBagConstraints.RELATIVE;
			constraints.gridheight = java.awt.GridBagConstraints.REMAINDER;
			this.add(listScroll, constraints, LIST_SCROLL);
			javax.swing.JButton addButton = new javax.swing.JButton();
			addButton.addActionListener(this);
			// The same constraints object carries over, so the first button resets fill, weights
			// and spans; the later buttons only move one row down.
			constraints.gridx++;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			this.add(addButton, constraints, ADD_BUTTON);
			javax.swing.JButton removeButton = new javax.swing.JButton();
			removeButton.addActionListener(this);
			// Remove and Modify start disabled because nothing is selected yet; valueChanged
			// enables them.
			removeButton.setEnabled(false);
			constraints.gridy++;
			this.add(removeButton, constraints, REMOVE_BUTTON);
			javax.swing.JButton modifyButton = new javax.swing.JButton();
			modifyButton.addActionListener(this);
			modifyButton.setEnabled(false);
			constraints.gridy++;
			this.add(modifyButton, constraints, MODIFY_BUTTON);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 102, 109 })]
		protected internal virtual javax.swing.JList getListComponent()
		{
			javax.swing.JScrollPane listScroll = (javax.swing.JScrollPane) this.getComponent(LIST_SCROLL);
			// The list is reached through the scroll pane's viewport, where the constructor placed
			// it as the view.
			return (javax.swing.JList) listScroll.getViewport().getView();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 113, 109, 113 })]
		protected internal virtual javax.swing.DefaultListModel getListModel()
		{
			javax.swing.JScrollPane listScroll = (javax.swing.JScrollPane) this.getComponent(LIST_SCROLL);
			javax.swing.JList list = (javax.swing.JList) listScroll.getViewport().getView();
			return (javax.swing.DefaultListModel) list.getModel();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 126, 109, 145, 109, 113, 145, 109, 113, 145, 109, 113, 145 })]
		protected internal override void  localize(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			javax.swing.JScrollPane listScroll = (javax.swing.JScrollPane) this.getComponent(LIST_SCROLL);
			listScroll.setToolTipText(l10n.getValue("LIST_SCROLL_TOOL_TIP_TEXT"));
			javax.swing.JButton addButton = (javax.swing.JButton) this.getComponent(ADD_BUTTON);
			addButton.setText(l10n.getValue("ADD_BUTTON_TEXT"));
			addButton.setToolTipText(l10n.getValue("ADD_BUTTON_TOOL_TIP_TEXT"));
			javax.swing.JButton removeButton = (javax.swing.JButton) this.getComponent(REMOVE_BUTTON);
			removeButton.setText(l10n.getValue("REMOVE_BUTTON_TEXT"));
			removeButton.setToolTipText(l10n.getValue("REMOVE_BUTTON_TOOL_TIP_TEXT"));
			javax.swing.JButton modifyButton = (javax.swing.JButton) this.getComponent(MODIFY_BUTTON);
			modifyButton.setText(l10n.getValue("MODIFY_BUTTON_TEXT"));
			modifyButton.setToolTipText(l10n.getValue("MODIFY_BUTTON_TOOL_TIP_TEXT"));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 157, 108, 141, 109, 135, 109, 135 })]
		public virtual void  valueChanged(javax.swing.@event.ListSelectionEvent @event)
		{
			// The source is cast to JList because this listener is added only to the list in
			// buildComponents.
			javax.swing.JList list = (javax.swing.JList) @event.getSource();
			// Remove and Modify are enabled while at least one item is selected and disabled once
			// the selection is empty.
			bool enabled = (list.isSelectionEmpty())?false:true;
			javax.swing.JButton removeButton = (javax.swing.JButton) this.getComponent(REMOVE_BUTTON);
			removeButton.setEnabled(enabled);
			javax.swing.JButton modifyButton = (javax.swing.JButton) this.getComponent(MODIFY_BUTTON);
			modifyButton.setEnabled(enabled);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 181, 103, 138, 136, 138, 136, 138, 200, 108, 141, 223, 1 })]
		public virtual void  actionPerformed(java.awt.@event.ActionEvent @event)
		{
			// Dispatches by comparing the source with the button at each position; any other
			// source is logged at WARN and ignored.
			System.Object source = @event.getSource();
			if (source == this.getComponent(ADD_BUTTON))
			{
				doAddAction();
			}
			else if (source == this.getComponent(REMOVE_BUTTON))
			{
				doRemoveAction();
			}
			else if (source == this.getComponent(MODIFY_BUTTON))
			{
				doModifyAction();
			}
			else
			{
				org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this));
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
					logger.warn(new System.Text.StringBuilder().Append("Unexpected event :").Append(@event).ToString());
			}
		}
		
		// Called when the Add button is clicked; Add stays enabled whatever the selection.
		protected internal abstract void  doAddAction();
		
		// Reached through a Remove click, which valueChanged allows only while the list has a
		// selection.
		protected internal abstract void  doRemoveAction();
		
		// Reached through a Modify click, likewise enabled only while an item is selected.
		protected internal abstract void  doModifyAction();
		
		// Serialization constructor that only passes through to the base.
		[HideFromJava]
		protected AbstractABuilderListModelPanelEditor(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
