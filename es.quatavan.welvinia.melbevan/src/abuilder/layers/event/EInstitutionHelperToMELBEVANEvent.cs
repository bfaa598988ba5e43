/*
 * Turns the agent-side helper calls into events, and turns the replies back into return values.
 * enterEInstitution builds an enter request with the factory and fires it to the listener. It then
 * takes the matching reply from eventQueue. On success it keeps the reply in enteredEvent and
 * registers a per-agent wrapper on the queue. It returns an interface adapter that fires to the
 * same listener. While enteredEvent is set, a second enter is refused and the platform, federation
 * and eInstitution getters read from it. exitedEInstitution clears it again. factory and
 * eventQueue must be set before either request method runs.
 */
using System;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.abuilder.layers.@event.filter;
using es.quatavan.welvinia.melbevan.abuilder.layers.@event.model;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.common.model;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event
{
	[Implements("es.quatavan.welvinia.melbevan.ameli.EInstitutionHelper")]
	public class EInstitutionHelperToMELBEVANEvent : DefaultMELBEVANEventDispatcher, EInstitutionHelper
	{
		/// <summary>
		/// Builds the enter and query request events; used by both request methods with no null
		/// check.
		/// </summary>
		protected internal EInstitutionHelperEventFactory factory;
		
		/// <summary>
		/// Only stored and returned by its getter; nothing else in this class reads it.
		/// </summary>
		protected internal ServiceProfile[] services;
		
		/// <summary>
		/// Supplies the replies that both request methods take, and holds the agent wrappers added
		/// on a successful entry.
		/// </summary>
		protected internal MELBEVANEventListenerQueue eventQueue;
		
		/// <summary>
		/// The reply to the last successful entry. Non-null means an entry is active, which blocks
		/// further entries and backs the name getters.
		/// </summary>
		protected internal EnteredEInstitutionEvent enteredEvent;
		
		[LineNumberTable(new byte[]{161, 81, 108, 135})]
		protected internal virtual void  exitedEInstitution(EInstitutionHelperEventToAgentInterface agentWrapper)
		{
			// The queue stops routing filtered events to this agent's wrapper.
			eventQueue.removeMELBEVANEventListener(agentWrapper);
			// Without this reset, every later enterEInstitution call would return null at its
			// guard.
			this.enteredEvent = null;
		}
		
		/// <param name="listener">Listener to inform about the deliberation events.
		/// </param>
		[LineNumberTable(new byte[]{117, 105, 103, 103, 104, 135})]
		public EInstitutionHelperToMELBEVANEvent(MELBEVANEventListener listener, MELBEVANEventListenerQueue eventQueue, EInstitutionHelperEventFactory factory, ServiceProfile[] services):base(listener)
		{
			// Parameters are routed through the public setters, so this constructor and the
			// default one store fields the same way.
			setMELBEVANEventListenerQueue(eventQueue);
			setEInstitutionHelperEventFactory(factory);
			setEInstitutionServices(services);
			this.enteredEvent = null;
		}

		public virtual void  setMELBEVANEventListenerQueue(MELBEVANEventListenerQueue eventQueue)
		{
			this.eventQueue = eventQueue;
		}

		public virtual void  setEInstitutionHelperEventFactory(EInstitutionHelperEventFactory factory)
		{
			this.factory = factory;
		}

		public virtual void  setEInstitutionServices(ServiceProfile[] services)
		{
			this.services = services;
		}
		
		[LineNumberTable(new byte[]{161, 48, 232, 69, 242, 69, 241, 70})]
		protected internal virtual EInstitutionInterface buildEInstitutionWrapper(AgentInterface agentInterface)
		{
			// The wrapper holds both the agent's interface and this helper.
			EInstitutionHelperEventToAgentInterface agentWrapper = new EInstitutionHelperEventToAgentInterface(agentInterface, this);
			// The wrapper supplies its own filter, so the queue picks which events reach this
			// agent.
			eventQueue.addMELBEVANEventListener(agentWrapper, agentWrapper.getFilter());
			// The adapter fires to this helper's listener but gets its factory from
			// EInstitutionInterfaceEventFactoryImpl, not from this.factory.
			return new EInstitutionInterfaceToMELBEVANEvent(this.listener, EInstitutionInterfaceEventFactoryImpl.getEInstitutionInterfaceEventFactory());
		}
		
		/// <summary> Constructor with the default settings.</summary>
		[LineNumberTable(new byte[]{95, 138})]
		public EInstitutionHelperToMELBEVANEvent():this((MELBEVANEventListener) null, (MELBEVANEventListenerQueue) null, (EInstitutionHelperEventFactory) null, (ServiceProfile[]) null)
		{
		}
		
		public virtual MELBEVANEventListenerQueue getMELBEVANEventListenerQueue()
		{
			return this.eventQueue;
		}
		
		public virtual EInstitutionHelperEventFactory getEInstitutionHelperEventFactory()
		{
			return this.factory;
		}

		public virtual ServiceProfile[] getEInstitutionServices()
		{
			return this.services;
		}
		
		[LineNumberTable(new byte[]{160, 150, 136, 206})]
		public virtual System.String getPlatform()
		{
			// Null before any successful entry and after exitedEInstitution; the next two getters
			// behave the same way.
			if (this.enteredEvent != null)
				return this.enteredEvent.getPlatform();
			else
				return null;
		}
		
		[LineNumberTable(new byte[]{160, 172, 136, 206})]
		public virtual System.String getFederation()
		{
			if (this.enteredEvent != null)
				return this.enteredEvent.getFederation();
			else
				return null;
		}
		
		[LineNumberTable(new byte[]{160, 194, 136, 206})]
		public virtual System.String getEInstitution()
		{
			if (this.enteredEvent != null)
				return this.enteredEvent.getEInstitution();
			else
				return null;
		}
		
		[LineNumberTable(new byte[]{160, 216, 136, 206})]
		public virtual ConversationAttribute getInitialScene()
		{
			// The initial scene is the initial node carried by the stored reply.
			if (this.enteredEvent != null)
				return this.enteredEvent.getInitialNode();
			else
				return null;
		}
		
		[LineNumberTable(new byte[]{160, 248, 238, 69, 194, 140, 135, 135, 210, 136, 108, 202, 136, 108, 141, 255, 11, 70})]
		public virtual EInstitutionInterface enterEInstitution(AgentInterface agentInterface, AgentAttribute agent)
		{
			// Null arguments and an already active entry are rejected with null rather than an
			// exception, and no event is fired.
			if (agentInterface == null || agent == null || this.enteredEvent != null)
				return null;
            
            /* Send a enter eInstitution event */
            EnterEInstitutionEvent message = factory.buildEnterEInstitutionEvent();
			message.setAgent(agent);
			this.fireMELBEVANEvent(message);
            
            /* Wait for response */
			EnterEInstitutionReplyEventFilter filter = new EnterEInstitutionReplyEventFilter(message);
			// The filter is built from the request just sent, so replies to other requests are not
			// taken here.
			MELBEVANEvent event_Renamed = eventQueue.nextMELBEVANEvent(filter);
			// Only a successful reply changes state: it is stored before the wrapper is built, so
			// the getters answer as soon as the interface is returned.
			if (event_Renamed is EnteredEInstitutionEvent)
			{
				// Store the entered institution event received
				this.enteredEvent = (EnteredEInstitutionEvent) event_Renamed;
				
				// Build an eInstitution wrapper for the client 
				EInstitutionInterface eInstitution = buildEInstitutionWrapper(agentInterface);
				
				return eInstitution;
			}
			// A failure reply returns null without logging; any other event is logged at error
			// level, then null is returned.
			if (!(event_Renamed is EnterEInstitutionFailedEvent))
			{
				// Received an unknown message
				Logger logger = Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this));
				if (logger.isEnabledFor(Level.ERROR))
				{
					logger.error("The event '" + event_Renamed + "' is an unexpected reply for the enter eInstitution action.");
				}
			}
			return null;
		}
		
		[LineNumberTable(new byte[]{161, 92, 172, 135, 246, 70, 136, 135, 201, 108, 141, 255, 11, 70})]
		public virtual ElectronicInstitution getElectronicInstitution()
		{
			/* Send a query electronic institution event */
			QueryElectronicInstitutionEvent message = factory.buildQueryElectronicInstitutionEvent();
			this.fireMELBEVANEvent(message);

			/* Wait for response */
			MELBEVANEvent event_Renamed = eventQueue.nextMELBEVANEvent(new MELBEVANEventClassFilter(ikvm.runtime.Util.getClassFromTypeHandle(typeof(CurrentElectronicInstitutionEvent).TypeHandle)));
			// Returns null, logging at error level, when the taken event is not the expected type.
			if (event_Renamed is CurrentElectronicInstitutionEvent)
			{
				CurrentElectronicInstitutionEvent @event = (CurrentElectronicInstitutionEvent) event_Renamed;
				
				return @event.getElectronicInstitution();
			}
			// Received an unknown message

			Logger logger = Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this));
			if (logger.isEnabledFor(Level.ERROR))
			{
				logger.error("The event '" + event_Renamed + "' is an unexpected reply for the enter eInstitution action.");
			}
			return null;
		}
	}
}
