/*
 * Turns a click on the File menu's auto-actions check box into a call that stores the box's new
 * state on the controller's dummy. The DummyMenu passes itself in when it builds that menu, and
 * the listener reaches the controller through it on every event.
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
	sealed class AutoActionsListener : global::java.lang.Object, global::java.awt.@event.ActionListener
	{
		// Owning menu, set once in the constructor and used only to reach its controller.
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal global::es.quatavan.welvinia.melbevan.ameli.dummy.views.DummyMenu menu;

		[LineNumberTable(230)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AutoActionsListener(global::es.quatavan.welvinia.melbevan.ameli.dummy.views.DummyMenu menu)
            : base()
		{
			this.menu = menu;
		}

		[LineNumberTable(new byte[] { 160, 119, 108, 123 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(global::java.awt.@event.ActionEvent actionEvent)
		{
			// The cast holds only because buildFileMenu attaches this listener to a
			// JCheckBoxMenuItem; the cast fails for any other event source.
			global::javax.swing.JCheckBoxMenuItem jCheckBoxMenuItem = (global::javax.swing.JCheckBoxMenuItem)actionEvent.getSource();
			// Swing toggles the check box before firing the action, so getState here is already
			// the new state the user just chose.
			this.menu.controller.getDummy().setAutoActions(jCheckBoxMenuItem.getState());
		}
	}
}
