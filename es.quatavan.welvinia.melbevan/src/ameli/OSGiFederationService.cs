/*
 * Publishes a federation's profile as an OSGi service registered under the Java class name of the
 * profile type. The platform and federation names go in as properties that other bundles can
 * filter on. setUp must come before start, or start registers nothing; stop and reset both
 * unregister the service.
 */
using System;
namespace es.quatavan.welvinia.melbevan.ameli
{
	public class OSGiFederationService : java.lang.Object, FederationService, Service
	{
		protected internal string federationName;
		protected internal string platformName;
		protected internal org.osgi.framework.BundleContext context;
		protected internal es.quatavan.welvinia.melbevan.ameli.FederationProfile profile;
		protected internal org.osgi.framework.ServiceRegistration registration;
		
		public virtual void  stop()
		{
			// The null check lets stop be called before start, or repeatedly, without touching the
			// registry again.
			if (registration != null)
			{
				registration.unregister();
				registration = null;
			}
		}
		
		public virtual void  setUp(es.quatavan.welvinia.melbevan.ameli.FederationProfile profile)
		{
			this.profile = profile;
		}
		
		public virtual void  reset()
		{
			stop();
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.ServiceProfile start()
		{
			if (profile != null)
			{
				java.util.Hashtable properties = new java.util.Hashtable();
				properties.put("es.quatavan.welvinia.melbevan.ameli.platformName", platformName);
				properties.put("es.quatavan.welvinia.melbevan.ameli.federationName", federationName);
				// The Java class name of the FederationProfile type, obtained through IKVM, is the
				// name consumers look the service up by.
				registration = context.registerService(ikvm.runtime.Util.getClassFromTypeHandle(typeof(es.quatavan.welvinia.melbevan.ameli.FederationProfile).TypeHandle).getName(), profile, properties);
			}
			return null;
		}
		
		public OSGiFederationService(org.osgi.framework.BundleContext context, System.String platformName, System.String federationName)
		{
			this.context = context;
			this.platformName = platformName;
			this.federationName = federationName;
			this.profile = null;
			this.registration = null;
		}
	}
}
