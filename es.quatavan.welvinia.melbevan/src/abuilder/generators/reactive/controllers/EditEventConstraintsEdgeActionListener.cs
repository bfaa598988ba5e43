/*
 * Connects a menu action to one event constraints edge. Each time the action fires, the edge
 * stored at construction goes to the mouse controller's editEventConstraintsEdge, which carries
 * out the edit. The constructor fills both fields and nothing here reassigns them, so every firing
 * targets the same edge.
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
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphMouseController", "buildEditEventConstraintsEdgeMenuItem", "(Les.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;Les.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge;)Ljavax.swing.JMenuItem;")]
	[Implements(new string[]
	{
		"java.awt.event.ActionListener"
	})]
	[SourceFile("SceneActionsGraphMouseController.java")]
	internal sealed class EditEventConstraintsEdgeActionListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge edge;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal SceneActionsGraphMouseController owner;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(951)]
		internal EditEventConstraintsEdgeActionListener(SceneActionsGraphMouseController mouseController, es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge constraintsEdge)
		{
			owner = mouseController;
			edge = constraintsEdge;
		}

		[LineNumberTable(new byte[]
		{
			163, 76, 145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			// The call uses only the stored edge and owner. The event's source, command and
			// modifiers play no part, so every trigger of the item leads to this single
			// delegation.
			owner.editEventConstraintsEdge(edge);
		}
	}
}
