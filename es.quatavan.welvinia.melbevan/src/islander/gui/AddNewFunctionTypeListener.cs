/*
 * Makes a menu click ask the ontology controller to add a new function type. The controller is
 * captured once in the constructor, and each click produces exactly one addNewFunctionType call
 * with nothing taken from the event.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace es.quatavan.welvinia.melbevan.islander.gui
{
	
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildAddNewFunctionTypeItem", "(Les.quatavan.welvinia.melbevan.common.model.Ontology;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class AddNewFunctionTypeListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		// The controller that receives the request. It is set once in the constructor and never
		// checked, so a null value shows up only as a failure when the item is clicked.
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.islander.controllers.OntologyController controller;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(772)]
		internal AddNewFunctionTypeListener(ProjectStructureTreeListener listener, es.quatavan.welvinia.melbevan.islander.controllers.OntologyController controller)
		{
			this.listener = listener;
			this.controller = controller;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 162, 152, 140 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			controller.addNewFunctionType();
		}

	}
}
