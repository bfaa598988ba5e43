/*
 * Opens a modal format dialog for one graph node and keeps or discards the edits depending on the
 * user's answer. The constructor stores the mouse controller, the node and the resource bundle.
 * actionPerformed builds a fresh editor panel for the node, saves the node's values and turns on
 * auto apply so that changes reach the node while the dialog is open. It then restores the saved
 * values unless OK was chosen. The saved copy is reset at the end on both paths.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.lang;


namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers
{
	[Modifiers(Modifiers.Super)]
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphMouseController", "buildFormatNodeMenuItem", "(Les.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;Les.quatavan.welvinia.melbevan.common.grapheditor.GraphNode;)Ljavax.swing.JMenuItem;")]
	[Implements(new string[]
	{
		"java.awt.event.ActionListener"
	})]
	[SourceFile("SceneActionsGraphMouseController.java")]
	internal sealed class FormatNodeActionListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode node;

		// Provides the localized dialog title under FORMAT_NODE_TITLE.
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle bundle;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal SceneActionsGraphMouseController owner;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(606)]
		internal FormatNodeActionListener(SceneActionsGraphMouseController mouseController, es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode graphNode, es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle resourceBundle)
		{
			owner = mouseController;
			node = graphNode;
			bundle = resourceBundle;
		}

		[LineNumberTable(new byte[]
		{
			161, 243, 113, 151, 108, 
			102, 103, byte.MaxValue, 11, 73, 
			131, 166, 134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.SceneActionsGraphView sceneActionsGraphView = owner.controller.getView();
			// A new panel is made for each action, so no edit state carries over between two
			// openings of the dialog.
			es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeEditorPanel graphNodeEditorPanel = new es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeEditorPanel(sceneActionsGraphView.getLocale(), node);
			graphNodeEditorPanel.setGraphEditor(sceneActionsGraphView.getGraphEditor());
			// The backup is taken before the dialog opens, so it holds the node's values from
			// before any edit in this session.
			graphNodeEditorPanel.backupNodeValues();
			graphNodeEditorPanel.setAutoApply(true);
			// The view is the parent, so the dialog is centred over it.
			int result = javax.swing.JOptionPane.showConfirmDialog(owner.controller.getView(), graphNodeEditorPanel, bundle.getValue("FORMAT_NODE_TITLE"), javax.swing.JOptionPane.OK_CANCEL_OPTION, javax.swing.JOptionPane.PLAIN_MESSAGE, null);
			// Any result other than OK counts as a rejection. This includes Cancel and closing
			// the window, and in each case the live edits are rolled back.
			if (result != javax.swing.JOptionPane.OK_OPTION)
			{
				graphNodeEditorPanel.restoreNodeValues();
			}
			// This runs after both OK and rejection, and after any restore, so the backup is reset
			// whatever the user answered.
			graphNodeEditorPanel.resetBackupNodeValues();
		}
	}
}
