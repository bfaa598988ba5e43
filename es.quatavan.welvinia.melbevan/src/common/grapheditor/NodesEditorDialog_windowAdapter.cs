/*
 * Window listener for the nodes editor dialog that treats closing the window from its title bar as
 * a cancel.
 */
namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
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
	
	[SourceFile("GraphEditorNodesEditorDialog.java")]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.common.grapheditor.GraphEditorNodesEditorDialog", "<init>", "(Les.quatavan.welvinia.melbevan.common.grapheditor.GraphEditor;Ljava.util.Locale;)V")]
	internal sealed class NodesEditorDialog_windowAdapter : WindowAdapter
	{
		[LineNumberTable(176)]
		internal NodesEditorDialog_windowAdapter(GraphEditorNodesEditorDialog aLocal)
		{
			this.dialog = aLocal;
		}
		
		[LineNumberTable(new byte[]{160, 69, 139})]
		public override void  windowClosing(WindowEvent aE)
		{
			// Runs the same cancel logic as the Cancel button, but without calling
			// setVisible(false) first.
			this.dialog.doCancel();
		}
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal GraphEditorNodesEditorDialog dialog;
	}
}
