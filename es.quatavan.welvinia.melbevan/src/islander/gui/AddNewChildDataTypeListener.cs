/*
 * Makes a menu click ask the ontology controller to add a new child under one data type. The
 * controller and data type are fixed in the constructor. Each click makes a single addNewChildTo
 * call with that data type, so repeated clicks each request another child under the same parent.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace es.quatavan.welvinia.melbevan.islander.gui
{
	
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildAddNewChildItem", "(Les.quatavan.welvinia.melbevan.common.model.Ontology;Les.quatavan.welvinia.melbevan.common.model.DataType;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class AddNewChildDataTypeListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.islander.controllers.OntologyController controller;

		// The data type passed to addNewChildTo as the parent. It is not checked for null here and
		// is not reassigned by this class.
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.common.model.DataType dataType;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(879)]
		internal AddNewChildDataTypeListener(ProjectStructureTreeListener listener, es.quatavan.welvinia.melbevan.islander.controllers.OntologyController controller, es.quatavan.welvinia.melbevan.common.model.DataType dataType)
		{
			this.listener = listener;
			this.controller = controller;
			this.dataType = dataType;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 163, 3, 146 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			controller.addNewChildTo(dataType);
		}

	}
}
