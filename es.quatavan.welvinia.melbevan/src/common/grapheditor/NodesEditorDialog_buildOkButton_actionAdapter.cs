/*
 * OK-button listener for the nodes editor dialog: it ends editing, hides the dialog and restores
 * the graph editor's state, in that order.
 */
namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;
	using java.awt;
	using java.awt.@event;
	using java.io;
	using java.lang;
	using java.util;
	using javax.swing;
	using javax.swing.@event;
	using sun.awt;
	
	[Implements(new string[]{"java.awt.event.ActionListener"})]
	[SourceFile("GraphEditorNodesEditorDialog.java")]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.common.grapheditor.GraphEditorNodesEditorDialog", "buildOkButton", "()Ljavax.swing.JButton;")]
	internal sealed class NodesEditorDialog_buildOkButton_actionAdapter : java.lang.Object, ActionListener
	{
		[LineNumberTable(new byte[]{161, 100, 107, 108, 139})]
		public void  actionPerformed(ActionEvent aE)
		{
			// Editing is stopped while the dialog is still visible, before it is hidden.
			this.dialog.stopEditing();
			this.dialog.setVisible(false);
			// Restoring the graph editor's state is the last step, after the dialog is no longer
			// shown.
			this.dialog.restoreGraphEditorStatus();
		}
		
		[LineNumberTable(463)]
		internal NodesEditorDialog_buildOkButton_actionAdapter(GraphEditorNodesEditorDialog aLocal)
		{
			this.dialog = aLocal;
		}
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal GraphEditorNodesEditorDialog dialog;
	}
}
