/*
 * Makes a menu click ask the ontology controller to show the remove-parent choice for one data
 * type. The constructor captures the controller, the menu item and the data type. Each click
 * passes the captured item and data type to showRemoveParentDataTypeFrom, and the event is
 * ignored.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	
	/// <summary>
	/// The recorded enclosing method, buildRemoveParentItem, has the same name as the one recorded
	/// for RemoveParentRoleListener. Only the parameter lists tell them apart: an Ontology with a
	/// DataType here, a DialogicalFrameworkGraph with a Role there.
	/// </summary>
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildRemoveParentItem", "(Les.quatavan.welvinia.melbevan.common.model.Ontology;Les.quatavan.welvinia.melbevan.common.model.DataType;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class RemoveDataTypeParentListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.islander.controllers.OntologyController controller;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal javax.swing.JMenuItem menuItem;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal DataType dataType;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(1074)]
		internal RemoveDataTypeParentListener(ProjectStructureTreeListener listener, es.quatavan.welvinia.melbevan.islander.controllers.OntologyController controller, javax.swing.JMenuItem menuItem, DataType dataType)
		{
			this.listener = listener;
			this.controller = controller;
			this.menuItem = menuItem;
			this.dataType = dataType;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 163, 198, 152 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			controller.showRemoveParentDataTypeFrom(menuItem, dataType);
		}

	}
}
