/*
 * Makes a menu click ask the dialogical framework controller to add a new parent to one role. The
 * constructor captures the controller and the role, and actionPerformed passes that role to
 * addNewParentTo on each click. Every click is therefore a separate request for the same role.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildAddNewParentItem", "(Les.quatavan.welvinia.melbevan.islander.DialogicalFrameworkGraph;Les.quatavan.welvinia.melbevan.common.model.Role;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class AddNewParentRoleListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller;

		// The role that is to receive the new parent. No menu item is stored here: addNewParentTo
		// is given only the role, unlike showAddParentRoleFor, which also receives the menu item.
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Role role;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(1238)]
		internal AddNewParentRoleListener(ProjectStructureTreeListener listener, es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller, Role role)
		{
			this.listener = listener;
			this.controller = controller;
			this.role = role;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 164, 106, 146 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			controller.addNewParentTo(role);
		}

	}
}
