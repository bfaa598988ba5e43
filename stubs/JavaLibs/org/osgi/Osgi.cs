// Stand-in for the OSGi framework names 002 calls (BundleContext, ServiceRegistration): plain interfaces for a host that 002 does not start.
namespace org.osgi.framework
{
    public interface ServiceRegistration
    {
        void unregister();
    }

    public interface BundleContext
    {
        ServiceRegistration registerService(string clazz, object service, java.util.Dictionary properties);
    }
}
