/*
 * Makes a menu click ask the ontology controller to add a new enumeration type. Only the
 * controller and the owning tree listener are captured. Each click makes one argument-free
 * addNewEnumerationType call, and the event object is not read.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace es.quatavan.welvinia.melbevan.islander.gui
{
	
	/// <summary>
	/// The EnclosingMethod entry names buildAddNewEnumerationTypeItem, whose recorded signature
	/// takes only an Ontology, matching the absence of any type or role field here.
	/// </summary>
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildAddNewEnumerationTypeItem", "(Les.quatavan.welvinia.melbevan.common.model.Ontology;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class AddNewEnumerationTypeListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.islander.controllers.OntologyController controller;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(806)]
		internal AddNewEnumerationTypeListener(ProjectStructureTreeListener listener, es.quatavan.welvinia.melbevan.islander.controllers.OntologyController controller)
		{
			this.listener = listener;
			this.controller = controller;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 162, 186, 140 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			controller.addNewEnumerationType();
		}

	}
}
