/*
 * Makes a menu click ask the dialogical framework controller to show the add-parent-role choice
 * for one role. The constructor captures the controller, the menu item and the role, and
 * actionPerformed hands the captured item and role to showAddParentRoleFor. The item passed on is
 * the one stored at construction, not one read from the event.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


using es.quatavan.welvinia.melbevan.common.model;

using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildAddParentItem", "(Les.quatavan.welvinia.melbevan.islander.DialogicalFrameworkGraph;Les.quatavan.welvinia.melbevan.common.model.Role;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class AddParentRoleListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller;

		// The menu item handed to the controller together with the role. It is stored once and
		// passed unchanged on every click.
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal JMenuItem menuItem;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Role role;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(1279)]
		internal AddParentRoleListener(ProjectStructureTreeListener listener, es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller, JMenuItem menuItem, Role role)
		{
			this.listener = listener;
			this.controller = controller;
			this.menuItem = menuItem;
			this.role = role;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 164, 147, 152 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			controller.showAddParentRoleFor(menuItem, role);
		}

	}
}
