/*
 * Makes a menu click remove one tree element by handing its TreePath back to the owning
 * ProjectStructureTreeListener. It is the only listener here that calls a method on that tree
 * listener itself rather than on a controller or graph pane.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildRemoveElementItem", "(Ljavax.swing.tree.TreePath;Ljava.lang.Object;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class RemoveElementListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		// The path captured when the item was built. The click does not consult the tree's current
		// selection, so removeElement receives this stored path.
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal TreePath path;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(1395)]
		internal RemoveElementListener(ProjectStructureTreeListener listener, TreePath path)
		{
			this.listener = listener;
			this.path = path;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 165, 7, 145 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			listener.removeElement(path);
		}

	}
}
