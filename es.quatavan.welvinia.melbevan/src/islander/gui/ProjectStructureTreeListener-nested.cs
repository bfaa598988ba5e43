/*
 * Two Swing action listeners for the project structure tree's menu items, one for adding and one
 * for removing a child data type. Each stores an ontology controller, the menu item it serves and
 * a data type when constructed. On activation it hands that item and data type to the controller's
 * add-child or remove-child method, so the request depends on what was captured at construction
 * rather than on the event.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.islander.controllers;
using javax.swing;
using es.quatavan.welvinia.melbevan.common.model;

#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	/// <summary>
	/// Listener for an add-child menu item; its behaviour rests entirely on the four references
	/// given to its constructor.
	/// </summary>
	[Modifiers(Modifiers.Super)]
	[SourceFile("ProjectStructureTreeListener.java")]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildAddChildItem", "(Les.quatavan.welvinia.melbevan.common.model.Ontology;Les.quatavan.welvinia.melbevan.common.model.DataType;)Ljavax.swing.JMenuItem;")]
	[Implements(new string[] { "java.awt.event.ActionListener" })]
	[InnerClass(null, default(Modifiers))]
	internal sealed class AddChildItemListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{
		// Target of every activation; if it is null, actionPerformed throws instead of forwarding.
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal OntologyController controller;

		// Passed unchanged to the controller alongside dataType on each activation.
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal JMenuItem menuItem;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal DataType dataType;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener/* synthetic - accessed from inner class */ outer;

		// Stores the arguments exactly as given, with no null checks or copying.
		[LineNumberTable(918)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AddChildItemListener(ProjectStructureTreeListener treeListener, OntologyController ontologyController, JMenuItem item, DataType type)
		{
			outer = treeListener;
			controller = ontologyController;
			menuItem = item;
			dataType = type;
		}

		[LineNumberTable(new byte[] { 163, 42, 152 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			// The ActionEvent argument is not read, so every activation sends the same item and
			// data type.
			controller.showAddChildDataTypeFor(menuItem, dataType);
		}
	}

	/// <summary>
	/// Counterpart of AddChildItemListener for the remove-child item; the fields and constructor
	/// match, and only the controller method called differs.
	/// </summary>
	[Modifiers(Modifiers.Super)]
	[SourceFile("ProjectStructureTreeListener.java")]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.islander.gui.ProjectStructureTreeListener", "buildRemoveChildItem", "(Les.quatavan.welvinia.melbevan.common.model.Ontology;Les.quatavan.welvinia.melbevan.common.model.DataType;)Ljavax.swing.JMenuItem;")]
	[Implements(new string[] { "java.awt.event.ActionListener" })]
	[InnerClass(null, default(Modifiers))]
	internal sealed class RemoveChildItemListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal OntologyController controller;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal JMenuItem menuItem;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal DataType dataType;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ProjectStructureTreeListener/* synthetic - accessed from inner class */ outer;

		[LineNumberTable(957)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RemoveChildItemListener(ProjectStructureTreeListener treeListener, OntologyController ontologyController, JMenuItem item, DataType type)
		{
			outer = treeListener;
			controller = ontologyController;
			menuItem = item;
			dataType = type;
		}

		[LineNumberTable(new byte[] { 163, 81, 152 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			// Repeated activations repeat this call with identical arguments, since nothing here
			// records that a removal already ran.
			controller.showRemoveChildDataTypeFrom(menuItem, dataType);
		}
	}
}
