// Stand-in for the OSGi framework names 002 calls (BundleContext, ServiceRegistration) and the host's part of them:
// LocalBundleContext, a bundle context of this process that keeps its registrations and finds them by class name and
// properties (a filter of "(key=value)" terms, all of which must match), as a framework's context does.
using G = System.Collections.Generic;

namespace org.osgi.framework
{
    public interface ServiceRegistration
    {
        void unregister();
    }

    public interface ServiceReference
    {
        object getProperty(string key);
    }

    public interface BundleContext
    {
        ServiceRegistration registerService(string clazz, object service, java.util.Dictionary properties);
        ServiceReference[] getServiceReferences(string clazz, string filter);
        object getService(ServiceReference reference);
    }

    public class LocalBundleContext : java.lang.Object, BundleContext
    {
        private sealed class Registration : java.lang.Object, ServiceRegistration, ServiceReference
        {
            internal LocalBundleContext context;
            internal string clazz;
            internal object service;
            internal java.util.Dictionary properties;
            public void unregister()
            {
                lock (context.registrations)
                    if (!context.registrations.Remove(this)) throw new java.lang.IllegalStateException("service already unregistered");
            }
            public object getProperty(string key) => properties == null ? null : properties.get(key);
        }

        private readonly G.List<Registration> registrations = new G.List<Registration>();

        public virtual ServiceRegistration registerService(string clazz, object service, java.util.Dictionary properties)
        {
            var registration = new Registration { context = this, clazz = clazz, service = service, properties = properties };
            lock (registrations) registrations.Add(registration);
            return registration;
        }

        // Null when nothing matches, as in OSGi.
        public virtual ServiceReference[] getServiceReferences(string clazz, string filter)
        {
            var terms = System.Text.RegularExpressions.Regex.Matches(filter ?? "", @"\(([^()=]+)=([^()]*)\)");
            var found = new G.List<ServiceReference>();
            lock (registrations)
                foreach (var r in registrations)
                {
                    bool match = clazz == null || clazz == r.clazz;
                    foreach (System.Text.RegularExpressions.Match t in terms)
                        match = match && t.Groups[2].Value == java.lang.String.valueOf(r.getProperty(t.Groups[1].Value.Trim()));
                    if (match) found.Add(r);
                }
            return found.Count == 0 ? null : found.ToArray();
        }

        public virtual object getService(ServiceReference reference)
        {
            lock (registrations) return reference is Registration r && registrations.Contains(r) ? r.service : null;
        }
    }
}
