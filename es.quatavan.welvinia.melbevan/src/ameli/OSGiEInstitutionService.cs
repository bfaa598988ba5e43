/*
 * Publishes an institution's profile in the OSGi service registry under the Java class name of the
 * profile type. It tags the profile with the platform, federation and institution names as
 * properties, so other bundles can select it by them. The constructor fixes the bundle context and
 * the names, setUp supplies the profile, start registers it, and stop or reset withdraws it.
 */
using System;
namespace es.quatavan.welvinia.melbevan.ameli
{
	public class OSGiEInstitutionService : java.lang.Object, EInstitutionService, Service
	{
		protected internal string eInstitutionName;
		protected internal string federationName;
		protected internal string platformName;
		protected internal org.osgi.framework.BundleContext context;
		protected internal es.quatavan.welvinia.melbevan.ameli.EInstitutionProfile profile;
		protected internal org.osgi.framework.ServiceRegistration registration;
		
		public virtual void  stop()
		{
			// The null check lets stop run before any start or more than once; clearing the field
			// marks the service as unregistered.
			if (registration != null)
			{
				registration.unregister();
				registration = null;
			}
		}
		
		public virtual void  setUp(es.quatavan.welvinia.melbevan.ameli.EInstitutionProfile profile)
		{
			this.profile = profile;
		}
		
		public virtual void  reset()
		{
			stop();
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.ServiceProfile start()
		{
			// If setUp was never called, nothing is registered and start still returns null.
			if (profile != null)
			{
				java.util.Hashtable properties = new java.util.Hashtable();
				// java.util.Hashtable rejects null values, so every name passed to the constructor
				// must be non-null for start to succeed.
				properties.put("es.quatavan.welvinia.melbevan.ameli.platformName", platformName);
				properties.put("es.quatavan.welvinia.melbevan.ameli.federationName", federationName);
				properties.put("es.quatavan.welvinia.melbevan.ameli.eInstitutionName", eInstitutionName);
				registration = context.registerService(ikvm.runtime.Util.getClassFromTypeHandle(typeof(es.quatavan.welvinia.melbevan.ameli.EInstitutionProfile).TypeHandle).getName(), profile, properties);
			}
			return null;
		}
		
		public OSGiEInstitutionService(org.osgi.framework.BundleContext context, System.String platformName, System.String federationName, System.String eInstitutionName)
		{
			this.context = context;
			this.platformName = platformName;
			this.federationName = federationName;
			this.eInstitutionName = eInstitutionName;
			this.profile = null;
			this.registration = null;
		}
	}
}
