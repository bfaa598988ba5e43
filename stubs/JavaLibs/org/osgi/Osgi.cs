// Stand-in for the OSGi framework names 002 calls (BundleContext, ServiceRegistration, ServiceFactory): plain interfaces for a host that 002 does not start.
namespace org.osgi.framework
{
    public interface ServiceRegistration
    {
        void unregister();
    }

    public interface ServiceFactory
    {
    }

    public interface BundleContext
    {
        ServiceRegistration registerService(string clazz, object service, java.util.Dictionary properties);
        ServiceRegistration registerService(string[] clazzes, object service, java.util.Dictionary properties);
    }
}
