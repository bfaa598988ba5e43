/*
 * Registers a platform's profile with the OSGi framework, tagged only with the platform name; it
 * follows the same setUp, start and stop lifecycle as the federation and institution services.
 */
using System;
namespace es.quatavan.welvinia.melbevan.ameli
{
	public class OSGiPlatformService : java.lang.Object, PlatformService, Service
	{
		protected internal string platformName;
		protected internal org.osgi.framework.BundleContext context;
		protected internal es.quatavan.welvinia.melbevan.ameli.PlatformProfile profile;
		protected internal org.osgi.framework.ServiceRegistration registration;
		
		public virtual void  stop()
		{
			if (registration != null)
			{
				registration.unregister();
				registration = null;
			}
		}
		
		public virtual void  setUp(es.quatavan.welvinia.melbevan.ameli.PlatformProfile profile)
		{
			this.profile = profile;
		}
		
		public virtual void  reset()
		{
			stop();
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.ServiceProfile start()
		{
			// Whether or not a profile was set, start returns null; the registration handle is
			// kept only in the field, for stop to use.
			if (profile != null)
			{
				java.util.Hashtable properties = new java.util.Hashtable();
				properties.put("es.quatavan.welvinia.melbevan.ameli.platformName", platformName);
				registration = context.registerService(ikvm.runtime.Util.getClassFromTypeHandle(typeof(es.quatavan.welvinia.melbevan.ameli.PlatformProfile).TypeHandle).getName(), profile, properties);
			}
			return null;
		}
		
		/// <summary>
		/// Profile and registration start out null, so calling stop before start does nothing.
		/// </summary>
		public OSGiPlatformService(org.osgi.framework.BundleContext context, System.String platformName)
		{
			this.context = context;
			this.platformName = platformName;
			this.profile = null;
			this.registration = null;
		}
	}
}
