/*
 * Lets a menu action save the graph view as an image by delegating to the mouse controller's
 * saveViewAsImage. Only the controller is kept. The constructor stores it and each action reads
 * it, and the listener makes no choices of its own.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.lang;


namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers
{
	[Modifiers(Modifiers.Super)]
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphMouseController", "buildSaveImageAsMenuItem", "(Les.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;)Ljavax.swing.JMenuItem;")]
	[Implements(new string[]
	{
		"java.awt.event.ActionListener"
	})]
	[SourceFile("SceneActionsGraphMouseController.java")]
	internal sealed class SaveImageAsActionListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener
	{
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal SceneActionsGraphMouseController owner;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(470)]
		internal SaveImageAsActionListener(SceneActionsGraphMouseController mouseController)
		{
			owner = mouseController;
		}

		[LineNumberTable(new byte[]
		{
			161, 107, 139
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(java.awt.@event.ActionEvent e)
		{
			// No arguments are passed, so the controller decides everything about what is saved
			// and where.
			owner.saveViewAsImage();
		}
	}
}
