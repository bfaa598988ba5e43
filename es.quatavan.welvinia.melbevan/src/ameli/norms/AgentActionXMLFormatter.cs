/*
 * Converts agent actions to JDOM elements and back, for five action kinds: exit scene, move to
 * scenes, move to transition, say message, and stay and go. The public toElement picks a private
 * writer by the action's runtime type. The public toAgentAction picks a private reader by element
 * name, which each writer sets to the full name of the action's interface type. Nested scenes,
 * ways and messages are passed to ConversationAttributeXml, WayAttributeXml and SceneMessageXml,
 * and a null result from any of them makes the whole conversion return null rather than a partial
 * result. All members are static and keep no state.
 */
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;
using org.jdom;


namespace es.quatavan.welvinia.melbevan.ameli.norms{

	using System.Collections.Generic;
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using WayAttribute = es.quatavan.welvinia.melbevan.ameli.content.WayAttribute;

	/// <summary>
	/// Temporal format until we arrive to XSD
	/// </summary>
	public class AgentActionXMLFormatter
	{

		/// <summary>
		/// This attribute carries the action's name. Each writer omits it when the name is null,
		/// and each reader sets the name from it, which JDOM reports as null when the attribute is
		/// absent.
		/// </summary>
		private const string NAME = "name";

		/// <summary>
		/// Source wraps one converted ConversationAttribute as its child, while sourceState is an
		/// attribute on the action element itself, not on Source.
		/// </summary>
		private const string SOURCE_TAG = "Source";
		private const string SOURCE_STATE = "sourceState";

		/// <summary>
		/// TargetWays is written only for move-to-scenes actions, with one child per way. Target
		/// wraps a single ConversationAttribute for move-to-transition actions. targetState is an
		/// attribute used only by say-message actions.
		/// </summary>
		private const string TARGET_WAYS_TAG = "TargetWays";
		private const string TARGET_TAG = "Target";
		private const string TARGET_STATE = "targetState";

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Element toElement(AgentAction action)
		{

			// The checks run in this order, so an action implementing more than one of these
			// interfaces is written by the first match; any other kind falls through to null.
			if (action is ExitSceneAction)
			{
				return toElement((ExitSceneAction) action);
			}
			else if (action is MoveToScenesAction)
			{
				return toElement((MoveToScenesAction) action);
			}
			else if (action is MoveToTransitionAction)
			{
				return toElement((MoveToTransitionAction) action);
			}
			else if (action is SayMessageAction)
			{
				return toElement((SayMessageAction) action);
			}
			else if (action is StayAndGoAction)
			{
				return toElement((StayAndGoAction) action);
			}

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AgentAction toAgentAction(Element element)
		{
			// A null element and an element whose name matches none of the five type names both
			// give null.
			if (element == null)
			{
				return null;
			}

			string name = element.getName();

			// Names are compared with the full namespace-qualified interface names that the
			// writers use, so renaming or moving one of these interfaces stops XML written earlier
			// from being read.
			if (name.Equals(typeof(ExitSceneAction).FullName))
			{
				return toExitSceneAction(element);
			}
			else if (name.Equals(typeof(MoveToScenesAction).FullName))
			{
				return toMoveToScenesAction(element);
			}
			else if (name.Equals(typeof(MoveToTransitionAction).FullName))
			{
				return toMoveToTransitionAction(element);
			}
			else if (name.Equals(typeof(SayMessageAction).FullName))
			{
				return toSayMessageAction(element);
			}
			else if (name.Equals(typeof(StayAndGoAction).FullName))
			{
				return toStayAndGoAction(element);
			}

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(ExitSceneAction a)
		{
			Element element = new Element(typeof(ExitSceneAction).FullName);

			string name = a.getName();
			if (name != null)
			{
				element.setAttribute(NAME, name);
			}

			// Source
			ConversationAttribute value1 = a.getScene();
			// A scene is optional and without one no Source element is written, but a scene that
			// cannot be converted makes the whole action convert to null.
			if (value1 != null)
			{
				Element conversationAttributeElement = ConversationAttributeXml.toElement(value1);
				if (conversationAttributeElement == null)
				{
					return null;
				}

				Element value = new Element(SOURCE_TAG);
				value.addContent(conversationAttributeElement);
				element.addContent(value);

			}
			string value2 = a.getState();
			if (value2 != null)
			{
				element.setAttribute(SOURCE_STATE, value2);
			}

			return element;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(MoveToScenesAction a)
		{
			Element element = new Element(typeof(MoveToScenesAction).FullName);

			string name = a.getName();
			if (name != null)
			{
				element.setAttribute(NAME, name);
			}

			// Source
			ConversationAttribute value1 = a.getSource();
			if (value1 != null)
			{
				Element conversationAttributeElement = ConversationAttributeXml.toElement(value1);
				if (conversationAttributeElement == null)
				{
					return null;
				}

				Element value = new Element(SOURCE_TAG);
				value.addContent(conversationAttributeElement);
				element.addContent(value);

			}
			// Target
			WayAttribute[] targetWays = a.getTargetWays();
			// A null array writes no TargetWays element, while an empty array writes an empty one,
			// which the reader turns back into an empty array rather than null.
			if (targetWays != null)
			{
				Element value = new Element(TARGET_WAYS_TAG);
				// Ways are written in array order, and a single way that cannot be converted makes
				// the whole result null.
				foreach (WayAttribute target in targetWays)
				{
					Element targetElement = WayAttributeXml.toElement(target);
					if (targetElement == null)
					{
						return null;
					}
					value.addContent(targetElement);
				}
				element.addContent(value);

			}
			return element;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(MoveToTransitionAction a)
		{
			Element element = new Element(typeof(MoveToTransitionAction).FullName);

			string name = a.getName();
			if (name != null)
			{
				element.setAttribute(NAME, name);
			}

			// Source
			ConversationAttribute value1 = a.getSource();
			if (value1 != null)
			{
				Element conversationAttributeElement = ConversationAttributeXml.toElement(value1);
				if (conversationAttributeElement == null)
				{
					return null;
				}

				Element value = new Element(SOURCE_TAG);
				value.addContent(conversationAttributeElement);
				element.addContent(value);

			}
			// Target
			ConversationAttribute target = a.getTarget();
			// The target scene goes inside its own Target wrapper, mirroring Source, so the reader
			// can tell the two ConversationAttribute children apart.
			if (target != null)
			{
				Element targetElement = ConversationAttributeXml.toElement(target);
				if (targetElement == null)
				{
					return null;
				}
				Element value = new Element(TARGET_TAG);
				value.addContent(targetElement);
				element.addContent(value);

			}
			return element;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(SayMessageAction a)
		{
			Element element = new Element(typeof(SayMessageAction).FullName);

			string name = a.getName();
			if (name != null)
			{
				element.setAttribute(NAME, name);
			}

			// Source
			ConversationAttribute value1 = a.getScene();
			if (value1 != null)
			{
				Element conversationAttributeElement = ConversationAttributeXml.toElement(value1);
				if (conversationAttributeElement == null)
				{
					return null;
				}

				Element value = new Element(SOURCE_TAG);
				value.addContent(conversationAttributeElement);
				element.addContent(value);

			}
			string value2 = a.getState();
			if (value2 != null)
			{
				element.setAttribute(SOURCE_STATE, value2);
			}
			// Target
			string targetState = a.getTargetState();
			// Source and target states are both plain attributes on the action element and are
			// skipped when null.
			if (targetState != null)
			{
				element.setAttribute(TARGET_STATE, targetState);
			}

			SceneMessage message = a.getMessage();
			if (message != null)
			{
				// The message element is added directly under the action element with no wrapper;
				// the reader looks it up by the child name SceneMessage.
				Element elementMessage = SceneMessageXml.toElement(message);
				if (elementMessage == null)
				{
					return null;
				}
				element.addContent(elementMessage);
			}

			return element;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(StayAndGoAction a)
		{
			// Stay-and-go actions are written like exit-scene actions apart from the element name.
			Element element = new Element(typeof(StayAndGoAction).FullName);

			string name = a.getName();
			if (name != null)
			{
				element.setAttribute(NAME, name);
			}

			// Source
			ConversationAttribute value1 = a.getScene();
			if (value1 != null)
			{
				Element conversationAttributeElement = ConversationAttributeXml.toElement(value1);
				if (conversationAttributeElement == null)
				{
					return null;
				}

				Element value = new Element(SOURCE_TAG);
				value.addContent(conversationAttributeElement);
				element.addContent(value);

			}
			string value2 = a.getState();
			if (value2 != null)
			{
				element.setAttribute(SOURCE_STATE, value2);
			}

			return element;
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ExitSceneAction toExitSceneAction(Element element)
		{
			// Readers build the concrete implementation through its no-argument constructor and
			// then fill it with setters.
			ExitSceneAction action = new ExitSceneActionImpl();

			action.setName(element.getAttributeValue(NAME));

			// Source
			Element sourceElement = element.getChild(SOURCE_TAG);
			if (sourceElement != null)
			{
				// Only the first child named ConversationAttribute inside Source is read; any
				// other children of Source are ignored.
				ConversationAttribute value = ConversationAttributeXml.toConversationAttribute(sourceElement.getChild("ConversationAttribute"));
				if (value == null)
				{
					return null;
				}
				action.setScene(value);
			}
				// The state is set even when the attribute is absent, so a missing sourceState
				// reads back as a null state.
				action.setState(element.getAttributeValue(SOURCE_STATE));

			return action;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static MoveToScenesAction toMoveToScenesAction(Element element)
		{
			MoveToScenesAction action = new MoveToScenesActionImpl();

			action.setName(element.getAttributeValue(NAME));

			// Source
			Element sourceElement = element.getChild(SOURCE_TAG);
			if (sourceElement != null)
			{
				ConversationAttribute value = ConversationAttributeXml.toConversationAttribute(sourceElement.getChild("ConversationAttribute"));
				if (value == null)
				{
					return null;
				}
				action.setSource(value);
			}
			// Target
			Element targetWaysElement = element.getChild(TARGET_WAYS_TAG);
			if (targetWaysElement != null)
			{
				List<WayAttribute> targetWays = new List<WayAttribute>();
				// Children are read in document order and dispatched by name: WayAttribute and
				// CreateNodeWay children are converted, and any other name leaves targetWay null
				// and fails the whole read. For example, children WayAttribute then CreateNodeWay
				// give an array of two ways in that order.
				java.util.List targetWayChildren = targetWaysElement.getChildren();
				java.util.Iterator iterator = targetWayChildren.iterator();
				while (iterator.hasNext())
				{
					object value = iterator.next();
					WayAttribute targetWay = null;
					string name = ((Element) value).getName();
					if ("WayAttribute".Equals(name))
					{
						targetWay = WayAttributeXml.toWayAttribute((Element) value);
					}
					else if ("CreateNodeWay".Equals(name))
					{
						targetWay = WayAttributeXml.toCreateNodeWay((Element) value);
					}
					if (targetWay == null)
					{
						return null;
					}
					targetWays.Add(targetWay);
				}
				action.setTargetWays(targetWays.ToArray());
			}

			return action;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static MoveToTransitionAction toMoveToTransitionAction(Element element)
		{
			MoveToTransitionAction action = new MoveToTransitionActionImpl();

			action.setName(element.getAttributeValue(NAME));

			// Source
			Element sourceElement = element.getChild(SOURCE_TAG);
			if (sourceElement != null)
			{
				ConversationAttribute value = ConversationAttributeXml.toConversationAttribute(sourceElement.getChild("ConversationAttribute"));
				if (value == null)
				{
					return null;
				}
				action.setSource(value);
			}
			// Target
			Element targetElement = element.getChild(TARGET_TAG);
			// Target is read the same way as Source, and both are optional.
			if (targetElement != null)
			{
				ConversationAttribute value = ConversationAttributeXml.toConversationAttribute(targetElement.getChild("ConversationAttribute"));
				if (value == null)
				{
					return null;
				}
				action.setTarget(value);
			}
			return action;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static SayMessageAction toSayMessageAction(Element element)
		{
			SayMessageAction action = new SayMessageActionImpl();

			action.setName(element.getAttributeValue(NAME));

			// Source
			Element sourceElement = element.getChild(SOURCE_TAG);
			if (sourceElement != null)
			{
				ConversationAttribute value = ConversationAttributeXml.toConversationAttribute(sourceElement.getChild("ConversationAttribute"));
				if (value == null)
				{
					return null;
				}
				action.setScene(value);
			}
				// Both states are set without checks, so absent attributes become null.
				action.setState(element.getAttributeValue(SOURCE_STATE));
			// Target
				action.setTargetState(element.getAttributeValue(TARGET_STATE));

			Element messageElement = element.getChild("SceneMessage");
			// The message is optional, but a SceneMessage child that cannot be converted makes the
			// whole read return null.
			if (messageElement != null)
			{
				SceneMessage message = SceneMessageXml.toSceneMessage(messageElement);
				if (message == null)
				{
					return null;
				}
				action.setMessage(message);
			}

			return action;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static StayAndGoAction toStayAndGoAction(Element element)
		{
			// Read like an exit-scene action, differing only in the implementation class created.
			StayAndGoAction action = new StayAndGoActionImpl();

			action.setName(element.getAttributeValue(NAME));

			// Source
			Element sourceElement = element.getChild(SOURCE_TAG);
			if (sourceElement != null)
			{
				ConversationAttribute value = ConversationAttributeXml.toConversationAttribute(sourceElement.getChild("ConversationAttribute"));
				if (value == null)
				{
					return null;
				}
				action.setScene(value);
			}
				action.setState(element.getAttributeValue(SOURCE_STATE));

			return action;
		}
	}

}
