/*
 * Converts kernel action events to and from JDOM XML elements by handing them to the system, scene
 * and transition converters. Writing picks the converter by the event's runtime type. Reading
 * offers the element to each converter in turn and keeps the first non-null result. A null input,
 * or an event or element that none of them matches, gives null in both directions.
 */
using System;

using org.jdom;

using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.common;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.kernel;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml
{
	public class ActionEventXml:java.lang.Object
	{
		
		public ActionEventXml()
		{
		}
		
		public static Element toElement(es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent @event)
		{
			if (@event == null)
				return null;
			
			// The checks run in this order, so an event implementing more than one of these
			// interfaces is written by the first converter that matches.
			if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SystemActionEvent)
				return SystemActionEventXml.toElement((es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SystemActionEvent) @event);
			
			if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneActionEvent)
				return SceneActionEventXml.toElement((es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneActionEvent) @event);
			
			if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionActionEvent)
				return TransitionActionEventXml.toElement((es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionActionEvent) @event);
			
			return null;
		}
		
		public static es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent toActionEvent(Element root, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			if (root == null)
				return null;
			
			// Reading tries system, then scene, then transition; a null result from one converter
			// passes the same element on to the next.
			SystemActionEvent ev = SystemActionEventXml.toSystemActionEvent(root, ontology);
			if (ev != null)
				return ev;
			
			SceneActionEvent ev_sc = SceneActionEventXml.toSceneActionEvent(root, ontology);
			if (ev_sc != null)
				return ev_sc;
			
			TransitionActionEvent ev_trs = TransitionActionEventXml.toTransitionActionEvent(root, ontology);
			if (ev_trs != null)
				return ev_trs;
			
			return null;
		}
	}
}
