/*
 * Selects every row of an ImportPane's import table when the button it is attached to is pressed.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// Action listener for the "select all" button; getSelectAllButton attaches it to the
	/// button it creates.
	/// </summary>
	[Implements(new string[] {"java.awt.event.ActionListener"}), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.ImportPane", "getSelectAllButton", "()Ljavax.swing.JButton;"), Modifiers(Modifiers.Super), SourceFile("ImportPane.java"), InnerClass(null, 0)]
	internal sealed class SelectAllListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ImportPane pane;

		[LineNumberTable(350), MethodImpl(MethodImplOptions.NoInlining)]
		internal SelectAllListener(ImportPane importPane)
		{
			// Keeps the pane whose table it acts on. The table and its model are looked up again
			// at each click, not at construction.
			this.pane = importPane;
		}

		// The table's model must be an ImportPane.ImportTableModel, since any other model makes
		// the cast throw InvalidCastException.
		[LineNumberTable(new byte[] {160, 243, 144}), MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(java.awt.@event.ActionEvent a)
		{
			((ImportPane.ImportTableModel)this.pane.getTable().getModel()).selectAll();
		}
	}
}
