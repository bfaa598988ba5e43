/*
 * Lets the user set or clear the text at the centre of one graph edge. The action shows an input
 * dialog over the current view, prefilled with the edge's current centre text, and trims the
 * answer. Blank input clears the label and other input becomes the label, while cancelling leaves
 * the edge untouched.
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
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphMouseController", "buildSetEdgeLabelMenuItem", "(Les.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;Les.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge;)Ljavax.swing.JMenuItem;")]
	[Implements(new string[]
	{
		"java.awt.event.ActionListener"
	})]
	[SourceFile("SceneActionsGraphMouseController.java")]
	internal sealed class SetEdgeLabelActionListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle bundle;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge edge;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal SceneActionsGraphMouseController owner;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(660)]
		internal SetEdgeLabelActionListener(SceneActionsGraphMouseController mouseController, es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle resourceBundle, es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge graphEdge)
		{
			owner = mouseController;
			bundle = resourceBundle;
			edge = graphEdge;
		}

		[LineNumberTable(new byte[]
		{
			162, 41, byte.MaxValue, 18, 69, 
			131, 103, 141, 174, 172, 
			186
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			// The prompt comes from the bundle under SET_EDGE_LABEL_QUESTION. The dialog returns
			// null when the user cancels or closes it.
			string text = javax.swing.JOptionPane.showInputDialog(owner.controller.getView(), bundle.getValue("SET_EDGE_LABEL_QUESTION"), edge.getCenterText());
			if (text != null)
			{
				text = java.lang.String.instancehelper_trim(text);
				// After trimming, input made only of spaces is empty too, so it clears the label
				// like an empty answer. An answer of "  Start " is stored as "Start".
				if ("".Equals(text))
				{
					edge.setCenterText(null);
				}
				else
				{
					edge.setCenterText(text);
				}
				// The repaint happens only on this branch, because a cancelled dialog changed
				// nothing.
				owner.controller.getView().getGraphEditor().repaint();
			}
		}
	}
}
