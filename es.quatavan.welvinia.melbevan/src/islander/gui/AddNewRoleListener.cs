/*
 * Makes a menu click ask the dialogical framework controller to add a new role. No role or graph
 * is captured, so addNewRole takes no arguments and each click makes the same single call,
 * whatever the event holds.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace es.quatavan.welvinia.melbevan.islander.gui
{
	
	/// <summary>
	/// The EnclosingMethod entry records buildAddNewRoleItem, which takes only a
	/// DialogicalFrameworkGraph, as the place where this listener is created.
	/// </summary>
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildAddNewRoleItem", "(Les.quatavan.welvinia.melbevan.islander.DialogicalFrameworkGraph;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class AddNewRoleListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(1356)]
		internal AddNewRoleListener(ProjectStructureTreeListener listener, es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller)
		{
			this.listener = listener;
			this.controller = controller;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 164, 224, 140 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			controller.addNewRole();
		}

	}
}
