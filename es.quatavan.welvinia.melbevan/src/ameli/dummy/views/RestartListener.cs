/*
 * Forwards a click on the File menu's restart item to the controller of the DummyMenu that built
 * it. The listener stores only that menu and never looks at the event.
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
	sealed class RestartListener : global::java.lang.Object, global::java.awt.@event.ActionListener
	{
		// Owning menu, fixed at construction and read on each click to find the controller.
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal global::es.quatavan.welvinia.melbevan.ameli.dummy.views.DummyMenu menu;

		[LineNumberTable(255)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RestartListener(global::es.quatavan.welvinia.melbevan.ameli.dummy.views.DummyMenu menu)
            : base()
		{
			this.menu = menu;
		}

		[LineNumberTable(new byte[] { 160, 143, 112 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(global::java.awt.@event.ActionEvent actionEvent)
		{
			// The event is ignored; each click makes the same restart call.
			this.menu.controller.restart();
		}
	}
}
