/*
 * Makes a menu click ask the ontology controller to add a new extended type. The constructor
 * stores the controller and the tree listener, and each click calls addNewExtendedType once with
 * no arguments, so every click makes an identical request.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace es.quatavan.welvinia.melbevan.islander.gui
{
	
	[Implements(new string[] { "java.awt.event.ActionListener" }), SourceFile("ProjectStructureTreeListener.java"), InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildAddNewExtendedTypeItem", "(Les.quatavan.welvinia.melbevan.common.model.Ontology;)Ljavax.swing.JMenuItem;"), Modifiers(Modifiers.Super)]
	internal sealed class AddNewExtendedTypeListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.islander.controllers.OntologyController controller;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener listener;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(840)]
		internal AddNewExtendedTypeListener(ProjectStructureTreeListener listener, es.quatavan.welvinia.melbevan.islander.controllers.OntologyController controller)
		{
			this.listener = listener;
			this.controller = controller;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 162, 220, 140 })]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			// Nothing from the event is passed on, so the source or modifiers of the click cannot
			// change what the controller is asked to do.
			controller.addNewExtendedType();
		}

	}
}
