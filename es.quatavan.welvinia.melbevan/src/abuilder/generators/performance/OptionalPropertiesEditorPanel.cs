/*
 * Provides a Swing panel for editing the optional settings of a performance project generator: a
 * file header text, a base package, a performance package, and the agent roles that skeletons are
 * generated for. buildEditorComponents creates the components and registers each one at a fixed
 * container index. localizeEditorComponents then sets their titles and tooltips.
 * synchonizeEditorComponents copies values from the shared properties object into the components,
 * writing defaults back for missing keys. User edits flow the other way: actionPerformed,
 * focusLost and valueChanged read a component, store its value in properties and call
 * firePropertiesChange.
 */
using System;
using System.Collections.Generic;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	
	[global::IKVM.Attributes.Implements(new string[] { "java.awt.event.ActionListener", "java.awt.event.FocusListener", "javax.swing.event.ListSelectionListener" })]
	[global::System.Serializable]
	public class OptionalPropertiesEditorPanel : global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.AbstractPropertiesEditorPanel, 
		global::java.awt.@event.ActionListener, 
		global::java.awt.@event.FocusListener, 
		global::javax.swing.@event.ListSelectionListener
	{
		// Container positions of the editor components, used by getComponent. They line up only
		// because buildEditorComponents adds the components in exactly this order, from 0 to 5.
		protected internal const int FILE_HEADER_SCROLL = 0;
		
		protected internal const int BASE_PACKAGE_LABEL = 1;
		
		protected internal const int BASE_PACKAGE_TEXT_FIELD = 2;
		
		protected internal const int PERFORMANCE_PACKAGE_LABEL = 3;
		
		protected internal const int PERFORMANCE_PACKAGE_TEXT_FIELD = 4;
		
		protected internal const int AGENT_ROLES_SCROLL = 5;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 199, 141, 145, 103, 103, 135 })]
		private void  setFileHeaderText(string text)
		{
			// The index points at the scroll pane, so the text area is reached through its
			// viewport's view. It is the same JTextArea that focusLost later compares against.
			global::javax.swing.JComponent textAreaScroll = (global::javax.swing.JComponent)getComponent(FILE_HEADER_SCROLL);
			global::javax.swing.JTextArea textArea = (global::javax.swing.JTextArea)(((global::javax.swing.JScrollPane)textAreaScroll).getViewport().getView());
			// The panel is unregistered as a listener around setText and registered again
			// afterwards, so it stays registered exactly once.
			textArea.removeFocusListener(this);
			textArea.setText(text);
			textArea.addFocusListener(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 216, 141, 103, 103, 103, 103, 135 })]
		private void  setBasePackageText(string text)
		{
			// Same unregister, set and re-register pattern as setFileHeaderText, covering both the
			// action and the focus listener of the base package field.
			global::javax.swing.JTextField field = (global::javax.swing.JTextField)getComponent(BASE_PACKAGE_TEXT_FIELD);
			field.removeActionListener(this);
			field.removeFocusListener(this);
			field.setText(text);
			field.addActionListener(this);
			field.addFocusListener(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 233, 141, 103, 103, 103, 103, 135 })]
		private void  setPerformancePackageText(string text)
		{
			// Mirrors setBasePackageText for the performance package field.
			global::javax.swing.JTextField field = (global::javax.swing.JTextField)getComponent(PERFORMANCE_PACKAGE_TEXT_FIELD);
			field.removeActionListener(this);
			field.removeFocusListener(this);
			field.setText(text);
			field.addActionListener(this);
			field.addFocusListener(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()Ljava/util/Set<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 80, 102, 108, 131, 209, 188, 105, 132, 169, 162 })]
		private global::java.util.Set  getMainRoles()
		{
			
			// The TreeSet keeps names unique and in natural String order. That order becomes the
			// row order of the role list, and therefore the indices that populateAndSelect
			// selects.
			global::java.util.Set roleNames = new global::java.util.TreeSet();
			global::es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eInstitution = properties.getEInstitution();
			// Without an institution the result is an empty set, so the role list shows no
			// entries.
			if (eInstitution != null)
			{
				// Role names come only from the roles that initialRoles returns for the
				// institution's main performative structure.
				global::java.util.Set roles = global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ElectronicInstitutionGeneratorUtil.getElectronicInstitutionGeneratorUtilInstance().initialRoles(eInstitution.getMainPerformativeStructure());
				for (global::java.util.Iterator iter = roles.iterator(); iter.hasNext(); )
				{
					global::es.quatavan.welvinia.melbevan.common.model.Role role = (global::es.quatavan.welvinia.melbevan.common.model.Role) iter.next();
					string roleName = role.getName();
					// Roles without a name are skipped; a TreeSet using natural ordering would
					// throw on a null element.
					if (roleName != null)
					{
						roleNames.add(roleName);
					}
				}
			}
			return roleNames;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljavax/swing/JList;Ljava/util/Set<Ljava/lang/String;>;Ljava/util/List<Ljava/lang/String;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 117, 103, 108, 102, 98, 98, 108, 159, 0, 104, 138, 100, 132, 198, 103, 135 })]
		private void  populateAndSelect(global::javax.swing.JList list, global::java.util.Set agentRoles, global::java.util.List skeletonRoles)
		{
			
			// The selection listener is detached because clear and setSelectedIndices both fire
			// selection events. If it stayed attached, valueChanged would overwrite
			// AgentSkeletonRoles with the empty or partial selection seen midway through.
			list.removeListSelectionListener(this);
			// The cast holds because buildEditorComponents creates the list with a
			// DefaultListModel.
			global::javax.swing.DefaultListModel listModel = (global::javax.swing.DefaultListModel)list.getModel();
			listModel.clear();
			int indexCounter = 0;
			int skeletonRolesCounter = 0;
			// skeletonRoles.size() is an upper bound on matches: each name in agentRoles is
			// distinct and matches at most once, so the array cannot overflow even if
			// skeletonRoles holds duplicates.
			int[] indices = new int[skeletonRoles.size()];
			for (global::java.util.Iterator iter = agentRoles.iterator(); iter.hasNext(); )
			{
				string roleName = (string) iter.next();
				listModel.addElement(roleName);
				// Example: agentRoles {buyer, seller, staff} and skeletonRoles [seller, ghost]
				// give rows buyer=0, seller=1, staff=2 and indices [1, 0] with counter 1. A name
				// such as ghost that is absent from the list is ignored here.
				if (skeletonRoles.contains(roleName))
				{
					indices[skeletonRolesCounter] = indexCounter;
					skeletonRolesCounter++;
				}
				indexCounter++;
			}
			// Trims the array to the matches found, so the example above selects just [1].
			int[] selectedIndices = global::java.util.Arrays.copyOf(indices, skeletonRolesCounter);
			list.setSelectedIndices(selectedIndices);
			list.addListSelectionListener(this);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 14, 104, 136, 131, 210, 134 })]
		private void  changedBasePackageText(string text)
		{
			// Input is trimmed, and a blank entry is stored as null rather than an empty string.
			// synchonizeEditorComponents builds a fresh default whenever getString returns null
			// for this key.
			text = global::java.lang.String.instancehelper_trim(text);
			if (global::java.lang.String.instancehelper_length(text) == 0)
			{
				text = null;
			}
			properties.put("BasePackage", text);
			firePropertiesChange();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 35, 104, 136, 131, 210, 134 })]
		private void  changedPerformancePackageText(string text)
		{
			// Same trimming and blank-to-null rule as changedBasePackageText, applied to the
			// PerformancePackage key.
			text = global::java.lang.String.instancehelper_trim(text);
			if (global::java.lang.String.instancehelper_length(text) == 0)
			{
				text = null;
			}
			properties.put("PerformancePackage", text);
			firePropertiesChange();
		}
		
		// The given properties object is passed to the base constructor; every read and write in
		// this panel goes through properties.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 115, 135 })]
		public OptionalPropertiesEditorPanel(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.PerformanceProjectGeneratorProperties properties)
			: base(properties)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 67, 102, 111, 136, 102, 103, 103, 240, 69, 103, 103, 103, 108, 108, 103, 137, 102, 103, 115, 103, 108, 108, 103, 103, 137, 103, 104, 104, 110, 108, 103, 103, 138, 103, 103, 110, 103, 108, 108, 103, 138, 103, 104, 104, 110, 108, 103, 103, 234, 70, 113, 104, 105, 241, 69, 103, 110, 103, 108, 108, 103, 103, 138 })]
		protected internal override void  buildEditorComponents()
		{
			// One GridBagConstraints object is reused for every row, so each block resets only the
			// fields it needs and inherits the rest. Row 0 holds the header, rows 1 and 2 each
			// hold a label and a field, and row 3 holds the role list.
			global::java.awt.GridBagConstraints constraints = new global::java.awt.GridBagConstraints();
			constraints.insets = new global::java.awt.Insets(5, 5, 5, 5);
			constraints.anchor = global::java.awt.GridBagConstraints.WEST;
			global::javax.swing.JTextArea textArea = new global::javax.swing.JTextArea();
			textArea.addFocusListener(this);
			global::javax.swing.JScrollPane textAreaScroll = new global::javax.swing.JScrollPane(textArea);
			textAreaScroll.setBorder(global::javax.swing.BorderFactory.createTitledBorder(global::javax.swing.BorderFactory.createEtchedBorder()));
			// The header fills both directions and has weight 1.0 on both axes, so it grows with
			// the panel.
			constraints.fill = global::java.awt.GridBagConstraints.BOTH;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 1.0f;
			constraints.weighty = 1.0f;
			constraints.gridwidth = global::java.awt.GridBagConstraints.REMAINDER;
			// The third argument is the insertion index. Components must be added in constant
			// order, because inserting at a lower index would shift the earlier components and
			// break every getComponent lookup.
			add(textAreaScroll, constraints, FILE_HEADER_SCROLL);
			
			global::javax.swing.JLabel basePackageLabel = new global::javax.swing.JLabel();
			constraints.fill = global::java.awt.GridBagConstraints.NONE;
			// gridheight still has its default of 1 here, so gridy moves from 0 to 1.
			constraints.gridy += constraints.gridheight;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			// Labels take one cell with no weight, so spare width goes to the field beside them.
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			add(basePackageLabel, constraints, BASE_PACKAGE_LABEL);
			
			global::javax.swing.JTextField basePackageField = new global::javax.swing.JTextField();
			basePackageField.addActionListener(this);
			basePackageField.addFocusListener(this);
			// The field sits in column 1 next to its label, and REMAINDER ends the row after it.
			constraints.gridx++;
			constraints.weightx = 1.0f;
			constraints.fill = global::java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = global::java.awt.GridBagConstraints.REMAINDER;
			add(basePackageField, constraints, BASE_PACKAGE_TEXT_FIELD);
			
			global::javax.swing.JLabel performancePackageLabel = new global::javax.swing.JLabel();
			constraints.fill = global::java.awt.GridBagConstraints.NONE;
			// Moves to row 2. gridheight was set to 1 above, so a plain increment is enough.
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.gridwidth = 1;
			add(performancePackageLabel, constraints, PERFORMANCE_PACKAGE_LABEL);
			
			global::javax.swing.JTextField performancePackageField = new global::javax.swing.JTextField();
			performancePackageField.addActionListener(this);
			performancePackageField.addFocusListener(this);
			constraints.gridx++;
			constraints.weightx = 1.0f;
			constraints.fill = global::java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = global::java.awt.GridBagConstraints.REMAINDER;
			add(performancePackageField, constraints, PERFORMANCE_PACKAGE_TEXT_FIELD);
			
			// The list must keep a DefaultListModel, because populateAndSelect casts the model to
			// that type in order to clear and refill it.
			global::javax.swing.JList roleList = new global::javax.swing.JList(new global::javax.swing.DefaultListModel());
			roleList.addListSelectionListener(this);
			global::javax.swing.JScrollPane roleListScrollPane = new global::javax.swing.JScrollPane(roleList);
			roleListScrollPane.setBorder(global::javax.swing.BorderFactory.createTitledBorder(global::javax.swing.BorderFactory.createEtchedBorder()));
			constraints.fill = global::java.awt.GridBagConstraints.BOTH;
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 1.0f;
			constraints.weighty = 1.0f;
			constraints.gridwidth = global::java.awt.GridBagConstraints.REMAINDER;
			// Makes the role list the last row and lets it take the remaining vertical space.
			constraints.gridheight = global::java.awt.GridBagConstraints.REMAINDER;
			add(roleListScrollPane, constraints, AGENT_ROLES_SCROLL);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 155, 141, 187, 113, 209, 109, 113, 209, 141, 177, 209, 142, 188, 115, 210 })]
		protected internal override void  localizeEditorComponents(global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			// The casts to TitledBorder rely on buildEditorComponents having set titled borders,
			// so this method must run after the components are built.
			global::javax.swing.JScrollPane textAreaScroll = (global::javax.swing.JScrollPane)getComponent(FILE_HEADER_SCROLL);
			((global::javax.swing.border.TitledBorder)textAreaScroll.getBorder()).setTitle(l10n.getValue("FILE_HEADER_SCROLL_TITLED_BORDER"));
			global::javax.swing.JTextArea textArea = (global::javax.swing.JTextArea)(textAreaScroll.getViewport().getView());
			textArea.setToolTipText(l10n.getValue("FILE_HEADER_TEXT_AREA_TOOL_TIP_TEXT"));
			
			global::javax.swing.JLabel basePackageLabel = (global::javax.swing.JLabel)getComponent(BASE_PACKAGE_LABEL);
			basePackageLabel.setText(l10n.getValue("BASE_PACKAGE_LABEL_TEXT"));
			basePackageLabel.setToolTipText(l10n.getValue("BASE_PACKAGE_LABEL_TOOL_TIP_TEXT"));
			
			global::javax.swing.JLabel performancePackageLabel = (global::javax.swing.JLabel)getComponent(PERFORMANCE_PACKAGE_LABEL);
			performancePackageLabel.setText(l10n.getValue("PERFORMANCE_PACKAGE_LABEL_TEXT"));
			performancePackageLabel.setToolTipText(l10n.getValue("PERFORMANCE_PACKAGE_LABEL_TOOL_TIP_TEXT"));

			// Same titled-border and viewport access as the header, applied to the role list.
			global::javax.swing.JComponent roleListScrollPane = (global::javax.swing.JComponent)getComponent(AGENT_ROLES_SCROLL);
			((global::javax.swing.border.TitledBorder)roleListScrollPane.getBorder()).setTitle(l10n.getValue("AGENT_ROLES_SCROLL_TITLED_BORDER"));
			global::javax.swing.JList roleList = (global::javax.swing.JList)(((global::javax.swing.JScrollPane)roleListScrollPane).getViewport().getView());
			roleList.setToolTipText(l10n.getValue("AGENT_ROLES_LIST_TOOL_TIP_TEXT"));
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 249, 103, 210, 131, 108, 242, 69, 135, 210, 131, 214, 113, 103, 109, 242, 69, 135, 210, 131, 205, 242, 69, 135, 104, 142, 213, 104, 178, 137, 105, 248, 69, 115, 159, 3, 130, 168 })]
		public override void  synchonizeEditorComponents()
		{
			
			string text;
			// Each block reads a key and, if it is missing, writes a localized default back into
			// properties, so later generator steps see a value even if the user never edits the
			// field.
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n = getLocalization();
			// ***** File Header Text Area *****
			text = properties.getString("FileHeader", null);
			if (text == null)
			{
				text = l10n.getValue("DEFAULT_FILE_HEADER");
				properties.put("FileHeader", text);
			}
			// Shows the stored value, or the default that was just written.
			setFileHeaderText(text);
			// ***** Base Package Text Field *****
			string basePackage = properties.getString("BasePackage", null);
			if (basePackage == null)
			{
				// Example: a ProjectName of "My Project" becomes "MyProject" and then "myproject",
				// which is passed as the argument of DEFAULT_BASE_PACKAGE_HEADER. A missing name
				// falls back to "name", and only space characters are removed.
				string projectName = properties.getString("ProjectName", "name");
				projectName = global::java.lang.String.instancehelper_replaceAll(projectName, " ", "");
				projectName = global::java.lang.String.instancehelper_toLowerCase(projectName);
				basePackage = l10n.getValue("DEFAULT_BASE_PACKAGE_HEADER", projectName);
				properties.put("BasePackage", basePackage);
			}
			setBasePackageText(basePackage);
			// ***** Performance Package Text Field *****
			string performancePackage = properties.getString("PerformancePackage", null);
			if (performancePackage == null)
			{
				// The performance default is derived from basePackage, which is resolved first.
				// That value is either the stored one or the one just generated.
				performancePackage = l10n.getValue("DEFAULT_PERFORMANCE_PACKAGE_HEADER", basePackage);
				properties.put("PerformancePackage", performancePackage);
			}
			setPerformancePackageText(performancePackage);
			// ***** Agent Roles *****
			global::java.util.Set roleNames = getMainRoles();
			global::javax.swing.JComponent roleListScrollPane = (global::javax.swing.JComponent)getComponent(AGENT_ROLES_SCROLL);
			// When doAgentSkeletons is false the list is only hidden; any stored
			// AgentSkeletonRoles is left untouched.
			if (properties.getBoolean("doAgentSkeletons"))
			{
				roleListScrollPane.setVisible(true);
				global::java.util.List ll;

				global::java.util.List list = properties.getStringList("AgentSkeletonRoles"); 

				// With no stored selection, all available roles become the default selection and
				// are saved.
				if (list == null)
				{
					ll = new global::java.util.ArrayList(roleNames);
					properties.put("AgentSkeletonRoles", ll);
				}
				else
					ll=list;

				global::javax.swing.JList roleList = (global::javax.swing.JList)(((global::javax.swing.JScrollPane)roleListScrollPane).getViewport().getView());
				// Any stored role that is absent from roleNames stays in properties but is not
				// selected in the list.
				populateAndSelect(roleList, roleNames, ll);
			}
			else
			{
				roleListScrollPane.setVisible(false);
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 147, 103, 141, 132, 108, 163, 141, 132, 108, 163, 108, 141, 191, 1 })]
		public virtual void  actionPerformed(global::java.awt.@event.ActionEvent action)
		{
			
			// Fires when Enter is pressed in either package field. The source is matched by
			// reference against the registered components.
			object source = action.getSource();
 			global::javax.swing.JComponent basePackageField = (global::javax.swing.JComponent)getComponent(BASE_PACKAGE_TEXT_FIELD);
			if (source == basePackageField)
			{
				changedBasePackageText(((global::javax.swing.text.JTextComponent)basePackageField).getText());
			}
 			else
			{
				global::javax.swing.JComponent performancePackageField = (global::javax.swing.JComponent)getComponent(PERFORMANCE_PACKAGE_TEXT_FIELD);
				if (source == performancePackageField)
				{
					changedPerformancePackageText(((global::javax.swing.text.JTextComponent)performancePackageField).getText());
				}
				else
				{
					// Events from any other source are logged at WARN and change nothing.
					global::org.apache.log4j.Logger log = global::org.apache.log4j.Logger.getLogger(getClass());
					if (log.isEnabledFor(global::org.apache.log4j.Level.WARN))
					{
						log.warn("The next action event is unexpected.\n" + action);
					}
				}
			}
		}
		
		// This method exists only to satisfy FocusListener; values are committed when focus is
		// lost.
		public virtual void  focusGained(global::java.awt.@event.FocusEvent focus)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 196, 103, 141, 132, 108, 163, 141, 132, 108, 163, 108, 141, 191, 1 })]
		public virtual void  focusLost(global::java.awt.@event.FocusEvent focus)
		{
			
			object source = focus.getSource();
			global::javax.swing.JScrollPane textAreaScroll = (global::javax.swing.JScrollPane)getComponent(FILE_HEADER_SCROLL);
			// The header text is stored as typed, without trimming or blank-to-null conversion,
			// unlike the package fields, and then the method returns early.
			if (source == textAreaScroll.getViewport().getView())
			{
				properties.put("FileHeader", ((global::javax.swing.JTextArea)textAreaScroll.getViewport().getView()).getText());
				firePropertiesChange();
				return;
			}
			global::javax.swing.JComponent basePackageField = (global::javax.swing.JComponent)getComponent(BASE_PACKAGE_TEXT_FIELD);
			if (source == basePackageField)
			{
				// Leaving a package field commits it through the same path as pressing Enter, so
				// either action saves the text.
				changedBasePackageText(((global::javax.swing.text.JTextComponent)basePackageField).getText());
			}
			else
			{
				global::javax.swing.JComponent performancePackageField = (global::javax.swing.JComponent)getComponent(PERFORMANCE_PACKAGE_TEXT_FIELD);
				if (source == performancePackageField)
				{
					changedPerformancePackageText(((global::javax.swing.text.JTextComponent)performancePackageField).getText());
				}
				else
				{
					global::org.apache.log4j.Logger log = global::org.apache.log4j.Logger.getLogger(getClass());
					if (log.isEnabledFor(global::org.apache.log4j.Level.WARN))
					{
						log.warn("The next focus event is unexpected.\n" + focus);
					}
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 229, 103, 141, 113, 135, 103, 103, 152, 137, 239, 60, 232, 73, 211, 102, 163, 109, 142, 191, 2 })]
		public virtual void  valueChanged(global::javax.swing.@event.ListSelectionEvent selectionEvent)
		{
			
			// A selection change replaces AgentSkeletonRoles with the current selection.
			object source = selectionEvent.getSource();
			global::javax.swing.JComponent roleListScrollPane = (global::javax.swing.JComponent)getComponent(AGENT_ROLES_SCROLL);
			global::javax.swing.JList roleList = (global::javax.swing.JList)(((global::javax.swing.JScrollPane)roleListScrollPane).getViewport().getView());
			if (source == roleList)
			{
				// Selected values come back in row order, so the stored list is an alphabetical
				// subset of the role names.
				object[] values = roleList.getSelectedValues();
				global::java.util.ArrayList roles = new global::java.util.ArrayList();
				for (int index = 0; index < values.Length; index++)
				{
					object value = values[index];
					// Non-string entries are skipped, so only role names are stored.
					if (value is string)
					{
						roles.add((string)value);
					}
				}
				// Because the whole list is replaced, a stored role that is not in the current
				// list disappears on the first selection change.
				properties.put("AgentSkeletonRoles", roles);
				firePropertiesChange();
			}
			else
			{
				global::org.apache.log4j.Logger log = global::org.apache.log4j.Logger.getLogger(getClass());
				if (log.isEnabledFor(global::org.apache.log4j.Level.WARN))
				{
					log.warn("The next action event is unexpected.\n" + selectionEvent);
				}
			}
		}
	}
}
