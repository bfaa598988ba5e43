/*
 * Opens the editor dialog for all nodes of the graph when its menu action fires. It keeps only the
 * owning mouse controller. On each firing it reaches through that controller's controller to the
 * current view, which supplies the graph editor and the locale.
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
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphMouseController", "buildFormatAllNodesMenuItem", "(Les.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;)Ljavax.swing.JMenuItem;")]
	[Implements(new string[]
	{
		"java.awt.event.ActionListener"
	})]
	[SourceFile("SceneActionsGraphMouseController.java")]
	internal sealed class FormatAllNodesActionListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal SceneActionsGraphMouseController owner;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(567)]
		internal FormatAllNodesActionListener(SceneActionsGraphMouseController mouseController)
		{
			owner = mouseController;
		}

		[LineNumberTable(new byte[]
		{
			161, 204, 255, 16, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			// The view is fetched again on each action. The dialog therefore uses the graph editor
			// and locale the view has at that moment, not those it had when the listener was
			// built.
			es.quatavan.welvinia.melbevan.common.grapheditor.GraphEditorNodesEditorDialog.showEditorDialogFor(owner.controller.getView().getGraphEditor(), owner.controller.getView().getLocale());
		}
	}
}
