/*
 * Makes a menu click ask the dialogical framework controller to add a new child to one role. The
 * constructor captures the role and controller, and actionPerformed passes that same role to
 * addNewChildTo on every click, ignoring the event object.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	
	/// <summary>
	/// The EnclosingMethod entry records buildAddNewChildItem, taking a DialogicalFrameworkGraph
	/// and a Role, as where this listener is made. The entry with the same method name but an
	/// Ontology and a DataType belongs to AddNewChildDataTypeListener instead.
	/// </summary>
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildAddNewChildItem", "(Les.quatavan.welvinia.melbevan.islander.DialogicalFrameworkGraph;Les.quatavan.welvinia.melbevan.common.model.Role;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class AddNewChildRoleListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Role role;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(1115)]
		internal AddNewChildRoleListener(ProjectStructureTreeListener listener, es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller, Role role)
		{
			this.listener = listener;
			this.controller = controller;
			this.role = role;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 163, 239, 146 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			controller.addNewChildTo(role);
		}

	}
}
