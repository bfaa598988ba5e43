using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml
{
	/// <summary>
	/// Writes and reads a failed result: an element named after the kind of failure (e.g.
	/// <c>ExitSceneFailedEvent</c>) holding the failed <c>Action</c>, the <c>Reason</c>, the scene
	/// <c>State</c> of a failed message, and the time stamp.
	/// </summary>
	public class FailEventXml : java.lang.Object
	{
		public const string FAIL_EVENT_TAG = "FailEvent";
		public const string EXIT_SCENE_FAILED_TAG = "ExitSceneFailedEvent";
		public const string STAY_AND_GO_FAILED_TAG = "StayAndGoFailedEvent";
		public const string SAY_MESSAGE_FAILED_TAG = "SayMessageFailedEvent";
		public const string BLOCK_AGENT_PROPERTIES_FAILED_TAG = "BlockAgentPropertiesFailedEvent";
		public const string BLOCK_PROPERTIES_FAILED_TAG = "BlockPropertiesFailedEvent";
		public const string UNBLOCK_AGENT_PROPERTIES_FAILED_TAG = "UnblockAgentPropertiesFailedEvent";
		public const string UNBLOCK_PROPERTIES_FAILED_TAG = "UnblockPropertiesFailedEvent";
		public const string CREATE_NODE_FAILED_TAG = "CreateNodeFailedEvent";
		public const string ENTER_AGENTS_FAILED_TAG = "EnterAgentsFailedEvent";
		public const string ENTER_TRANSITION_FAILED_TAG = "EnterTransitionFailedEvent";
		public const string JOIN_TRANSITION_FAILED_TAG = "JoinTransitionFailedEvent";
		public const string MOVE_TO_SCENES_FAILED_TAG = "MoveToScenesFailedEvent";
		public const string STATE_TAG = "State";

		/// <summary>
		/// The tag of the failure; the more specific kinds are tested before the kinds they
		/// extend.
		/// </summary>
		protected internal static string getTag(FailEvent @event)
		{
			if (@event is StayAndGoFailedEvent)
				return STAY_AND_GO_FAILED_TAG;
			if (@event is ExitSceneFailedEvent)
				return EXIT_SCENE_FAILED_TAG;
			if (@event is SayMessageFailedEvent)
				return SAY_MESSAGE_FAILED_TAG;
			if (@event is BlockAgentPropertiesFailedEvent)
				return BLOCK_AGENT_PROPERTIES_FAILED_TAG;
			if (@event is BlockPropertiesFailedEvent)
				return BLOCK_PROPERTIES_FAILED_TAG;
			if (@event is UnblockAgentPropertiesFailedEvent)
				return UNBLOCK_AGENT_PROPERTIES_FAILED_TAG;
			if (@event is UnblockPropertiesFailedEvent)
				return UNBLOCK_PROPERTIES_FAILED_TAG;
			if (@event is CreateNodeFailedEvent)
				return CREATE_NODE_FAILED_TAG;
			if (@event is EnterAgentsFailedEvent)
				return ENTER_AGENTS_FAILED_TAG;
			if (@event is JoinTransitionFailedEvent)
				return JOIN_TRANSITION_FAILED_TAG;
			if (@event is EnterTransitionFailedEvent)
				return ENTER_TRANSITION_FAILED_TAG;
			if (@event is MoveToScenesFailedEvent)
				return MOVE_TO_SCENES_FAILED_TAG;
			return FAIL_EVENT_TAG;
		}

		/// <summary>
		/// A new failed result of the kind of the tag, or null for a tag that is no failure.
		/// </summary>
		protected internal static FailEvent createFailEvent(string tag)
		{
			if (STAY_AND_GO_FAILED_TAG.Equals(tag))
				return new DefaultStayAndGoFailedEvent();
			if (EXIT_SCENE_FAILED_TAG.Equals(tag))
				return new DefaultExitSceneFailedEvent();
			if (SAY_MESSAGE_FAILED_TAG.Equals(tag))
				return new DefaultSayMessageFailedEvent();
			if (BLOCK_AGENT_PROPERTIES_FAILED_TAG.Equals(tag))
				return new DefaultBlockAgentPropertiesFailedEvent();
			if (BLOCK_PROPERTIES_FAILED_TAG.Equals(tag))
				return new DefaultBlockPropertiesFailedEvent();
			if (UNBLOCK_AGENT_PROPERTIES_FAILED_TAG.Equals(tag))
				return new DefaultUnblockAgentPropertiesFailedEvent();
			if (UNBLOCK_PROPERTIES_FAILED_TAG.Equals(tag))
				return new DefaultUnblockPropertiesFailedEvent();
			if (CREATE_NODE_FAILED_TAG.Equals(tag))
				return new DefaultCreateNodeFailedEvent();
			if (ENTER_AGENTS_FAILED_TAG.Equals(tag))
				return new DefaultEnterAgentsFailedEvent();
			if (JOIN_TRANSITION_FAILED_TAG.Equals(tag))
				return new DefaultJoinTransitionFailedEvent();
			if (ENTER_TRANSITION_FAILED_TAG.Equals(tag))
				return new DefaultEnterTransitionFailedEvent();
			if (MOVE_TO_SCENES_FAILED_TAG.Equals(tag))
				return new DefaultMoveToScenesFailedEvent();
			if (FAIL_EVENT_TAG.Equals(tag))
				return new DefaultFailEvent();
			return null;
		}

		/// <summary>
		/// Null for a null event or an action or reason that can not be written.
		/// </summary>
		public static Element toElement(FailEvent @event)
		{
			if (@event == null)
			{
				return null;
			}
			Element root = new Element(getTag(@event));
			if (@event.getAction() != null && ResultEventXml.addAction(@event, root) == null)
			{
				return null;
			}
			if (@event.getReason() != null)
			{
				root.addContent(ReasonXml.toElement(@event.getReason()));
			}
			if (@event is SayMessageFailedEvent && ((SayMessageFailedEvent)@event).getState() != null)
			{
				root.addContent(new Element(STATE_TAG).setText(((SayMessageFailedEvent)@event).getState()));
			}
			return EInstitutionEventXml.addTimeStamp(@event, root);
		}

		/// <summary>
		/// Null for an element that is no failure, or whose action, reason or time stamp can not
		/// be read; a missing action or reason reads as null.
		/// </summary>
		public static FailEvent toFailEvent(Element root, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			if (root == null)
			{
				return null;
			}
			FailEvent @event = createFailEvent(root.getName());
			if (@event == null)
			{
				return null;
			}
			if (root.getChild(ResultEventXml.ACTION_TAG) != null && !ResultEventXml.setAction(root, @event, ontology))
			{
				return null;
			}
			Element reasonElement = root.getChild(ReasonXml.REASON_TAG);
			if (reasonElement != null)
			{
				Reason reason = ReasonXml.toReason(reasonElement);
				if (reason == null)
				{
					return null;
				}
				@event.setReason(reason);
			}
			if (@event is SayMessageFailedEvent)
			{
				((SayMessageFailedEvent)@event).setState(root.getChildText(STATE_TAG));
			}
			return EInstitutionEventXml.setTimeStamp(root, @event) ? @event : null;
		}
	}
}
