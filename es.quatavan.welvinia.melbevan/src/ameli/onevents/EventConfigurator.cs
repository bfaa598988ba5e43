/*
 * Configurator that builds an event-based institution from a ServiceProperties held in
 * eventService. By default it uses QueuePublishService. The stored properties go to the inherited
 * build, and the result is wrapped in an EventEInstitution only if it is an
 * EInstitutionEventService.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.onevents.services;
namespace es.quatavan.welvinia.melbevan.ameli.onevents
{
	public class EventConfigurator:es.quatavan.welvinia.melbevan.ameli.configuration.Configurator
	{
		protected internal ServiceProperties eventService;
		
		/// <summary>
		/// Wraps the service class in ServiceProperties with a null second argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 45, 141 })]
		public EventConfigurator(java.lang.Class service):this(new ServiceProperties(service, null))
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 57, 136, 135 })]
		public EventConfigurator(ServiceProperties properties)
		{
			eventService = properties;
		}
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 31, 139 })]
		public EventConfigurator():this(ClassLiteral<QueuePublishService>.Value)
		{
		}
		
		/// <summary>
		/// Returns null when build yields something other than an EInstitutionEventService. The
		/// error is logged only when build returned a non-null object; a null result is returned
		/// silently.
		/// </summary>
		[LineNumberTable(new byte[] { 115, 104, 136, 206, 117, 191, 16 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual EInstitution buildEInstitution(ServiceProperties eventService)
		{
			object o = build(eventService);
			if (o is EInstitutionEventService)
			{
				return new EventEInstitution((EInstitutionEventService) o);
			}
			else
			{
				if (o != null && logger.isEnabledFor(org.apache.log4j.Level.ERROR))
				{
					logger.error("The '" + eventService + "' isn't an EInstitutionEventService.");
				}
				return null;
			}
		}
		
		public virtual ServiceProperties getService()
		{
			return this.eventService;
		}
		
		public virtual void  setService(ServiceProperties eventService)
		{
			this.eventService = eventService;
		}
		
		/// <summary>
		/// Uses whatever eventService holds at call time, including a value replaced through
		/// setService.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(149)]
		protected internal override EInstitution buildEInstitution()
		{
			return buildEInstitution(eventService);
		}
	}
}
