/*
 * Shows and edits one protocol node of a performative structure in a Swing form: a name field, a
 * combo for the node kind (initial, final or multiple), and two tabs for the node types and timer
 * of a multiple node. Components are built once and then always found again by their child index,
 * through the constants below, so build order and those indexes must agree. updatePane loads a
 * node into the form with the change listeners detached, and updateData writes the form back
 * through updateMasData to the node and the structure's controller, replacing the node when its
 * kind was changed. The add and remove buttons edit only the form's list and combo until
 * updateData runs. updateProperties refills every localized text and is called again by setLocale.
 */
using System;
using System.Collections;

namespace es.quatavan.welvinia.melbevan.islander
{
	[Serializable]
	public class InspectProtocolNodePanel : AbstractInspectPane, es.quatavan.welvinia.renvilor.i18n.Localable, java.awt.@event.ItemListener, java.util.EventListener, java.awt.@event.ActionListener
	{
		/// <summary>
		/// Localized texts for every label, tooltip and combo item; the kind combo's items are
		/// these strings, so kinds are compared as text in this bundle's current locale.
		/// </summary>
		protected internal es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties;
		/// <summary>
		/// Structure that owns protocolNode; used to find its controller and to reselect the node
		/// after a kind change.
		/// </summary>
		protected internal PerformativeStructureGraph performativeStructure;
		/// <summary>
		/// Node shown in the form; null until updatePane is first called, and replaced by
		/// updateMasData when the kind changes.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.common.model.ProtocolNode protocolNode;
		/// <summary>
		/// Child indexes of this panel's components, in the order buildComponents adds them with
		/// explicit indexes.
		/// </summary>
		private const int NODE_NAME_LABEL = 0;
		private const int NODE_NAME_EDITOR = 1;
		private const int NODE_CLASS_LABEL = 2;
		private const int NODE_CLASS_EDITOR = 3;
		private const int MULTIPLE_PROTOCOL_NODE_TABS = 4;
		/// <summary>
		/// Tab indexes inside the tabbed pane at MULTIPLE_PROTOCOL_NODE_TABS.
		/// </summary>
		private const int MULTIPLE_NODE_TYPES_TAB = 0;
		private const int MULTIPLE_NODE_TIMER_TAB = 1;
		/// <summary>
		/// Child indexes inside the types tab panel, in the order buildMultipleNodeTypesTab adds
		/// them; the label is added without an index and lands at 1 because it is the second child.
		/// </summary>
		private const int NODE_IS_LIST_EDITOR = 0;
		private const int STATIC_TYPE_LABEL = 1;
		private const int STATIC_TYPE_EDITOR = 2;
		private const int NODE_TYPES_VIEW = 3;
		private const int ADD_NODE_TYPE_ACTION = 4;
		private const int REMOVE_NODE_TYPE_ACTION = 5;
		/// <summary>
		/// Child indexes of the three scroll panes inside the timer tab panel.
		/// </summary>
		private const int TIMER_CONSTRAINTS = 0;
		private const int TIMER_TIME = 1;
		private const int TIMER_ACTIONS = 2;

		/// <summary>
		/// Builds the components first and then fills their texts, because updateProperties finds
		/// them by index; no node is shown until updatePane is called.
		/// </summary>
		public InspectProtocolNodePanel(Islander islander, InspectPane inspectPane) : 
				base(islander, inspectPane)
		{
			// The bundle is keyed on the runtime class of this object, so a subclass gets the
			// bundle of its own class.
			properties = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
			performativeStructure = null;
			protocolNode = null;
			buildComponents();
			updateProperties();
		}
		
		/// <summary>
		/// Loads a node into every editor. A null or unknown-kind node makes toClassEditorItem
		/// throw on the first line, before any field changes. Change listeners are taken off first
		/// so that filling the fields is not reported to changeListener as a user edit, and put
		/// back at the end. For a multiple node the tabs are shown and filled; for an initial or
		/// final node they are hidden and emptied.
		/// </summary>
		public virtual void  updatePane(PerformativeStructureGraph ps, es.quatavan.welvinia.melbevan.common.model.ProtocolNode protocolNode)
		{
			string classEditor = toClassEditorItem(protocolNode);
			performativeStructure = ps;
			// Must be set before the kind combo is selected below: the combo keeps its item
			// listener, and itemStateChanged compares the selection with this node's kind, so
			// setting it earlier keeps the reload from being taken as a kind change.
			this.protocolNode = protocolNode;
			removeListenersFromComponents();
			// Index 1 is NODE_NAME_EDITOR, as index 3 and 4 below are NODE_CLASS_EDITOR and
			// MULTIPLE_PROTOCOL_NODE_TABS.
			javax.swing.JTextField nameEditor = (javax.swing.JTextField) this.getComponent(1);
			string name = this.protocolNode.getName();
			if (name != null)
			{
				nameEditor.setText(name);
			}
			else
			{
				nameEditor.setText("");
			}
			javax.swing.JComboBox classEditor2 = (javax.swing.JComboBox) this.getComponent(3);
			classEditor2.setSelectedItem(classEditor);
			javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(4);
			if (protocolNode is es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode)
			{
				es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode multipleNode = (es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode) protocolNode;
				tabs.setVisible(true);
				upDateTypesTab(multipleNode);
				upDateTimerTab(multipleNode);
			}
			else if (protocolNode is es.quatavan.welvinia.melbevan.common.model.InitialNode || protocolNode is es.quatavan.welvinia.melbevan.common.model.FinalNode)
			{
				tabs.setVisible(false);
				clearTimerAndTypeEditors();
			}
			else
			{
				// Reached only for a kind accepted by toClassEditorItem but not handled here,
				// since other kinds already made the first line throw.
				string errorMsg = new java.lang.StringBuilder().append("Unknown how to edit the node '").append(protocolNode).append("'.").toString();
				throw new java.lang.IllegalArgumentException(errorMsg);
			}
			addListenersToComponents();
		}
		
		/// <summary>
		/// Lays out three rows on a GridBagLayout: the name label and field, the kind label and
		/// combo, and the tabbed pane filling the rest. Each add gives an explicit child index
		/// matching the constants. Texts stay empty here and are set by updateProperties.
		/// </summary>
		private void  buildComponents()
		{
			this.setBorder(GUIConstants.PANE_BORDER);
			this.setLayout(new java.awt.GridBagLayout());
			javax.swing.JLabel nameLabel = new javax.swing.JLabel();
			java.awt.GridBagConstraints constraints = new java.awt.GridBagConstraints();
			// The constraints object is reused for every component, so each later field change
			// carries over to the components added after it.
			constraints.insets = new java.awt.Insets(5, 5, 5, 5);
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			this.add(nameLabel, constraints, NODE_NAME_LABEL);
			javax.swing.JTextField nameEditor = new javax.swing.JTextField();
			nameEditor.setEditable(true);
			constraints.gridx++;
			constraints.weightx = 1.0f;
			// REMAINDER makes the name field take the rest of row 0; it carries over to the combo
			// on row 1.
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			this.add(nameEditor, constraints, NODE_NAME_EDITOR);
			javax.swing.JLabel classLabel = new javax.swing.JLabel();
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			this.add(classLabel, constraints, NODE_CLASS_LABEL);
			javax.swing.JComboBox classEditor = new javax.swing.JComboBox();
			// This listener stays attached for the panel's life; only updateProperties detaches it
			// briefly.
			classEditor.addItemListener(this);
			constraints.gridx++;
			constraints.weightx = 1.0f;
			constraints.weighty = 0.0f;
			this.add(classEditor, constraints, NODE_CLASS_EDITOR);
			javax.swing.JTabbedPane tabs = new javax.swing.JTabbedPane();
			// Tabs start with empty titles; updateProperties sets them by tab index.
			tabs.insertTab("", null, buildMultipleNodeTypesTab(), "", MULTIPLE_NODE_TYPES_TAB);
			tabs.insertTab("", null, buildMultipleNodeTimerTab(), "", MULTIPLE_NODE_TIMER_TAB);
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 1.0f;
			constraints.weighty = 1.0f;
			// Only the tabs row grows in both directions, with weighty 1 taking all extra height.
			constraints.fill = java.awt.GridBagConstraints.BOTH;
			constraints.gridheight = java.awt.GridBagConstraints.REMAINDER;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			this.add(tabs, constraints, MULTIPLE_PROTOCOL_NODE_TABS);
		}
		
		/// <summary>
		/// Sets every label, tooltip, tab title and border title from the bundle, and rebuilds the
		/// kind combo's items in the current language. Called by the constructor and on a locale
		/// change.
		/// </summary>
		protected internal virtual void  updateProperties()
		{
			javax.swing.JLabel nameLabel = (javax.swing.JLabel) this.getComponent(NODE_NAME_LABEL);
			nameLabel.setText(properties.getValue("NODE_NAME"));
			nameLabel.setToolTipText(properties.getValue("NODE_NAME_HELP"));
			javax.swing.JLabel classLabel = (javax.swing.JLabel) this.getComponent(NODE_CLASS_LABEL);
			classLabel.setText(properties.getValue("NODE_CLASS"));
			classLabel.setToolTipText(properties.getValue("NODE_CLASS_HELP"));
			javax.swing.JComboBox classEditor = (javax.swing.JComboBox) this.getComponent(NODE_CLASS_EDITOR);
			classEditor.setToolTipText(properties.getValue("NODE_CLASS_HELP"));
			// The item listener is off while the combo is rebuilt: adding the first item to an
			// empty combo selects it and fires an item event, and in the constructor protocolNode
			// is still null, which would make toClassEditorItem throw in itemStateChanged.
			classEditor.removeItemListener(this);
			// The selection is kept by index, not by text, because the texts change with the
			// locale; this holds only while the three items are added in the same order each time,
			// initial 0, final 1, multiple 2.
			int selectedClassIndex = classEditor.getSelectedIndex();
			classEditor.removeAllItems();
			classEditor.addItem(properties.getValue("INITIAL_NODE_NAME"));
			classEditor.addItem(properties.getValue("FINAL_NODE_NAME"));
			classEditor.addItem(properties.getValue("MULTIPLE_PROTOCOL_NODE_NAME"));
			if (selectedClassIndex >= 0)
			{
				classEditor.setSelectedIndex(selectedClassIndex);
			}
			classEditor.addItemListener(this);
			javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
			javax.swing.JPanel multipleNodeTypesTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TYPES_TAB);
			tabs.setTitleAt(MULTIPLE_NODE_TYPES_TAB, properties.getValue("MULTIPLE_NODE_TYPES_TAB_TITLE"));
			tabs.setToolTipTextAt(MULTIPLE_NODE_TYPES_TAB, properties.getValue("MULTIPLE_NODE_TYPES_TAB_TOOL_TIP"));
			javax.swing.JCheckBox isMultipleInditor = (javax.swing.JCheckBox) multipleNodeTypesTab.getComponent(NODE_IS_LIST_EDITOR);
			isMultipleInditor.setText(properties.getValue("NODE_IS_LIST"));
			isMultipleInditor.setToolTipText(properties.getValue("NODE_IS_LIST_HELP"));
			javax.swing.JLabel staticTypeLabel = (javax.swing.JLabel) multipleNodeTypesTab.getComponent(STATIC_TYPE_LABEL);
			staticTypeLabel.setText(properties.getValue("STATIC_TYPE"));
			staticTypeLabel.setToolTipText(properties.getValue("STATIC_TYPE_HELP"));
			javax.swing.JButton addNodeType = (javax.swing.JButton) multipleNodeTypesTab.getComponent(ADD_NODE_TYPE_ACTION);
			addNodeType.setText(properties.getValue("ADD_NODE_TYPE_ACTION"));
			addNodeType.setToolTipText(properties.getValue("ADD_NODE_TYPE_ACTION_HELP"));
			javax.swing.JButton removeNodeType = (javax.swing.JButton) multipleNodeTypesTab.getComponent(REMOVE_NODE_TYPE_ACTION);
			removeNodeType.setText(properties.getValue("REMOVE_NODE_TYPE_ACTION"));
			removeNodeType.setToolTipText(properties.getValue("REMOVE_NODE_TYPE_ACTION_HELP"));
			javax.swing.JPanel multipleNodeTimerTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TIMER_TAB);
			tabs.setTitleAt(MULTIPLE_NODE_TIMER_TAB, properties.getValue("MULTIPLE_NODE_TIMER_TAB_TITLE"));
			tabs.setToolTipTextAt(MULTIPLE_NODE_TIMER_TAB, properties.getValue("MULTIPLE_NODE_TIMER_TAB_TOOL_TIP"));
			javax.swing.JScrollPane constraintsScrolll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_CONSTRAINTS);
            // The cast relies on buildMultipleNodeTimerTab giving each scroll pane a titled
            // border; the same variable is reused for the other two borders.
            javax.swing.border.TitledBorder constraintsBorder = (javax.swing.border.TitledBorder) constraintsScrolll.getBorder();
			constraintsBorder.setTitle(properties.getValue("NODE_TIMER_CONSTRAINTS"));
			constraintsScrolll.setToolTipText(properties.getValue("NODE_TIMER_CONSTRAINTS_TOOL_TIP_TEXT"));
			javax.swing.JScrollPane timeScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_TIME);
			constraintsBorder = (javax.swing.border.TitledBorder) timeScroll.getBorder();
			constraintsBorder.setTitle(properties.getValue("NODE_TIMER_TIME"));
			timeScroll.setToolTipText(properties.getValue("NODE_TIMER_TIME_TOOL_TIP_TEXT"));
			javax.swing.JScrollPane actionsScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_ACTIONS);
			constraintsBorder = (javax.swing.border.TitledBorder) actionsScroll.getBorder();
			constraintsBorder.setTitle(properties.getValue("NODE_TIMER_ACTIONS"));
			actionsScroll.setToolTipText(properties.getValue("NODE_TIMER_ACTIONS_TOOL_TIP_TEXT"));
		}
		
		/// <summary>
		/// True when the bundle's locale is the same object as the given one or equals it; both
		/// null counts as equal.
		/// </summary>
		public virtual bool equalsLocale(java.util.Locale locale)
		{
			return ((properties.getLocale() == locale) || (properties.getLocale() != null && properties.getLocale().equals(locale)))?true:false;
		}
		
		/// <summary>
		/// Builds the types tab: the list-instance checkbox on row 0, the static type label and
		/// combo on row 1, and from row 2 the type list, three columns wide and six rows tall, with
		/// add and remove buttons to its right. Both buttons report to actionPerformed.
		/// </summary>
		protected internal virtual javax.swing.JPanel buildMultipleNodeTypesTab()
		{
			javax.swing.JPanel multipleNodeTypesTab = new javax.swing.JPanel(new java.awt.GridBagLayout());
			java.awt.GridBagConstraints constraints = new java.awt.GridBagConstraints();
			constraints.insets = new java.awt.Insets(5, 5, 5, 5);
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			javax.swing.JCheckBox isMultipleInditor = new javax.swing.JCheckBox();
			multipleNodeTypesTab.add(isMultipleInditor, constraints, NODE_IS_LIST_EDITOR);
			javax.swing.JLabel staticTypeLabel = new javax.swing.JLabel();
			constraints.gridy++;
			multipleNodeTypesTab.add(staticTypeLabel, constraints);
			// A DefaultComboBoxModel is required, since doAddNodeType casts the model to it to
			// insert at a position.
			javax.swing.JComboBox staticTypeEditor = new javax.swing.JComboBox(new javax.swing.DefaultComboBoxModel());
			staticTypeEditor.setRenderer(new es.quatavan.welvinia.melbevan.islander.renders.ProtocolNodeTypeListCellRenderer());
			constraints.gridx++;
			constraints.weightx = 1.0f;
			constraints.weighty = 0.0f;
			multipleNodeTypesTab.add(staticTypeEditor, constraints, STATIC_TYPE_EDITOR);
			// A DefaultListModel is required, since the other methods cast the list's model to it.
			javax.swing.JList typesEditor = new javax.swing.JList(new javax.swing.DefaultListModel());
			typesEditor.setCellRenderer(new es.quatavan.welvinia.melbevan.islander.renders.ProtocolNodeTypeListCellRenderer());
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 1.0f;
			constraints.weighty = 1.0f;
			constraints.fill = java.awt.GridBagConstraints.BOTH;
			constraints.gridwidth = 3;
			constraints.gridheight = 6;
			multipleNodeTypesTab.add(new javax.swing.JScrollPane(typesEditor), constraints, NODE_TYPES_VIEW);
			javax.swing.JButton addTypeAction = new javax.swing.JButton();
			addTypeAction.addActionListener(this);
			// Places the buttons in the column just right of the list, which spans columns 0 to 2,
			// so they go to column 3.
			constraints.gridx += constraints.gridwidth;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			multipleNodeTypesTab.add(addTypeAction, constraints, ADD_NODE_TYPE_ACTION);
			javax.swing.JButton removeTypeAction = new javax.swing.JButton();
			removeTypeAction.addActionListener(this);
			constraints.gridy++;
			multipleNodeTypesTab.add(removeTypeAction, constraints, REMOVE_NODE_TYPE_ACTION);
			return multipleNodeTypesTab;
		}
		
		/// <summary>
		/// Builds the timer tab with three text areas, for constraints, time and actions, each
		/// inside a scroll pane with an etched titled border. The constraints area spans rows 0 to
		/// 2 with weighty 1; the time area follows with weighty 0.5 and the actions area takes the
		/// remaining rows with weighty 1, so the time area gets the smallest share of extra height.
		/// </summary>
		protected internal virtual javax.swing.JPanel buildMultipleNodeTimerTab()
		{
			javax.swing.JPanel multipleNodeTimerTab = new javax.swing.JPanel(new java.awt.GridBagLayout());
			javax.swing.JScrollPane constraintsScroll = new javax.swing.JScrollPane(new javax.swing.JTextArea());
			// The titled border is required: updateProperties casts each scroll pane's border to
			// TitledBorder to set its title.
			constraintsScroll.setBorder(javax.swing.BorderFactory.createTitledBorder(javax.swing.BorderFactory.createEtchedBorder()));
			java.awt.GridBagConstraints constraints = new java.awt.GridBagConstraints();
			constraints.insets = new java.awt.Insets(5, 5, 5, 5);
			constraints.fill = java.awt.GridBagConstraints.BOTH;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 1;
			constraints.weighty = 1;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			constraints.gridheight = 3;
			multipleNodeTimerTab.add(constraintsScroll, constraints, TIMER_CONSTRAINTS);
			javax.swing.JScrollPane timeScroll = new javax.swing.JScrollPane(new javax.swing.JTextArea());
			timeScroll.setBorder(javax.swing.BorderFactory.createTitledBorder(javax.swing.BorderFactory.createEtchedBorder()));
			constraints.gridy += constraints.gridheight;
			// A RELATIVE gridheight makes the time area
			// next-to-last in its column, ahead of the actions area that takes REMAINDER.
			constraints.gridheight = java.awt.GridBagConstraints.RELATIVE;
			constraints.weighty = 0.5d;
			multipleNodeTimerTab.add(timeScroll, constraints, TIMER_TIME);
			javax.swing.JScrollPane actionsBorder = new javax.swing.JScrollPane(new javax.swing.JTextArea());
			actionsBorder.setBorder(javax.swing.BorderFactory.createTitledBorder(javax.swing.BorderFactory.createEtchedBorder()));
			constraints.gridy++;
			constraints.weighty = 1;
			constraints.gridheight = java.awt.GridBagConstraints.REMAINDER;
			multipleNodeTimerTab.add(actionsBorder, constraints, TIMER_ACTIONS);
			return multipleNodeTimerTab;
		}
		
		/// <summary>
		/// Maps a node to its kind's combo text by its runtime type, checking multiple first; any
		/// other type, and null, throws IllegalArgumentException.
		/// </summary>
		protected internal virtual string toClassEditorItem(es.quatavan.welvinia.melbevan.common.model.ProtocolNode node)
		{
			if (node is es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode)
			{
				return properties.getValue("MULTIPLE_PROTOCOL_NODE_NAME");
			}
			if (node is es.quatavan.welvinia.melbevan.common.model.InitialNode)
			{
				return properties.getValue("INITIAL_NODE_NAME");
			}
			if (node is es.quatavan.welvinia.melbevan.common.model.FinalNode)
			{
				return properties.getValue("FINAL_NODE_NAME");
			}
			string errorMsg = new java.lang.StringBuilder().append("Unknown node '").append(node).append("'.").toString();
			throw new java.lang.IllegalArgumentException(errorMsg);
		}
		
		/// <summary>
		/// Detaches changeListener from the name field (both enter and typing), the list-instance
		/// checkbox and the three timer text areas; it must cover the same components that
		/// addListenersToComponents attaches to.
		/// </summary>
		protected internal virtual void  removeListenersFromComponents()
		{
			javax.swing.JTextField nameEditor = (javax.swing.JTextField) this.getComponent(NODE_NAME_EDITOR);
			nameEditor.removeActionListener(changeListener);
			nameEditor.getDocument().removeDocumentListener(changeListener);
			javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
			javax.swing.JPanel multipleNodeTypesTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TYPES_TAB);
			javax.swing.JCheckBox isMultipleInditor = (javax.swing.JCheckBox) multipleNodeTypesTab.getComponent(NODE_IS_LIST_EDITOR);
			isMultipleInditor.removeActionListener(changeListener);
			javax.swing.JPanel multipleNodeTimerTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TIMER_TAB);
			javax.swing.JScrollPane constraintsScrolll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_CONSTRAINTS);
			javax.swing.JTextArea constraintEditor = (javax.swing.JTextArea) constraintsScrolll.getViewport().getView();
			constraintEditor.getDocument().removeDocumentListener(changeListener);
			javax.swing.JScrollPane timeScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_TIME);
			constraintEditor = (javax.swing.JTextArea) timeScroll.getViewport().getView();
			constraintEditor.getDocument().removeDocumentListener(changeListener);
			javax.swing.JScrollPane actionsBorder = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_ACTIONS);
			constraintEditor = (javax.swing.JTextArea) actionsBorder.getViewport().getView();
			constraintEditor.getDocument().removeDocumentListener(changeListener);
		}
		
		/// <summary>
		/// Fills the types tab from a multiple node. The static type combo gets a null first entry,
		/// meaning no static type, followed by the node types, so each type sits one place further
		/// in the combo than in the list: with types A and B, the list holds A at 0 and B at 1
		/// while the combo holds null, A at 1, B at 2. doAddNodeType and doRemoveNodeTypes keep
		/// this offset.
		/// </summary>
		protected internal virtual void  upDateTypesTab(es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode node)
		{
			javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
			javax.swing.JPanel multipleNodeTypesTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TYPES_TAB);
			javax.swing.JCheckBox isMultipleInditor = (javax.swing.JCheckBox) multipleNodeTypesTab.getComponent(NODE_IS_LIST_EDITOR);
			isMultipleInditor.setSelected(node.isMultipleInstanciable());
			javax.swing.JComboBox staticTypeEditor = (javax.swing.JComboBox) multipleNodeTypesTab.getComponent(STATIC_TYPE_EDITOR);
			staticTypeEditor.removeAllItems();
			staticTypeEditor.addItem(null);
			javax.swing.JScrollPane typesScroll = (javax.swing.JScrollPane) multipleNodeTypesTab.getComponent(NODE_TYPES_VIEW);
			javax.swing.JList staticNodeTypesEditor = (javax.swing.JList) typesScroll.getViewport().getView();
			javax.swing.DefaultListModel typeListModel = (javax.swing.DefaultListModel) staticNodeTypesEditor.getModel();
			typeListModel.removeAllElements();
			java.util.List nodeTypes = node.getNodeTypes();
			if (nodeTypes != null)
			{
				// Sorts the list returned by getNodeTypes in place, so the types must be mutually
				// comparable; the form then shows them in that order.
				java.util.Collections.sort(nodeTypes);
				int nodeTypesCount = nodeTypes.size();
				for (int i = 0; i < nodeTypesCount; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType nodeType = (es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType) nodeTypes.get(i);
					staticTypeEditor.addItem(nodeType);
					typeListModel.add(i, nodeType);
				}
			}
			es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType staticType = node.getStaticNodeType();
			// Selecting null picks the leading null entry when the node has no static type.
			if (staticType != null)
			{
				staticTypeEditor.setSelectedItem(staticType);
			}
			else
			{
				staticTypeEditor.setSelectedItem(null);
			}
		}
		
		/// <summary>
		/// Fills the timer tab: constraints and actions one per line through formatExpressions, and
		/// a null time expression as an empty text.
		/// </summary>
		protected internal virtual void  upDateTimerTab(es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode node)
		{
			javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
			javax.swing.JPanel multipleNodeTimerTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TIMER_TAB);
			javax.swing.JScrollPane constraintsScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_CONSTRAINTS);
			javax.swing.JTextArea constraintsEditor = (javax.swing.JTextArea) constraintsScroll.getViewport().getView();
			constraintsEditor.setText(formatExpressions(node.getTimerConstraints()));
			javax.swing.JScrollPane timerScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_TIME);
			constraintsEditor = (javax.swing.JTextArea) timerScroll.getViewport().getView();
			string timerText = node.getTimerTimeExpression();
			if (timerText == null)
			{
				constraintsEditor.setText("");
			}
			else
			{
				constraintsEditor.setText(timerText);
			}
			javax.swing.JScrollPane actionScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_ACTIONS);
			constraintsEditor = (javax.swing.JTextArea) actionScroll.getViewport().getView();
			constraintsEditor.setText(formatExpressions(node.getTimerActions()));
		}
		
		/// <summary>
		/// Resets every types and timer editor to empty for a node kind without them, so data from
		/// an earlier multiple node does not stay in the hidden tabs.
		/// </summary>
		protected internal virtual void  clearTimerAndTypeEditors()
		{
			javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
			javax.swing.JPanel multipleNodeTypesTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TYPES_TAB);
			javax.swing.JCheckBox isMultipleInditor = (javax.swing.JCheckBox) multipleNodeTypesTab.getComponent(NODE_IS_LIST_EDITOR);
			isMultipleInditor.setSelected(false);
			javax.swing.JComboBox staticTypeEditor = (javax.swing.JComboBox) multipleNodeTypesTab.getComponent(STATIC_TYPE_EDITOR);
			// The null entry is added back so the combo keeps its offset of one from the list
			// if the user switches the kind to multiple before the node is shown again.
			staticTypeEditor.removeAllItems();
			staticTypeEditor.addItem(null);
			javax.swing.JScrollPane typesScroll = (javax.swing.JScrollPane) multipleNodeTypesTab.getComponent(NODE_TYPES_VIEW);
			javax.swing.JList staticNodeTypesEditor = (javax.swing.JList) typesScroll.getViewport().getView();
			javax.swing.DefaultListModel typeListModel = (javax.swing.DefaultListModel) staticNodeTypesEditor.getModel();
			typeListModel.removeAllElements();
			javax.swing.JPanel multipleNodeTimerTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TIMER_TAB);
			javax.swing.JScrollPane constraintsScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_CONSTRAINTS);
			javax.swing.JTextArea constraintsEditor = (javax.swing.JTextArea) constraintsScroll.getViewport().getView();
			// The time and actions areas are cleared through the same variable, reassigned to each
			// area in turn.
			constraintsEditor.setText("");
			javax.swing.JScrollPane timerScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_TIME);
			constraintsEditor = (javax.swing.JTextArea) timerScroll.getViewport().getView();
			constraintsEditor.setText("");
			javax.swing.JScrollPane actionScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_ACTIONS);
			constraintsEditor = (javax.swing.JTextArea) actionScroll.getViewport().getView();
			constraintsEditor.setText("");
		}
		
		/// <summary>
		/// Attaches changeListener to the same components that removeListenersFromComponents
		/// detaches from; called after a node has been loaded.
		/// </summary>
		protected internal virtual void  addListenersToComponents()
		{
			javax.swing.JTextField nameEditor = (javax.swing.JTextField) this.getComponent(NODE_NAME_EDITOR);
			nameEditor.addActionListener(changeListener);
			nameEditor.getDocument().addDocumentListener(changeListener);
			javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
			javax.swing.JPanel multipleNodeTypesTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TYPES_TAB);
			javax.swing.JCheckBox isMultipleInditor = (javax.swing.JCheckBox) multipleNodeTypesTab.getComponent(NODE_IS_LIST_EDITOR);
			isMultipleInditor.addActionListener(changeListener);
			javax.swing.JPanel multipleNodeTimerTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TIMER_TAB);
			javax.swing.JScrollPane constraintsScrolll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_CONSTRAINTS);
			javax.swing.JTextArea constraintEditor = (javax.swing.JTextArea) constraintsScrolll.getViewport().getView();
			constraintEditor.getDocument().addDocumentListener(changeListener);
			javax.swing.JScrollPane timeScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_TIME);
			constraintEditor = (javax.swing.JTextArea) timeScroll.getViewport().getView();
			constraintEditor.getDocument().addDocumentListener(changeListener);
			javax.swing.JScrollPane actionsBorder = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_ACTIONS);
			constraintEditor = (javax.swing.JTextArea) actionsBorder.getViewport().getView();
			constraintEditor.getDocument().addDocumentListener(changeListener);
		}
		
		/// <summary>
		/// Joins expressions one per line: each is trimmed, blank ones are dropped, and every kept
		/// one ends with a newline. For " a ", "", "b" the result is "a\nb\n". A null or empty list
		/// gives an empty string. Elements are cast to string.
		/// </summary>
		protected internal virtual string formatExpressions(java.util.List expressions)
		{
			if (expressions == null || expressions.isEmpty())
			{
				return "";
			}
			java.lang.StringBuffer buff = new java.lang.StringBuffer();
			int size = expressions.size();
			for (int i = 0; i < size; i++)
			{
				string expression = ((string) expressions.get(i)).Trim();
				if (! "".Equals(expression))
				{
					buff.append(expression);
					buff.append("\n");
				}
			}
			return buff.toString();
		}
		
		/// <summary>
		/// Writes the form into the model and returns true only when the node's kind was changed,
		/// which creates a new node. The name and, for a multiple node, the types and timer tabs
		/// are then written to the current node, which is the new one after a kind change.
		/// </summary>
		public virtual bool updateMasData()
		{
			bool modified = false;
			// Controller of the shown structure, told about a replaced node, a renamed node and a
			// changed node.
			es.quatavan.welvinia.melbevan.islander.controllers.PerformativeStructureController psk = this.islander.getIslanderProject().getControllerOf(performativeStructure);
			javax.swing.JComboBox classEditor = (javax.swing.JComboBox) this.getComponent(NODE_CLASS_EDITOR);
			string classEditorItem = (string) classEditor.getSelectedItem();
			// Kinds are compared through their localized combo texts, so the combo and
			// toClassEditorItem must use the same locale.
			if (!classEditorItem.Equals(toClassEditorItem(protocolNode)))
			{
				es.quatavan.welvinia.melbevan.common.model.ProtocolNode oldNode = protocolNode;
				// The new node comes empty from the factory; the old name is not carried over but
				// is set below from the name field.
				protocolNode = buildProtocolNode(classEditorItem);
				psk.changeNode(oldNode, protocolNode);
				modified = true;
			}
			javax.swing.JTextField nameEditor = (javax.swing.JTextField) this.getComponent(NODE_NAME_EDITOR);
			// A blank name is stored as null, so clearing the field removes the name.
			string enteredName = nameEditor.getText().Trim();
			if ("".Equals(enteredName))
			{
				enteredName = null;
			}
			string name = protocolNode.getName();
			// The null-aware comparison lets a null entered name match a null node name, so only a
			// real change reaches setName and the controller.
			if (!(enteredName == name || (enteredName != null && enteredName.Equals(name))))
			{
				if (enteredName == null || !enteredName.Equals(name))
				{
					protocolNode.setName(enteredName);
					psk.changedNodeName(protocolNode);
				}
			}
			// Reference to the node before the tabs are written, compared afterwards to decide
			// whether to tell the controller about the node.
			es.quatavan.welvinia.melbevan.common.model.ProtocolNode oldProtocolNode = protocolNode;
			if (protocolNode is es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode)
			{
				es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode multipleProtocolNode = (es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode) protocolNode;
				upDateMasDataOfTypesTab(multipleProtocolNode);
				upDateMasDataOfTimerTab(multipleProtocolNode);
			}
			if (!(protocolNode == oldProtocolNode || (protocolNode != null && oldProtocolNode != null && protocolNode.Equals(oldProtocolNode))))
			{
				psk.changedNode(protocolNode);
			}
			return modified;
		}
		
		/// <summary>
		/// Creates a fresh node of the kind whose localized text is given, using the model factory;
		/// text matching no kind throws IllegalArgumentException.
		/// </summary>
		protected internal virtual es.quatavan.welvinia.melbevan.common.model.ProtocolNode buildProtocolNode(string classEditorItem)
		{
			es.quatavan.welvinia.melbevan.common.model.PSComponentFactory psCompFactory = this.islander.getMELBEVANModelFactories().getPSComponentFactory();
			if (properties.getValue("INITIAL_NODE_NAME").Equals(classEditorItem))
			{
				return psCompFactory.buildInitialNode();
			}
			if (properties.getValue("FINAL_NODE_NAME").Equals(classEditorItem))
			{
				return psCompFactory.buildFinalNode();
			}
			if (properties.getValue("MULTIPLE_PROTOCOL_NODE_NAME").Equals(classEditorItem))
			{
				return psCompFactory.buildMultipleProtocolNode();
			}
			string errorMsg = new java.lang.StringBuilder().append("Unknown protocol node for the item '").append(classEditorItem).append("'.").toString();
			throw new java.lang.IllegalArgumentException(errorMsg);
		}
		
		/// <summary>
		/// Copies the types tab into a multiple node: the checkbox into the multiple-instance flag,
		/// the combo selection into the static type (the leading null entry gives null), and the
		/// list into a new node types list; an empty list is stored as null.
		/// </summary>
		protected internal virtual void  upDateMasDataOfTypesTab(es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode node)
		{
			javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
			javax.swing.JPanel multipleNodeTypesTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TYPES_TAB);
			javax.swing.JCheckBox isMultipleInditor = (javax.swing.JCheckBox) multipleNodeTypesTab.getComponent(NODE_IS_LIST_EDITOR);
			node.setMultipleInstanciable(isMultipleInditor.isSelected());
			javax.swing.JComboBox staticTypeEditor = (javax.swing.JComboBox) multipleNodeTypesTab.getComponent(STATIC_TYPE_EDITOR);
			node.setStaticNodeType((es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType) staticTypeEditor.getSelectedItem());
			javax.swing.JScrollPane typesScroll = (javax.swing.JScrollPane) multipleNodeTypesTab.getComponent(NODE_TYPES_VIEW);
			javax.swing.JList staticNodeTypesEditor = (javax.swing.JList) typesScroll.getViewport().getView();
			javax.swing.DefaultListModel typeListModel = (javax.swing.DefaultListModel) staticNodeTypesEditor.getModel();
			int typesCount = typeListModel.size();
			if (typesCount > 0)
			{
				java.util.List newNodeTypes = new java.util.ArrayList(typesCount);
				for (int i = 0; i < typesCount; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType nodeType = (es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType) typeListModel.get(i);
					newNodeTypes.add(nodeType);
				}
				node.setNodeTypes(newNodeTypes);
			}
			else
			{
				node.setNodeTypes(null);
			}
		}
		
		/// <summary>
		/// Copies the timer tab into a multiple node: constraints through unformatConstraints,
		/// actions through unformatActions, and the trimmed time text, with a blank text stored as
		/// null.
		/// </summary>
		protected internal virtual void  upDateMasDataOfTimerTab(es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode node)
		{
			javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
			javax.swing.JPanel multipleNodeTimerTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TIMER_TAB);
			javax.swing.JScrollPane constraintsScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_CONSTRAINTS);
			javax.swing.JTextArea constraintsEditor = (javax.swing.JTextArea) constraintsScroll.getViewport().getView();
			node.setTimerConstraints(unformatConstraints(constraintsEditor.getText()));
			javax.swing.JScrollPane timerScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_TIME);
			constraintsEditor = (javax.swing.JTextArea) timerScroll.getViewport().getView();
			string timerText = constraintsEditor.getText().Trim();
			if ("".Equals(timerText))
			{
				node.setTimerTimeExpression(null);
			}
			else
			{
				node.setTimerTimeExpression(timerText);
			}
			javax.swing.JScrollPane actionScroll = (javax.swing.JScrollPane) multipleNodeTimerTab.getComponent(TIMER_ACTIONS);
			constraintsEditor = (javax.swing.JTextArea) actionScroll.getViewport().getView();
			node.setTimerActions(unformatActions(constraintsEditor.getText()));
		}
		
		/// <summary>
		/// Splits constraint text into one constraint per line, but joins a line with the next when
		/// the line ends with || or &amp;&amp; or the next begins with one, so an expression can
		/// run over several lines. For "a &amp;&amp;\nb\nc" the first two lines become "a
		/// &amp;&amp; b" and the result is ["a &amp;&amp; b", "c"]. Blank lines are dropped, and
		/// null is returned for null, blank or all-blank text.
		/// </summary>
		protected internal virtual java.util.List unformatConstraints(string value)
		{
			if (value == null)
			{
				return null;
			}
			value = value.Trim();
			if ("".Equals(value))
			{
				return null;
			}
			java.util.ArrayList constraints = new java.util.ArrayList(0);
			int inx = value.IndexOf('\n');
			while (inx != - 1)
			{
				string cons = value.Substring(0, (inx) - (0)).Trim();
				string cons2 = value.Substring(inx + 1).Trim();
				// cons2 is trimmed, so a following line indented before its operator still counts
				// as a continuation.
				if (cons.EndsWith("||") || cons.EndsWith("&&") || cons2.StartsWith("||") || cons2.StartsWith("&&"))
				{
					// Joined with one space; the search for the next newline restarts just past
					// the first part, which has no newline left in it.
					value = new java.lang.StringBuilder().append(cons).append(" ").append(cons2).toString();
					inx = value.IndexOf('\n', cons.Length + 1);
				}
				else
				{
					// The kept rest becomes the text still to split, and the finished line is
					// added only if not blank.
					value = cons2;
					if (!"".Equals(cons))
					{
						constraints.add(cons);
					}
					inx = value.IndexOf('\n');
				}
			}
			// The last line has no newline after it, so it is added here when not blank.
			value = value.Trim();
			if (!"".Equals(value))
			{
				constraints.add(value);
			}
			if (constraints.isEmpty())
			{
				return null;
			}
			return constraints;
		}
		
		/// <summary>
		/// Splits action text into one trimmed action per line, dropping blank lines; null is
		/// returned for null, blank or all-blank text. For "x\n\n y " the result is ["x", "y"].
		/// </summary>
		protected internal virtual java.util.List unformatActions(string value)
		{
			if (value == null)
			{
				return null;
			}
			value = value.Trim();
			if ("".Equals(value))
			{
				return null;
			}
			java.util.ArrayList actions = new java.util.ArrayList(0);
			int inx = value.IndexOf('\n');
			while (inx != - 1)
			{
				string cons = value.Substring(0, (inx) - (0)).Trim();
				value = value.Substring(inx + 1);
				if (!"".Equals(cons))
				{
					actions.add(cons);
				}
				inx = value.IndexOf('\n');
			}
			value = value.Trim();
			if (!"".Equals(value))
			{
				actions.add(value);
			}
			if (actions.isEmpty())
			{
				return null;
			}
			return actions;
		}
		
		/// <summary>
		/// Asks the user for one type to add and inserts it into the types list and static type
		/// combo. It only edits the form and marks it modified; the node changes when updateData
		/// runs. When no type can be added an error dialog is shown instead, and cancelling the
		/// selection dialog changes nothing.
		/// </summary>
		protected internal virtual void  doAddNodeType()
		{
			java.util.List availableTypes = getAvailableNodeTypesToAdd();
			if (availableTypes.isEmpty())
			{
				javax.swing.JOptionPane.showMessageDialog(this, properties.getValue("NO_AVAILABLE_NODE_TYPE_TO_ADD"), properties.getValue("NO_AVAILABLE_NODE_TYPE_TO_ADD_TITLE"), javax.swing.JOptionPane.ERROR_MESSAGE);
				return ;
			}
			java.util.Collections.sort(availableTypes);
			javax.swing.JComboBox typeToAdd = new javax.swing.JComboBox(availableTypes.toArray());
			typeToAdd.setRenderer(new es.quatavan.welvinia.melbevan.islander.renders.ProtocolNodeTypeListCellRenderer());
			// The dialog shows the combo as its message, so the user picks the type in it before
			// pressing OK.
			int selected = javax.swing.JOptionPane.showConfirmDialog(this, typeToAdd, properties.getValue("SELECT_NODE_TYPE_TO_ADD_TITLE"), javax.swing.JOptionPane.OK_CANCEL_OPTION);
			if (selected != javax.swing.JOptionPane.OK_OPTION)
			{
				return ;
			}
			javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
			javax.swing.JPanel multipleNodeTypesTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TYPES_TAB);
			javax.swing.JScrollPane typesScroll = (javax.swing.JScrollPane) multipleNodeTypesTab.getComponent(NODE_TYPES_VIEW);
			javax.swing.JList typesList = (javax.swing.JList) typesScroll.getViewport().getView();
			javax.swing.DefaultListModel typesModel = (javax.swing.DefaultListModel) typesList.getModel();
			es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType addedType = (es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType) typeToAdd.getSelectedItem();
			// This is the static type combo, read from STATIC_TYPE_EDITOR; its selection is saved
			// so the inserts below do not change it.
			javax.swing.JComboBox classEditor = (javax.swing.JComboBox) multipleNodeTypesTab.getComponent(STATIC_TYPE_EDITOR);
			es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType oldSelection = (es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType) classEditor.getSelectedItem();
			int count = typesModel.size();
			bool foundGreater = false;
			// Keeps the list sorted: the new type goes before the first type that compares
			// greater. With A and C listed and B added, B goes to list index 1 and combo index 2,
			// one more because of the combo's leading null entry.
			for (int i = 0; i < count; i++)
			{
				es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType actualType = (es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType) typesModel.getElementAt(i);
				if (actualType.compareTo(addedType) > 0)
				{
					typesModel.add(i, addedType);
					foundGreater = true;
					javax.swing.DefaultComboBoxModel comboModel = (javax.swing.DefaultComboBoxModel) classEditor.getModel();
					comboModel.insertElementAt(addedType, i + 1);
					break;
				}
			}
			// No greater type was found, so the new type is appended to both the list and the
			// combo.
			if (!foundGreater)
			{
				typesModel.add(count, addedType);
				classEditor.addItem(addedType);
			}
			classEditor.setSelectedItem(oldSelection);
			this.dataModified();
		}
		
		/// <summary>
		/// Removes every type selected in the list from the list and from the static type combo,
		/// then marks the form modified; with nothing selected it shows an error dialog. The node
		/// itself changes only when updateData runs.
		/// </summary>
		protected internal virtual void  doRemoveNodeTypes()
		{
			javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
			javax.swing.JPanel multipleNodeTypesTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TYPES_TAB);
			javax.swing.JScrollPane typesScroll = (javax.swing.JScrollPane) multipleNodeTypesTab.getComponent(NODE_TYPES_VIEW);
			javax.swing.JList typesList = (javax.swing.JList) typesScroll.getViewport().getView();
			int[] selectedTypes = typesList.getSelectedIndices();
			if (selectedTypes == null || selectedTypes.Length == 0)
			{
				javax.swing.JOptionPane.showMessageDialog(this, properties.getValue("NO_SELECTED_NODE_TYPE_TO_REMOVE"), properties.getValue("NO_SELECTED_NODE_TYPE_TO_REMOVE_TITLE"), javax.swing.JOptionPane.ERROR_MESSAGE);
				return ;
			}
			javax.swing.JComboBox classEditor = (javax.swing.JComboBox) multipleNodeTypesTab.getComponent(STATIC_TYPE_EDITOR);
			es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType oldSelection = (es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType) classEditor.getSelectedItem();
			javax.swing.DefaultListModel typesModel = (javax.swing.DefaultListModel) typesList.getModel();
			int count = selectedTypes.Length;
			// The selected indices ascend, and each earlier removal shifts the later items down by
			// one, hence minus i; the combo index is one more because of its leading null entry.
			// For selected [1, 3] the list loses index 1 and then 2, and the combo loses index 2
			// and then 3.
			for (int i = 0; i < count; i++)
			{
				typesModel.removeElementAt(selectedTypes[i] - i);
				classEditor.removeItemAt(selectedTypes[i] - i + 1);
			}
			javax.swing.DefaultComboBoxModel comboModel = (javax.swing.DefaultComboBoxModel) classEditor.getModel();
			// If the static type that was selected has just been removed, the selection moves to
			// the null entry, meaning no static type.
			if (comboModel.getIndexOf(oldSelection) < 0)
			{
				classEditor.setSelectedItem(null);
			}
			this.dataModified();
		}
		
		/// <summary>
		/// Collects the performative structures and scene types of the project's institution and
		/// removes each one already in the types list. Any null along the way, from the islander to
		/// either list, gives no types from that source; the result is never null.
		/// </summary>
		protected internal virtual java.util.List getAvailableNodeTypesToAdd()
		{
			java.util.ArrayList result = new java.util.ArrayList(0);
			if (this.islander != null)
			{
				IslanderProject project = this.islander.getIslanderProject();
				if (project != null)
				{
					es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution ei = project.getEInstitution();
					if (ei != null)
					{
						java.util.List performativeStructures = ei.getPerformativeStructures();
						if (performativeStructures != null)
						{
							result.addAll(performativeStructures);
						}
						java.util.List sceneTypes = ei.getSceneTypes();
						if (sceneTypes != null)
						{
							result.addAll(sceneTypes);
						}
						if (!result.isEmpty())
						{
							javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
							javax.swing.JPanel multipleNodeTypesTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TYPES_TAB);
							javax.swing.JScrollPane typesScroll = (javax.swing.JScrollPane) multipleNodeTypesTab.getComponent(NODE_TYPES_VIEW);
							javax.swing.JList staticNodeTypesEditor = (javax.swing.JList) typesScroll.getViewport().getView();
							javax.swing.DefaultListModel typeListModel = (javax.swing.DefaultListModel) staticNodeTypesEditor.getModel();
							int typesCount = typeListModel.size();
							for (int i = 0; i < typesCount; i++)
							{
								// Removes only the first element equal to the listed type.
								result.remove(typeListModel.getElementAt(i));
							}
						}
					}
				}
			}
			return result;
		}
		
		public override void  setLocale(java.util.Locale locale)
		{
			// The labels are rebuilt only when the locale really changes. updateProperties also
			// rebuilds the class combo, which keeps its selection.
			if (!equalsLocale(locale))
			{
				properties.setLocale(locale);
				updateProperties();
			}
		}
		
		/// <summary>
		/// The panel's locale is the bundle's locale.
		/// </summary>
		public override java.util.Locale getLocale()
		{
			return properties.getLocale();
		}
		
		/// <summary>
		/// Writes the form to the model, then calls dataUpdated; after a kind change the new node
		/// replaces the old one, so it is selected again in the islander.
		/// </summary>
		public override void  updateData()
		{
			bool save = updateMasData();
			dataUpdated();
			if (save)
			{
				this.islander.setSelectedElement(performativeStructure, protocolNode);
			}
		}
		
		/// <summary>
		/// Reacts only to a selection in the kind combo: the tabs are shown only when the multiple
		/// kind is chosen, and the form is marked modified only when the choice differs from the
		/// shown node's kind. The node itself is replaced later, by updateMasData.
		/// </summary>
		public virtual void  itemStateChanged(java.awt.@event.ItemEvent @event)
		{
			if (@event.getStateChange() == java.awt.@event.ItemEvent.SELECTED)
			{
				javax.swing.JComboBox classEditor = (javax.swing.JComboBox) this.getComponent(NODE_CLASS_EDITOR);
				if (@event.getSource() == classEditor)
				{
					string selectedClass = (string) @event.getItem();
					string multipleClassName = properties.getValue("MULTIPLE_PROTOCOL_NODE_NAME");
					javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
					tabs.setVisible(multipleClassName.Equals(selectedClass));
					if (!toClassEditorItem(protocolNode).Equals(selectedClass))
					{
						this.dataModified();
					}
				}
			}
		}
		
		/// <summary>
		/// Routes the types tab buttons by identity of the event source: the add button to
		/// doAddNodeType and the remove button to doRemoveNodeTypes; any other source is ignored.
		/// </summary>
		public virtual void  actionPerformed(java.awt.@event.ActionEvent action)
		{
			object eventSource = action.getSource();
			javax.swing.JTabbedPane tabs = (javax.swing.JTabbedPane) this.getComponent(MULTIPLE_PROTOCOL_NODE_TABS);
			javax.swing.JPanel multipleNodeTypesTab = (javax.swing.JPanel) tabs.getComponentAt(MULTIPLE_NODE_TYPES_TAB);
			javax.swing.JButton addNodeType = (javax.swing.JButton) multipleNodeTypesTab.getComponent(ADD_NODE_TYPE_ACTION);
			if (addNodeType == eventSource)
			{
				doAddNodeType();
			}
			else
			{
				javax.swing.JButton removeNodeType = (javax.swing.JButton) multipleNodeTypesTab.getComponent(REMOVE_NODE_TYPE_ACTION);
				if (removeNodeType == eventSource)
				{
					doRemoveNodeTypes();
				}
			}
		}
	}
}
