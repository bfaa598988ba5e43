/*
 * Switches one graph edge to a Bezier curve and gives it starting control points. On each action
 * it sets the edge's flag and places both control points at the midpoint between source and
 * target. It then repaints the graph editor of the owner's current view.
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
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphMouseController", "buildSetEdgeAsBezierMenuItem", "(Les.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;Les.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge;)Ljavax.swing.JMenuItem;")]
	[Implements(new string[]
	{
		"java.awt.event.ActionListener"
	})]
	[SourceFile("SceneActionsGraphMouseController.java")]
	internal sealed class SetEdgeAsBezierActionListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge edge;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal SceneActionsGraphMouseController owner;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(754)]
		internal SetEdgeAsBezierActionListener(SceneActionsGraphMouseController mouseController, es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge graphEdge)
		{
			owner = mouseController;
			edge = graphEdge;
		}

		[LineNumberTable(new byte[]
		{
			162, 135, 108, 127, 1, 
			127, 1, 121, 121, 121, 
			153, 154
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			edge.setIsBezierCurve(true);
			// These are half the horizontal and vertical spans, with sign. For source (0,0) and
			// target (100,40) they are 50 and 20.
			float halfWidth = (float) ((float) (edge.getTargetX() - edge.getSourceX()) / 2f);
			float halfHeight = (float) ((float) (edge.getTargetY() - edge.getSourceY()) / 2f);
			// Source plus half and target minus half give the same point. In the example both
			// control points become (50,20). A cubic curve whose control points both sit on the
			// segment lies on that segment, so the new Bezier edge starts out drawn as a straight
			// line.
			edge.setCtrlX1((float) (edge.getSourceX() + halfWidth));
			edge.setCtrlY1((float) (edge.getSourceY() + halfHeight));
			edge.setCtrlX2((float) (edge.getTargetX() - halfWidth));
			edge.setCtrlY2((float) (edge.getTargetY() - halfHeight));
			// The repaint requests a redraw of the editor so that the new flag and control points
			// are shown.
			owner.controller.getView().getGraphEditor().repaint();
		}
	}
}
