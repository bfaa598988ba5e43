/*
 * Cancel-button listener for the nodes editor dialog: it hides the dialog and then runs the
 * dialog's cancel logic.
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
	[EnclosingMethod("es.quatavan.welvinia.melbevan.common.grapheditor.GraphEditorNodesEditorDialog", "buildCancelButton", "()Ljavax.swing.JButton;")]
	internal sealed class NodesEditorDialog_buildCancelButton_actionAdapter : java.lang.Object, ActionListener
	{
		[LineNumberTable(new byte[]{161, 130, 108, 139})]
		public void  actionPerformed(ActionEvent aE)
		{
			// The dialog is hidden before doCancel runs, so cancel handling happens after it
			// leaves the screen.
			this.dialog.setVisible(false);
			this.dialog.doCancel();
		}
		
		[LineNumberTable(493)]
		internal NodesEditorDialog_buildCancelButton_actionAdapter(GraphEditorNodesEditorDialog aLocal)
		{
			// The dialog is captured once at construction; every click acts on this same instance.
			this.dialog = aLocal;
		}
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal GraphEditorNodesEditorDialog dialog;
	}
}
