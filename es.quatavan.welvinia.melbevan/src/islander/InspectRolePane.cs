/*
 * Shows and edits one role of a dialogical framework in an inspector pane, using a name text field
 * and an Internal/External combo box. updatePane loads a role into the controls and detaches the
 * shared change listener while it writes them, so these programmatic edits are not reported as
 * user changes. When updateData runs, the control values are written back into the role. The
 * role's graph node is then restyled and redrawn, every performative structure and scene type in
 * the institution is restyled, and the model tree is told that both the framework and the role
 * changed.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.lang;
using cli;
using java.awt;
using java.awt.@event;
using java.io;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.@event;
using javax.swing.text;

namespace es.quatavan.welvinia.melbevan.islander
{
	[Serializable]
	[Modifiers(Modifiers.Super)]
	internal sealed class InspectRolePane : AbstractInspectPane
	{
		/// <summary>
		/// Both the framework and the role must be non-null before updatePane fills the controls or
		/// updateMasData writes anything back.
		/// </summary>
		private DialogicalFrameworkGraph dFramework;
		private es.quatavan.welvinia.melbevan.common.model.Role role;
		private JTextField nameField;
		private JComboBox typeCombo;
		[LineNumberTable(new byte[]
		{
			64,
			170,
			102
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal InspectRolePane(Islander parent, InspectPane parentPane) : base(parent, parentPane)
		{
			// The controls are built once here, and every later role reuses them through
			// updatePane.
			initGUI();
		}

		[LineNumberTable(new byte[]
		{
			160,
			83,
			103,
			135,
			134,
			134,
			145,
			104,
			178,
			176,
			134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void updatePane(DialogicalFrameworkGraph dFramework, es.quatavan.welvinia.melbevan.common.model.Role role)
		{
			// The fields are stored even when null, so a later updateMasData with a null framework
			// or role does nothing.
			this.dFramework = dFramework;
			this.role = role;
			if (dFramework != null && role != null)
			{
				// setText and setSelectedItem fire document and action events, so the listener is
				// removed first and added back only after both controls hold the new values.
				removeListenersToComponents();
				nameField.setText(role.getName());
				if (role.isExternal())
				{
					// This string must match an item added in initGUI exactly; otherwise the
					// selection is left unchanged.
					typeCombo.setSelectedItem("External");
				}
				else
				{
					typeCombo.setSelectedItem("Internal");
				}
				addListenersToComponents();
			}
		}

		[LineNumberTable(new byte[]
		{
			81,
			107,
			205,
			107,
			107,
			109,
			112,
			150,
			107,
			107,
			107,
			112,
			112,
			112,
			182,
			104,
			109,
			113,
			104,
			141,
			108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void initGUI()
		{
			setBorder(GUIConstants.emptyBorder5);
			setLayout(new BoxLayout(this, BoxLayout.Y_AXIS));
			var nameLabel = new JLabel("Name:");
			nameLabel.setAlignmentX(0.0f);
			nameField = new JTextField(50);
			nameField.setAlignmentX(0.0f);
			// Capping the maximum size at the preferred size stops BoxLayout from stretching the
			// field to fill the pane's height.
			nameField.setMaximumSize(nameField.getPreferredSize());
			var typeLabel = new JLabel("Internal/External:");
			typeLabel.setAlignmentX(0.0f);
			typeCombo = new JComboBox();
			typeCombo.setAlignmentX(0.0f);
			typeCombo.addItem("Internal");
			typeCombo.addItem("External");
			typeCombo.setMaximumSize(typeCombo.getPreferredSize());
			add(nameLabel);
			add(nameField);
			add(Box.createRigidArea(GUIConstants.smallVerticalSpace));
			add(typeLabel);
			add(typeCombo);
			// The vertical glue takes up the spare height and keeps the controls packed at the
			// top.
			add(Box.createVerticalGlue());
		}

		[LineNumberTable(new byte[]
		{
			160,
			67,
			113,
			150,
			145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void removeListenersToComponents()
		{
			nameField.removeActionListener(changeListener);
			nameField.getDocument().removeDocumentListener(changeListener);
			typeCombo.removeActionListener(changeListener);
		}

		[LineNumberTable(new byte[]
		{
			117,
			113,
			150,
			145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void addListenersToComponents()
		{
			nameField.addActionListener(changeListener);
			nameField.getDocument().addDocumentListener(changeListener);
			typeCombo.addActionListener(changeListener);
		}

		[LineNumberTable(new byte[]
		{
			160,
			122,
			182,
			113,
			141,
			206,
			172,
			113,
			182,
			108,
			109,
			131,
			166,
			114,
			132,
			173,
			102,
			102,
			118,
			182
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void updateMasData()
		{
			if (dFramework != null && role != null)
			{
				string value = this.nameField.getText().Trim();
				// A name that is empty after trimming, such as "   ", is stored as null rather
				// than as an empty string.
				if ("".Equals(value))
				{
					role.setName(null);
				}
				else
				{
					role.setName(value);
				}
				string selectedType = (string)this.typeCombo.getSelectedItem();
				// Only the exact string "External" makes the role external, so selecting
				// "Internal" gives setExternal(false).
				this.role.setExternal(selectedType.Equals("External"));

				// Update role in dialogical framework object
				es.quatavan.welvinia.melbevan.common.grapheditor.GraphData graph = dFramework.getGraphData();
				// The lookup returns null when the role has no node in the framework graph, and in
				// that case restyling and redrawing are skipped.
				es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode node = graph.getNodeByUserObject(this.role);
				if (node != null)
				{
					es.quatavan.welvinia.melbevan.islander.grapheditor.styler.DialogicalFrameworkStyler.style(node);
					// Only the editor of the currently open tab is asked to redraw the node, and
					// if there is no tab info nothing is redrawn.
					GraphPane.TabExtraInfo tabExtraInfo = islander.graphPane.getCurrentTabExtraInfo();
					if (tabExtraInfo != null)
					{
						tabExtraInfo.gEditor.updateNode(node);
					}
				}


				// Update role in performative structure objects
				this.updatePerformativeStructures();

				// Update role in scene objects
				this.updateScenes();

				// Update model tree
				islander.getTreeModelView().updated(this.dFramework);
				// Both the framework and the role are reported to the tree, so the parent entry
				// and the child entry each refresh.
				islander.getTreeModelView().updated(this.role);
			}
		}

		[LineNumberTable(new byte[]
		{
			160,
			167,
			182,
			103,
			136,
			140,
			102,
			130
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void updatePerformativeStructures()
		{
			// Every performative structure is restyled, not only those that use this role. Each
			// list element must be a PerformativeStructureGraph, or the cast fails.
			java.util.List performativeStructures = islander.getIslanderProject().getEInstitution().getPerformativeStructures();
			Iterator iter = performativeStructures.iterator();
			while (iter.hasNext())
			{
				var performativeStructure = (PerformativeStructureGraph)iter.next();
				es.quatavan.welvinia.melbevan.islander.grapheditor.styler.PerformativeStructureStyler.style(performativeStructure);
			}
		}

		[LineNumberTable(new byte[]
		{
			160,
			187,
			182,
			103,
			136,
			108,
			102,
			130
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void updateScenes()
		{
			// Every scene type is restyled in the same way, and each element must be a
			// SceneTypeGraph for the cast to succeed.
			java.util.List scenes = islander.getIslanderProject().getEInstitution().getSceneTypes();
			Iterator iter = scenes.iterator();
			while (iter.hasNext())
			{
				var scene = (SceneTypeGraph)iter.next();
				es.quatavan.welvinia.melbevan.islander.grapheditor.styler.SceneStyler.style(scene);
			}
		}

		[LineNumberTable(new byte[]
		{
			160,
			109,
			102,
			102
		})]
		public override void updateData()
		{
			// The role is modified first, and only then is the base pane's dataUpdated called.
			updateMasData();
			dataUpdated();
		}
	}
}
