/*
 * Turns a loaded platform configuration into live objects. build(PlatformProperties) makes the
 * platform through an overridable factory, then builds each service with build(ServiceProperties),
 * then each federation with build(FederationProperties), which repeats the pattern one level down
 * and builds its institutions with build(EInstitutionProperties). Each built service is routed to
 * the element's add overload by a chain of type tests. A service or child that can't be built or
 * added is logged and skipped, so the build carries on and returns the element with whatever it
 * could attach. Subclasses must supply buildEInstitution and may replace the other two factories.
 */
using System;
using org.apache.log4j;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.ameli.configuration
{
    /// <summary>
    /// Builds a platform from its properties: the platform, its federations and their
    /// institutions, each with the services named in the properties. A service is created by
    /// class name and, when Configurable, configured with its arguments; it is added to its
    /// element as a monitor when it is one, else as a service. Each institution's specification
    /// is loaded as its model. The layer decides which institution class is built.
    /// </summary>
    public abstract class Configurator : java.lang.Object
    {
        /// <summary>
        /// Warnings and errors go through this logger only when their level is enabled for it.
        /// </summary>
        protected internal Logger logger;

        protected internal Configurator()
        {
            // Uses the runtime class, so a subclass logs under its own class name.
            logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
        }

        /// <summary>
        /// Override to return a platform subclass; returning null makes build(PlatformProperties)
        /// return null.
        /// </summary>
        protected internal virtual Platform buildPlatform()
        {
            return (new Platform());
        }

        protected internal virtual Federation buildFederation()
        {
            return (new Federation());
        }

        /// <summary>
        /// The subclass picks the institution class; returning null makes
        /// build(EInstitutionProperties) return null, and the federation then skips that
        /// institution without a warning.
        /// </summary>
        protected internal abstract EInstitution buildEInstitution();

        public virtual Platform build(PlatformProperties properties)
        {
            // A null configuration gives a null platform, not an empty one.
            if (properties == null)
                return (null);

            Platform platform = buildPlatform();
            if (platform == null)
                return (null);

            platform.setName(properties.getName());
            ServiceProperties[] services = properties.getServices();
            for (int i = 0; i < services.Length; i++)
            {
                // May be null when the class name is missing or the service refuses its
                // configuration.
                object service = build(services[i]);
                bool added;
                // The tests run in order, so a service that is both a Monitor and a
                // PlatformService is added only as a monitor. A null service matches none of them
                // and counts as not added.
                if (service is Monitor)
                    added = platform.add((Monitor) service);
                else if (service is PlatformService)
                    added = platform.add((PlatformService) service);
                else if (service is Service)
                    added = platform.add((Service) service);
                else
                    added = false;
                // A refused service is only logged, and the loop moves on to the next one.
                if (!added && logger.isEnabledFor(Level.WARN))
                    logger.warn("The service '" + services[i] + "' can't be added to the platform '" + platform + "'.");
            }

            FederationProperties[] federations = properties.getFederations();
            for (int i = 0; i < federations.Length; i++)
            {
                // A null federation (its factory gave null) is skipped with no warning; only one
                // the platform refuses is logged.
                Federation federation = build(federations[i]);
                if (federation != null && !platform.add(federation) && logger.isEnabledFor(Level.WARN))
                    logger.warn("The federation '" + federation + "' can't be added to the platform '" + platform + "'.");
            }
            // Returned even when some services or federations were left out.
            return (platform);
        }

        public virtual Federation build(FederationProperties properties)
        {
            Federation federation = buildFederation();
            if (federation == null)
                return (null);

            federation.setName(properties.getName());
            ServiceProperties[] services = properties.getServices();
            for (int i = 0; i < services.Length; i++)
            {
                object service = build(services[i]);
                bool added;
                if (service is Monitor)
                    added = federation.add((Monitor) service);
                else if (service is FederationService)
                    added = federation.add((FederationService) service);
                else if (service is Service)
                    added = federation.add((Service) service);
                else
                    added = false;
                if (!added && logger.isEnabledFor(Level.WARN))
                    logger.warn("The service '" + services[i] + "' can't be added to the federation '" + federation + "'.");
            }

            // Institutions are built only after every service of the federation has been handled.
            EInstitutionProperties[] eInstitutions = properties.getEInstitutions();
            for (int i = 0; i < eInstitutions.Length; i++)
            {
                EInstitution eInstitution = build(eInstitutions[i]);
                if (eInstitution != null && !federation.add(eInstitution) && logger.isEnabledFor(Level.WARN))
                    logger.warn("The eInstitution '" + eInstitution + "' can't be added to the federation '" + federation + "'.");
            }
            return (federation);
        }

        public virtual EInstitution build(EInstitutionProperties properties)
        {
            EInstitution eInstitution = buildEInstitution();
            if (eInstitution == null)
                return (null);

            eInstitution.setName(properties.getName());
            java.io.File specification = properties.getSpecificationFile();
            // With no specification file, no load is tried and the model is null. A load can also
            // give null, and both cases are logged below.
            ElectronicInstitution model = (specification == null) ? null : new XMLEInstitutionFormatter().load(specification);
            if (model == null && logger.isEnabledFor(Level.ERROR))
                logger.error("Can't load the specification '" + properties.getSpecification() + "' of the eInstitution '"
                        + properties.getFullName() + "'.");
            // The model is set even when it is null, so the institution is still built and added
            // without one.
            eInstitution.setModel(model);

            ServiceProperties[] services = properties.getServices();
            for (int i = 0; i < services.Length; i++)
            {
                object service = build(services[i]);
                bool added;
                // EInstitutionMonitor is tested first, so such a service reaches that overload
                // even if it is also a Monitor.
                if (service is EInstitutionMonitor)
                    added = eInstitution.add((EInstitutionMonitor) service);
                else if (service is Monitor)
                    added = eInstitution.add((Monitor) service);
                else if (service is EInstitutionService)
                    added = eInstitution.add((EInstitutionService) service);
                else if (service is Service)
                    added = eInstitution.add((Service) service);
                else
                    added = false;
                if (!added && logger.isEnabledFor(Level.WARN))
                    logger.warn("The service '" + services[i] + "' can't be added to the eInstitution '" + eInstitution + "'.");
            }
            return (eInstitution);
        }

        /// <summary>
        /// Creates the service by its class name (a class that can't be found or instantiated
        /// throws) and configures it with its arguments. A service that refuses its
        /// configuration gives null.
        /// </summary>
        public virtual object build(ServiceProperties properties)
        {
            // A missing class name gives null, and the caller then logs the service as not added.
            if (properties == null || properties.getServiceClassName() == null)
                return (null);

            java.lang.Class serviceClass = java.lang.Class.forName(properties.getServiceClassName());
            // Uses the class's no-argument constructor.
            object service = serviceClass.newInstance();
            if (service is Configurable)
            {
                // Null arguments are passed as an empty array, so configure never receives null.
                string[] args = properties.getArgs();
                if (!((Configurable) service).configure(args == null ? new string[0] : args))
                {
                    if (logger.isEnabledFor(Level.ERROR))
                        logger.error("The service '" + properties + "' can't be configured.");
                    // The error is logged here, and the caller also warns that the service was not
                    // added.
                    return (null);
                }
            }
            return (service);
        }
    }
}
