using System;

using org.jdom;

using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;

using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml
{
	
	
	public class AgentEventXml:java.lang.Object
	{
		
		public AgentEventXml()
		{
		}
		
		/// <summary> Returns the root xml element including agent attribute information.
		/// 
		/// </summary>
		/// <param name="event">the agent event.
		/// </param>
		/// <param name="root">the root xml element to write agent attribute information.
		/// 
		/// </param>
		/// <returns> null if there is no agent attribute information in agent event.
		/// 
		/// </returns>
		public static Element addAgent(AgentEvent @event, Element root)
		{
			// A null event or root gives null, the same result as a failed conversion.
			if (@event == null || root == null)
				return null;
			
			AgentAttribute agent = @event.getAgent();
			// An event without an agent leaves the root unchanged and still returns it, so only
			// null signals failure.
			if (agent != null)
			{
				Element agent_elem = AgentAttributeXml.toElement(agent);
				if (agent != null)
				{
					root.addContent(agent_elem);
					return root;
				}
				else
					return null;
			}
			else
				return root;
		}
		
		/// <summary> Returns the agent attribute of the agent event from the root xml element.
		/// 
		/// </summary>
		/// <param name="root">the root xml element with agent attribute information.
		/// </param>
		/// <param name="event">the agent event for setting agent attribute information.
		/// 
		/// </param>
		/// <returns> true if there is agent attribute information in the root element otherwise false.
		/// 
		/// </returns>
		public static bool setAgent(Element root, AgentEvent @event)
		{
			if (root == null || @event == null)
				return false;
			
			Element agent_elem = root.getChild("AgentAttribute");
			if (agent_elem != null)
			{
				// The child is looked up by the name "AgentAttribute", which must match the
				// element name that AgentAttributeXml writes.
				@event.setAgent(AgentAttributeXml.toAgentAttribute(agent_elem));
				// A present but unreadable agent element gives false; a missing element counts as
				// success and leaves the event's agent as it was.
				return @event.getAgent() == null?false:true;
			}
			else
				return true;
		}
	}
}
