using System;
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml {
	
	
	/// <summary> <p>Title: SceneActionEventXML</p>
	/// 
	/// </summary>
	public class SceneActionEventXml
	{
		public const string EXIT_SCENE_EVENT_TAG = "ExitSceneEvent";
		public const string SAY_MESSAGE_EVENT_TAG = "SayMessageEvent";
		public const string STAY_AND_GO_EVENT_TAG = "StayAndGoEvent";
		
		/// <summary>
		/// Builds the element for a scene event, then adds its conversation and then its timestamp.
		/// Returns null for a null event.
		/// </summary>
		public static org.jdom.Element toElement(es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneActionEvent @event)
		{
			if (@event == null)
			{
				return null;
			}
			// createElement returns null for event types it does not know, and that null is passed
			// on to the conversation and timestamp helpers.
			org.jdom.Element element = createElement(@event);
			
			element = ConversationEventXml.addConversation(@event, element);
			
			element = EInstitutionEventXml.addTimeStamp(@event, element);
			
			return element;
		}
		
		/// <summary>
		/// Rebuilds a scene event from an element. The result is null when the tag is unknown, or
		/// when the agent, message, conversation or timestamp cannot be read.
		/// </summary>
		public static es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneActionEvent toSceneActionEvent(org.jdom.Element root, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			if (root == null)
			{
				return null;
			}
			
			es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneActionEvent sceneActionEvent = createSceneActionEvent(root, ontology);
			
			// The conversation and timestamp must both be restored; a failure in either one
			// discards the whole event rather than returning it half filled.
			if (!ConversationEventXml.setConversation(root, sceneActionEvent) || !EInstitutionEventXml.setTimeStamp(root, sceneActionEvent))
			{
				return null;
			}
			
			return sceneActionEvent;
		}
		
		/// <summary> Creates the appropriate XML element from the SceneActionEvent provided in
		/// the parameter "event"
		/// 
		/// </summary>
		/// <param name="event">- Must be the
		/// es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneActionEvent object to transform
		/// in XML format (an "ExitSceneEvent", "StayAndGoEvent" or "SayMessageEvent" tag).
		/// </param>
		/// <returns> a <code>org.jdom.Element</code> corresponding to the
		/// SceneActionEvent given as a parameter.
		/// </returns>
		protected internal static org.jdom.Element createElement(es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneActionEvent @event)
		{
			
			org.jdom.Element exitElement;
			
			if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ExitSceneEvent)
			{
				
				// StayAndGoEvent is tested inside the ExitSceneEvent branch, so it must be checked
				// before falling back to the plain exit tag; reversing the test would write every
				// stay-and-go event as "ExitSceneEvent".
				if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.StayAndGoEvent)
				{
					exitElement = new org.jdom.Element(STAY_AND_GO_EVENT_TAG);
				}
				else
				{
					exitElement = new org.jdom.Element(EXIT_SCENE_EVENT_TAG);
				}
				return AgentEventXml.addAgent((es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ExitSceneEvent)@event, exitElement);
			}
			if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageEvent)
			{
				exitElement = new org.jdom.Element(SAY_MESSAGE_EVENT_TAG);
				return addMessage((es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageEvent)@event, exitElement);
			}
			return null;
		}
		
		/// <summary> <p>Creates the appropriated Scene action event from the org.jdom.Element
		/// given.</p>
		/// 
		/// <p>If the root Element given corresponds with an "ExitSceneEvent" or a
		/// "StayAndGoEvent" tag, the method recovers the agent-associated parameter
		/// (method AgentEventXML.setAgent()) and returns the new built event with the
		/// recovered parameters. If the root Element given corresponds with a
		/// "SayMessageEvent" tag, the method recovers the message-associated parameter
		/// (method setMessage()) and returns the new built
		/// es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageEvent with the recovered
		/// parameters. If the tag of the root Element does not match with any
		/// of the valid tags, it returns null.</p>
		/// 
		/// </summary>
		/// <returns> a SceneActionEvent object corresponding to the Element
		/// given as a parameter .
		/// </returns>
		protected internal static es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneActionEvent createSceneActionEvent(org.jdom.Element root, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			
			System.String rootName = root.getName();
			
			// Tag names are compared exactly and case-sensitively; an unknown tag yields null, and
			// so does a known tag whose agent or message cannot be read.
			if (rootName != null && System.String.Equals(rootName, EXIT_SCENE_EVENT_TAG))
			{
				es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.DefaultExitSceneEvent exitSceneEvent = new es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.DefaultExitSceneEvent();
				if (!AgentEventXml.setAgent(root, exitSceneEvent))
				{
					return null;
				}
				
				return exitSceneEvent;
			}
			else if (rootName != null && System.String.Equals(rootName, STAY_AND_GO_EVENT_TAG))
			{
				es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.DefaultStayAndGoEvent stayAndGoEvent = new es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.DefaultStayAndGoEvent();
				if (!AgentEventXml.setAgent(root, stayAndGoEvent))
				{
					return null;
				}
				
				return stayAndGoEvent;
			}
			else if (rootName != null && System.String.Equals(rootName, SAY_MESSAGE_EVENT_TAG))
			{
				es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.DefaultSayMessageEvent sayMessageEvent = new es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.DefaultSayMessageEvent();
				if (!setMessage(root, sayMessageEvent))
				{
					return null;
				}
				return sayMessageEvent;
			}
			return null;
		}
		
		/// <summary> Adds the XML representation of the message owned by the parameter
		/// <tt>event</tt> to the Jdom <tt>Element</tt> given in the parameter
		/// <tt>root</tt>.
		/// 
		/// </summary>
		/// <param name="event">- The
		/// <tt>es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageEvent</tt>
		/// which owns the <tt>es.quatavan.welvinia.melbevan.ameli.content.SceneMessage</tt>  to add
		/// to
		/// the JDom <tt>Element</tt>.
		/// </param>
		/// <param name="root">- The <tt>Element</tt> to which the
		/// <tt>SceneMessageXml</tt> representation of the
		/// <tt>es.quatavan.welvinia.melbevan.ameli.content.SceneMessage</tt> is added.
		/// </param>
		/// <returns> the result <tt>Element</tt> in XML Format, with the
		/// <tt>es.quatavan.welvinia.melbevan.ameli.content.SceneMessage</tt> included. Returns
		/// <tt>null</tt> if any problem occurs, i.e: null parameter,...
		/// 
		/// </returns>
		protected internal static org.jdom.Element addMessage(es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageEvent @event, org.jdom.Element root)
		{
			if (@event == null || root == null)
			{
				return null;
			}
			
			// An event with no message still gives the bare tag element; only a message that fails
			// to convert makes the result null.
			es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message = @event.getMessage();
			if (message != null)
			{
				org.jdom.Element element = es.quatavan.welvinia.melbevan.ameli.content.xml.SceneMessageXml.toElement(message);
				if (element != null)
				{
					
					root.addContent(element);
					return root;
				}
				return null;
			}
			return root;
		}

		/// <summary> Sets the SceneMessage object in the SayMessageEvent object given.
		/// 
		/// </summary>
		/// <param name="root">- Must be the org.jdom.Element used to create the
		/// SceneActionEvent
		/// </param>
		/// <param name="event">- Must be the SayMessageEvent configured after calling
		/// this method
		/// 
		/// </param>
		/// <returns> true : if the SceneMessage was included successfully in the
		/// EInstitutionEvent. false : there are some missing attributes, or
		/// an error has occur.
		/// </returns>
		protected internal static bool setMessage(org.jdom.Element root, es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageEvent @event)
		{
			if (root == null || @event == null)
			{
				return false;
			}
			
			// A missing "SceneMessage" child counts as success and leaves the message unset, which
			// matches addMessage writing no child for a null message.
			org.jdom.Element messageElement = root.getChild("SceneMessage");
			if (messageElement != null)
			{
				
				@event.setMessage(es.quatavan.welvinia.melbevan.ameli.content.xml.SceneMessageXml.toSceneMessage(messageElement));
				// Fails when the child exists but SceneMessageXml cannot rebuild a message from
				// it.
				return @event.getMessage() == null?false:true;
			}
			return true;
		}
		public SceneActionEventXml()
		{
		}
	}
}
