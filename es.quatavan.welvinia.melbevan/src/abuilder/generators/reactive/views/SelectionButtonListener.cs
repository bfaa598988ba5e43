/*
 * Swing action listener that puts the graph view's controller into selection mode on every action
 * event, reading the controller from the stored SceneActionsGraphView when each event arrives.
 */
using IKVM.Attributes;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views
{
	internal sealed class SelectionButtonListener : global::java.lang.Object, global::java.awt.@event.ActionListener, global::java.util.EventListener
	{
		internal SceneActionsGraphView view;

		internal SelectionButtonListener(global::es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.SceneActionsGraphView view)
		{
			this.view = view;
		}

		public void actionPerformed(global::java.awt.@event.ActionEvent e)
		{
			view.controller.setSelectionMode();
		}
	}
}
