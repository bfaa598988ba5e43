/*
 * Makes a menu click ask the dialogical framework controller to show the remove-child choice for
 * one role. The constructor stores the controller, the menu item and the role, and actionPerformed
 * passes the stored item and role to showRemoveChildRoleFrom once per click. The event object
 * itself is never read.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


using es.quatavan.welvinia.melbevan.common.model;

using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	
	/// <summary>
	/// The EnclosingMethod entry records buildRemoveChildItem, taking a DialogicalFrameworkGraph
	/// and a Role, as where these listeners are made.
	/// </summary>
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildRemoveChildItem", "(Les.quatavan.welvinia.melbevan.islander.DialogicalFrameworkGraph;Les.quatavan.welvinia.melbevan.common.model.Role;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class RemoveChildRoleListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal JMenuItem menuItem;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Role role;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(1197)]
		internal RemoveChildRoleListener(ProjectStructureTreeListener listener, es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller, JMenuItem menuItem, Role role)
		{
			this.listener = listener;
			this.controller = controller;
			this.menuItem = menuItem;
			this.role = role;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 164, 65, 152 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			// The same menu item and role go to the controller on every click, because both are
			// fixed at construction.
			controller.showRemoveChildRoleFrom(menuItem, role);
		}

	}
}
