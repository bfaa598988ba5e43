/*
 * Turns one graph edge back into a plain line. The action clears the edge's Bezier flag and
 * repaints the graph editor of the owner's current view. The control points are left as they are,
 * so they stay stored on the edge while the flag is off.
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
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphMouseController", "buildSetEdgeAsLineMenuItem", "(Les.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;Les.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge;)Ljavax.swing.JMenuItem;")]
	[Implements(new string[]
	{
		"java.awt.event.ActionListener"
	})]
	[SourceFile("SceneActionsGraphMouseController.java")]
	internal sealed class SetEdgeAsLineActionListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge edge;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal SceneActionsGraphMouseController owner;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(797)]
		internal SetEdgeAsLineActionListener(SceneActionsGraphMouseController mouseController, es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge graphEdge)
		{
			owner = mouseController;
			edge = graphEdge;
		}

		[LineNumberTable(new byte[]
		{
			162, 178, 108, 154
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			// Only the flag changes. Switching back through SetEdgeAsBezierActionListener sets
			// fresh midpoint control points right after raising the flag, so values left here do
			// not carry into that path.
			edge.setIsBezierCurve(false);
			owner.controller.getView().getGraphEditor().repaint();
		}
	}
}
