/*
 * Makes a menu click hide one graph component in the islander's graph pane. The graph component is
 * captured at construction, but the pane is looked up through the tree listener's islander field
 * at click time. The pane in place at that moment is the one asked to hide it.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace es.quatavan.welvinia.melbevan.islander.gui
{
	
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildHideGraphItem", "(Les.quatavan.welvinia.melbevan.islander.EIGraphComponent;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class HideGraphListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.islander.EIGraphComponent graphComponent;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(706)]
		internal HideGraphListener(ProjectStructureTreeListener listener, es.quatavan.welvinia.melbevan.islander.EIGraphComponent graphComponent)
		{
			this.listener = listener;
			this.graphComponent = graphComponent;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 162, 86, 155 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			// Each link of this chain is read again on every click, so a null islander or pane
			// would fail here rather than when the item was built.
			listener.islander.getGraphPane().hideGraph(graphComponent);
		}

	}
}
