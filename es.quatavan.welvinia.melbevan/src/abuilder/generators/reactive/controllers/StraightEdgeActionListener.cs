/*
 * Straightens one graph edge's curve without changing its Bezier flag. It moves both control
 * points to the midpoint of the segment from source to target, then repaints the graph editor of
 * the owner's current view.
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
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphMouseController", "buildStraightEdgeMenuItem", "(Les.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;Les.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge;)Ljavax.swing.JMenuItem;")]
	[Implements(new string[]
	{
		"java.awt.event.ActionListener"
	})]
	[SourceFile("SceneActionsGraphMouseController.java")]
	internal sealed class StraightEdgeActionListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge edge;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal SceneActionsGraphMouseController owner;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(712)]
		internal StraightEdgeActionListener(SceneActionsGraphMouseController mouseController, es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge graphEdge)
		{
			owner = mouseController;
			edge = graphEdge;
		}

		[LineNumberTable(new byte[]
		{
			162, 93, 127, 1, 127, 
			1, 121, 121, 121, 153, 
			154
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			// These are half the spans, with sign. For source (20,80) and target (60,0) they are
			// 20 and -40.
			float halfWidth = (float) ((float) (edge.getTargetX() - edge.getSourceX()) / 2f);
			float halfHeight = (float) ((float) (edge.getTargetY() - edge.getSourceY()) / 2f);
			// Source plus half and target minus half give the same point, which is (40,40) in the
			// example. With both control points on the segment, a Bezier edge draws as a straight
			// line while keeping its Bezier flag.
			edge.setCtrlX1((float) (edge.getSourceX() + halfWidth));
			edge.setCtrlY1((float) (edge.getSourceY() + halfHeight));
			edge.setCtrlX2((float) (edge.getTargetX() - halfWidth));
			edge.setCtrlY2((float) (edge.getTargetY() - halfHeight));
			owner.controller.getView().getGraphEditor().repaint();
		}
	}
}
