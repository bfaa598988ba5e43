/*
 * Attaches a federation name and an e-institution name to agent-interface events before the base
 * class passes them on. fireMELBEVANEvent sorts each event into one of three paths. Events that
 * are already PlatformEInstitutionEvents are stamped with the stored names. Other agent-interface
 * events are wrapped in a new event built by the helper factory. Anything else is dropped with an
 * error log. Leaving the e-institution also drops the listener.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.abuilder.layers.@event.model;
using es.quatavan.welvinia.melbevan.common.events;
using org.apache.log4j;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event
{

	public class AgentInterfaceToPlatformEInstitutionEvent : AgentInterfaceToMELBEVANEvent
	{
		/// <summary>
		/// Read only by the wrapping branch of fireMELBEVANEvent, so it must be set before
		/// non-platform agent-interface events are fired.
		/// </summary>
		protected internal PlatformHelperEventFactory helperFactory;

		protected internal string federation;

		protected internal string eInstitution;

		[LineNumberTable(new byte[]
		{
			95, 106, 103, 104, 
			136
		})]
		public AgentInterfaceToPlatformEInstitutionEvent(MELBEVANEventListener listener, AgentInterfaceEventFactory factory, PlatformHelperEventFactory helperFactory, string federation, string eInstitution) : base(listener, factory)
		{
			this.setPlatformHelperEventFactory(helperFactory);
			this.setFederation(federation);
			this.setEInstitution(eInstitution);
		}

		public virtual void setPlatformHelperEventFactory(PlatformHelperEventFactory helperFactory)
		{
			this.helperFactory = helperFactory;
		}

		public virtual void setFederation(string federation)
		{
			this.federation = federation;
		}

		public virtual void setEInstitution(string eInstitution)
		{
			this.eInstitution = eInstitution;
		}

		/// <summary>
		/// Leaves the listener, factories and names null, so the setters must be used before events
		/// are fired.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			67, 139
		})]
		public AgentInterfaceToPlatformEInstitutionEvent() : this(null, null, null, null, null)
		{
		}

		public virtual PlatformHelperEventFactory getPlatformHelperEventFactory()
		{
			return this.helperFactory;
		}

		public virtual string getFederation()
		{
			return this.federation;
		}

		public virtual string getEInstitution()
		{
			return this.eInstitution;
		}

		[LineNumberTable(new byte[]
		{
			160, 112, 102, 135
		})]
		public override void exitedEInstitution()
		{
			base.exitedEInstitution();
			// Runs after the base exit handling, so the listener is cleared only once that
			// handling has finished.
			this.setMELBEVANEventListener(null);
		}

		[LineNumberTable(new byte[]
		{
			160, 130, 139, 136, 135, 108, 108, 135, 
			133, 140, 108, 108, 140, 103, 162, 108, 
			141, byte.MaxValue, 32, 72
		})]
		protected internal override void fireMELBEVANEvent(MELBEVANEvent @event)
		{
			if (@event is AgentInterfaceEvent)
			{
				// This check is nested inside the AgentInterfaceEvent check, so a
				// PlatformEInstitutionEvent reaches this branch only if it is also an
				// AgentInterfaceEvent.
				if (@event is PlatformEInstitutionEvent)
				{
					PlatformEInstitutionEvent platformEInstitutionEvent = (PlatformEInstitutionEvent)@event;
					platformEInstitutionEvent.setFederation(this.federation);
					platformEInstitutionEvent.setEInstitution(this.eInstitution);
					base.fireMELBEVANEvent(platformEInstitutionEvent);
				}
				else
				{
					// Each event here gets a fresh wrapper from the helper factory, which carries
					// the names and the original event.
					PlatformAgentInterfaceEvent platformAgentInterfaceEvent = this.helperFactory.buildPlatformAgentInterfaceEvent();
					platformAgentInterfaceEvent.setFederation(this.federation);
					platformAgentInterfaceEvent.setEInstitution(this.eInstitution);
					platformAgentInterfaceEvent.setAgentInterfaceEvent((AgentInterfaceEvent)@event);
					base.fireMELBEVANEvent(platformAgentInterfaceEvent);
				}
			}
			else
			{
				// The logger is looked up by the runtime class, so a subclass logs under its own
				// name.
				Logger logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(Level.ERROR))
				{
					logger.error(string.Concat(new object[]
					{
						"The listener '", 
						this.listener, 
						"' could not be informed about the event '", 
						@event, 
						"', because it is not an 'AgentInterfaceEvent'."
					}));
				}
			}
		}
	}
}
