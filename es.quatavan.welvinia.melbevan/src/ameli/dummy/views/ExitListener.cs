/*
 * Forwards a click on the File menu's exit item to the controller of the DummyMenu that created
 * it. The listener holds nothing but that menu and never reads the event.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	[InnerClass(null, default(Modifiers))]
    [Implements(new string[]{ "java.awt.event.ActionListener" })]
    [EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.dummy.views.DummyMenu", "buildFileMenu", "()Ljavax.swing.JMenu;")]
    [SourceFile("DummyMenu.java")]
    [Modifiers(Modifiers.Super)]
	sealed class ExitListener : global::java.lang.Object, global::java.awt.@event.ActionListener
	{
		// Owning menu, fixed in the constructor; each click goes through it to reach the
		// controller.
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal global::es.quatavan.welvinia.melbevan.ameli.dummy.views.DummyMenu menu;

		[LineNumberTable(266)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ExitListener(global::es.quatavan.welvinia.melbevan.ameli.dummy.views.DummyMenu menu)
            : base()
		{
			this.menu = menu;
		}

		[LineNumberTable(new byte[] { 160, 154, 112 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(global::java.awt.@event.ActionEvent actionEvent)
		{
			// Every click calls exit on the controller, whatever the event carries.
			this.menu.controller.exit();
		}
	}
}
