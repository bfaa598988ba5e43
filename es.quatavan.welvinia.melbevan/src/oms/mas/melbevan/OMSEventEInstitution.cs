using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.onevents;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.services;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using MonitorManager = es.quatavan.welvinia.melbevan.ameli.onevents.MonitorManager;
namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan
{
    /// <summary>
    /// This class creates an event eInstitution. This event eInstitution needs
    /// an Event NormService, an Event StateService and an Ameli MAS Interface.
    /// The Event NormService is used to make the norm enforcement.
    /// The Event StateService is used to watch future violations of observer
    /// norms.
    /// The Ameli MAS Interface is used to call some ameli MAS functionalities.
    /// </summary>
    [SourceFile("OMSEventEInstitution.java")]
    public class OMSEventEInstitution : EventEInstitution
    {
        /// <summary>
        /// Returns the Ameli MAS Interface that uses.
        /// </summary>
        /// <returns>
        /// AmeliMasInterface<br>
        /// The AmeliMASInterface that uses to administer all ameli mas
        /// functionalities.
        /// </returns>
        public virtual AmeliMASInterface getAmeliMASInterface()
        {
            // Null when the instance was built without an interface; in that case startManagers
            // refuses to start and add skips the world profile setup.
            return ameliMASInterface;
        }

        /// <summary>
        /// Build a new OMSEventEInstitution.
        /// </summary>
        /// <param name="service">
        /// The service used to get and register new services
        /// </param>
        /// <param name="ameliMASInterface">
        /// The interface with the Ameli MAS.
        /// </param>
        [LineNumberTable(new byte[] { 47, 105, 135 })]
        public OMSEventEInstitution(EInstitutionEventService service, AmeliMASInterface
            ameliMASInterface) : base(service)
        {
            //
            // LOCALS
            //
            // this eInstitution
            // the service
            // the Ameli MAS Interface
            this.ameliMASInterface = ameliMASInterface;
        }

        /// <summary>
        /// Adds a new service. Services are added before starting an
        /// eInstitution.
        /// 
        /// If, when adding an OMSEventEInstitutionService, the AmeliMASInterface
        /// is not null, then it sets itself to use externally the norms of the OMS.
        /// </summary>
        /// <param name="service">
        /// The service that is added to this eInstitution.
        /// </param>
        /// <returns>
        /// True if the service is added or False otherwise.
        /// </returns>
        [LineNumberTable(new byte[] { 159, 103, 67, 141, 204, 208, 135, 140, 103, 167, 127,
            0, 140, 136, 141 })]
        public override bool add(EInstitutionService service)
        {
            //
            // LOCALS
            //
            // this eInstitution
            // the service
            // the result of the addition
            // the service converted
            // the profile that contains OMS world data
            // the OMS World Service
            // The OMS World Service offers the OMS World Profile
            object result = service;
            // A TimerService handed in by the caller is swapped for the one built by the Ameli MAS
            // interface, so timers count simulation steps instead of wall-clock time. If the
            // interface is null the given TimerService is kept.
            if (result is TimerService && this.ameliMASInterface != null)
            {
                result = ameliMASInterface.buildTimerService();
            }
            // Only OMS services get the world profile, and only when there is an interface to read
            // it from. Otherwise they are added without setup.
            if (result is OMSEInstitutionService && this.ameliMASInterface != null)
            {
                OMSEInstitutionService service2 = (OMSEInstitutionService)result;
                OMSWorldService omsws = this.ameliMASInterface.getOMSWorldService();
                OMSWorldServiceProfile profile = omsws.getWorldProfile();
                // Setup runs before base.add, so the service already holds the world data by the
                // time the base class may start it.
                service2.setUp(profile);
            }
            // The replacement timer is what gets registered, not the argument. A later remove of
            // the original TimerService will therefore not find it.
            bool added = base.add(((EInstitutionService)result));
            // Undo the earlier setUp so a rejected service does not keep a reference to the world
            // profile.
            if (!added && result is OMSEInstitutionService)
            {
                OMSEInstitutionService service3 = (OMSEInstitutionService)result;
                service3.setUp(null);
            }
            return added;
        }

        /// <summary>
        /// Starts the managers.
        /// </summary>
        /// <returns>
        /// True if the managers have started correctly or false otherwise
        /// </returns>
        [LineNumberTable(new byte[] { 66, 136, 194, 114, 113, 107 })]
        protected internal override bool startManagers()
        {
            // Without the MAS interface there is no world data or step-driven timers, so the
            // managers are not started at all.
            if (this.ameliMASInterface == null)
            {
                return false;
            }
            this.manager = new OMSEInstitutionManager(this.service, this);
            this.monitorManager = new MonitorManager(this.service);
            // The informer is started before the manager, so it is already running when the
            // manager begins.
            this.monitorManager.startInformer();
            return this.manager.start();
        }

        /// <summary>
        /// Removes a service.
        /// </summary>
        /// <param name="service">
        /// The service that is removed.
        /// </param>
        /// <returns>
        /// True if the service is removed or False otherwise.
        /// </returns>
        [LineNumberTable(new byte[] { 160, 85, 104, 139, 135, 140 })]
        public override bool remove(EInstitutionService service)
        {
            //
            // LOCALS
            //
            // this eInstitution
            // the service that is added
            // the result of removing the service
            // the service converted
            bool result = base.remove(service);
            // The profile is cleared only when the base removal reports false. A successfully
            // removed service keeps its world profile.
            if (!result && service is OMSEInstitutionService)
            {
                OMSEInstitutionService service2 = (OMSEInstitutionService)service;
                service2.setUp(null);
            }
            return result;
        }

        /// <summary>
        /// Reset the services
        /// </summary>
        [LineNumberTable(new byte[] { 160, 106, 141, 108, 134, 114, 141, 141, 237, 57, 230, 76, 143, 134 })]
        public override void reset()
        {
            //
            // LOCALS
            //
            // this eInstitution
            // size of the services list
            // iterator
            // the service
            // the service converted
            lock (this.services)
            {
                // Size is read once inside the lock. The lock on the services list keeps it from
                // changing during the walk, provided other writers lock the same object.
                int size = this.services.size();
                for (int i = 0; i < size; i++)
                {
                    EInstitutionService service = (EInstitutionService)((DefaultElement.ServicePair)this.services.get(i)).service;
                    if (service is OMSEInstitutionService)
                    {
                        OMSEInstitutionService service2 = (OMSEInstitutionService)service;
                        service2.setUp(null);
                    }
                }
            }
            // The world profiles are cleared first, and only then does the base class reset the
            // services.
            base.reset();
        }

        // the Ameli MAS Interface
        protected internal AmeliMASInterface ameliMASInterface;
    }
}
