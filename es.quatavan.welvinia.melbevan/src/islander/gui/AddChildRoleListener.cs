/*
 * Turns a click on a Swing menu item into a call on the dialogical framework controller that shows
 * the add-child-role choice for one role. The constructor captures the controller, the menu item
 * and the role. On every click, actionPerformed hands the captured item and role to
 * showAddChildRoleFor. Nothing changes between clicks, so each click repeats the same call with
 * the same references.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


using es.quatavan.welvinia.melbevan.common.model;

using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildAddChildItem", "(Les.quatavan.welvinia.melbevan.islander.DialogicalFrameworkGraph;Les.quatavan.welvinia.melbevan.common.model.Role;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class AddChildRoleListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal JMenuItem menuItem;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Role role;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(1156)]
		internal AddChildRoleListener(ProjectStructureTreeListener listener, es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller, JMenuItem menuItem, Role role)
		{
			this.listener = listener;
			this.controller = controller;
			this.menuItem = menuItem;
			this.role = role;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 164, 24, 152 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			// The event argument is never read, so any ActionEvent, including null, leads to the
			// same call. A null controller is not checked and fails only here, at click time.
			controller.showAddChildRoleFor(menuItem, role);
		}

	}
}
