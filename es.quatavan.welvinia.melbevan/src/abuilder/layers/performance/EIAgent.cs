using System;
using java.lang;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance {
    /// <summary>
    /// Base for agents; every operation goes through the controller, and with no controller each
    /// call returns false or null instead of throwing.
    /// </summary>
    public abstract class EIAgent : java.lang.Object {

        /**
         * Controlador encargado de gestionar el acceso a las operaciones de la institución.
         */
        private EIAgentController controller = null;

        /**
         * Configuración de opciones para la instancia del agente.
         */
        protected internal AgentInstanceConfiguration configuration;

        /**
         * Función determinada por el desarrollador para realizar una serie de acciones al comienzo 
         * de entrar en la plataforma.
         */
        public abstract void init ();

        /**
         * Establecer la opción de monitorización de de cada agente a nivel de institución. Sólo se 
         * habilita la monitorización si el controlador es válido.
         * @param active {@code true} para activar la monitorización, {@code false} en caso contrario.
         * @return Devuelve {@code true} si tiene un controlador válido para establecer la monitorización 
         * por institución, {@code false} en caso contrario.
         */
        public virtual bool setMonitoring (bool active) {
            // Without a controller there is nothing to switch, so the caller is told monitoring
            // could not be set.
            if (controller == null) {
                return false;
            }
            controller.setMonitoring (active);
            return true;
        }

        /**
         * Función para obtener los servicios de la institución a la que pertenece el agente dentro de 
         * cualquier federación.
         * @return Una lista con todos los servicios de la institución. 
         */
        protected internal es.quatavan.welvinia.melbevan.ameli.ServiceProfile[] getServices () {
            // Null here, not an empty array, means no controller; callers must tell the two apart.
            if (controller == null) {
                return null;
            }
            return controller.getAllServices ();
        }

        /**
         * Función para obtener un servicio de la institución a la que pertenece el agente
         * dentro de cualquier federación.
         * @param serviceName - Nombre del servicio que se quiere consultar.
         * @return El servicio cuyo nombre coincide con el proporcionado.
         */
        protected internal es.quatavan.welvinia.melbevan.ameli.ServiceProfile getService (string serviceName) {
            // Returns the first profile whose name matches, or null when there is no controller or
            // no match.
            es.quatavan.welvinia.melbevan.ameli.ServiceProfile result = null;
            bool found = false;
            int index = 0;
            if (controller != null) {

                // This call cannot return null for lack of a controller because of the check
                // above, but the controller's own result is not checked before reading Length.
                es.quatavan.welvinia.melbevan.ameli.ServiceProfile[] services = getServices ();
                int count = services.Length;
                // Stops at the first match, so with duplicate names the earlier profile wins.
                while (!found && index < count) {

                    es.quatavan.welvinia.melbevan.ameli.ServiceProfile serviceProfile = services[index];
                    index++;
                    // Compared with Java string equality, so a null serviceName matches only a
                    // profile whose name is also null.
                    if (java.lang.String.instancehelper_equals (serviceProfile.getName (), serviceName)) {
                        found = true;
                        result = serviceProfile;
                    }
                }
            }
            return result;
        }

        /**
         * Constructor by default.
         */
        protected internal EIAgent () : this (null) {
        }

        /**
         * Constructor by name.
         * @param name - Nombre del agente.
         */
        protected internal EIAgent (string name) : base () {
            // Name-only agents have no controller, so every controller-backed call on them yields
            // false or null.
            controller = null;
            configuration = new AgentInstanceConfiguration (name);
        }

        /**
         * Constructor with e-institution helper.
         * @param name - Nombre del agente.
         */
        public EIAgent (string name, es.quatavan.welvinia.melbevan.ameli.EInstitutionHelper helper) : this(name) {
            // The controller receives this agent before the derived constructor body has run.
            controller = new EIAgentController (this, helper);
        }

        /**
         * Constructor con fichero de configuración para al sistema de monitorización.
         * Se utilizan los datos para indentificar el agente dentro del sistema.
         * @param configuration El objeto para la configuración del agente dentro del sistema.
         * @param helper - Ayudante para el agente.
         */
        public EIAgent (AgentInstanceConfiguration configuration, es.quatavan.welvinia.melbevan.ameli.EInstitutionHelper helper) :
                base () {
            // Configuration may be null here; getName then returns null.
            this.configuration = configuration;
            // The controller must exist before monitoring is applied, otherwise setMonitoring
            // would return false and do nothing.
            controller = new EIAgentController (this, helper);
            if (this.configuration != null) {
                // Monitoring is applied only when a configuration is given; the name-based
                // constructors leave it off.
                setMonitoring (this.configuration.hasToMonitoring ());
            }
        }

        /**
         * Constructor with federation helper.
         * @param name - Nombre del agente.
         */
        public EIAgent (string name, es.quatavan.welvinia.melbevan.ameli.FederationHelper helper) : this(name) {
            // A FederationController is assigned to the EIAgentController field, so the federation
            // behaviour comes from that subtype.
            controller = new FederationController (this, helper);
        }

        /**
         * Constructor con fichero de configuración para al sistema de monitorización.
         * Se utilizan los datos para indentificar el agente dentro del sistema.
         * @param configuration El objeto para la configuración del agente dentro del sistema.
         * @param helper - Ayudante para el agente.
         */
        public EIAgent (AgentInstanceConfiguration configuration, es.quatavan.welvinia.melbevan.ameli.FederationHelper helper) :
                base () {
            // Same order as the institution variant: store configuration, build controller, then
            // apply monitoring.
            this.configuration = configuration;
            controller = new FederationController (this, helper);
            if (this.configuration != null) {
                setMonitoring (this.configuration.hasToMonitoring ());
            }
        }

        /**
         * Constructor with platform helper.
         * @param name - Nombre del agente.
         */
        public EIAgent (string name, es.quatavan.welvinia.melbevan.ameli.PlatformHelper helper) : this(name) {
            // A PlatformController is assigned to the EIAgentController field, so the platform
            // behaviour comes from that subtype.
            controller = new PlatformController (this, helper);
        }

        /**
         * Constructor con fichero de configuración para al sistema de monitorización.
         * Se utilizan los datos para indentificar el agente dentro del sistema.
         * @param configuration El objeto para la configuración del agente dentro del sistema.
         * @param helper - Ayudante para el agente.
         */
        public EIAgent (AgentInstanceConfiguration configuration, es.quatavan.welvinia.melbevan.ameli.PlatformHelper helper) :
                base () {
            // Same order as the other configuration constructors, so monitoring always sees a
            // controller.
            this.configuration = configuration;
            controller = new PlatformController (this, helper);
            if (this.configuration != null) {
                setMonitoring (this.configuration.hasToMonitoring ());
            }
        }

        /**
         * Función para obtener el nombre del agente.
         * @return El nombre del agente.
         */
        public string getName () {
            // The name comes from the configuration, not the controller, so it is available even
            // without a helper.
            if (configuration == null) {
                return null;
            }
            return configuration.getAgentName ();
        }

        /**
         * Función para obtener el nombre de la plataforma.
         * @return El nombre de la plataforma.
         */
        protected internal string getPlatformName () {
            if (controller == null) {
                return null;
            }
            return controller.getPlatformName ();
        }

        /**
         * Función per a entrar dins la plataforma. S'utilitza el nom de la plataforma proporcionat en el Helper.
         * @return Retorna {@code true} si s'ha pogut entrar a la plataforma. Per contra retorna
         * {@code false}.
         */
        protected internal bool enter () {
            if (controller == null) {
                return false;
            }
            return controller.enter ();
        }

        /**
         * Función per a sortir de la plataforma.
         * @return Retorna {@code true} si s'ha pogut sortir de la plataforma. Per contra retorna
         * {@code false}.
         */
        protected internal bool exit () {
            if (controller == null) {
                return false;
            }
            return controller.exit ();
        }

        /**
         * Función para obtener los nombres de todas las federaciones dentro de una plataforma.
         * @return Los nombres de todas las federaciones que hay en una plataforma.
         */
        protected internal string[] getFederationNames () {
            if (controller == null) {
                return null;
            }
            return controller.getFederationNames ();
        }

        /**
         * Función per a entrar dins una federació. S'utilitza el nom de la plataforma proporcionat en el Helper.
         * @param federationName - El nom de la federació a la que es vol entrar.
         * @return Retorna {@code true} si s'ha pogut entrar a la federació. Per contra retorna
         * {@code false}.
         */
        protected internal bool enter (string federationName) {
            // A null federation name is rejected here and the controller is never called.
            if (controller != null && federationName != null) {
                return controller.enter (federationName);
            }
            return false;
        }

        /**
         * Función per a sortir de la federació.
         * @param federationName - El nom de la federació de la que es vol abandonar.
         * @return Retorna {@code true} si s'ha pogut sortir de la plataforma. Per contra retorna {@code false}.
         */
        protected internal bool exit (string federationName) {
            if (controller != null && federationName != null) {
                return controller.exit (federationName);
            }
            return false;
        }

        /**
         * Función para obtener los nombres de todas las instituciones dentro de una plataforma.
         * @return Los nombres de todas las instituciones que hay en una plataforma.
         */
        protected internal string[] getEInstitutionNames () {
            if (controller == null) {
                return null;
            }
            return controller.getEInstitutionNames ();
        }

        /**
         * Función para obtener los nombres de todas las instituciones dentro de una federación.
         * @param federationName - El nombre de la federación a consultar.
         * @return Los nombres de todas las instituciones que hay en una federación.
         */
        protected internal string[] getEInstitutionNames (string federationName) {
            // Returns null both for a missing controller and for a null name.
            if (controller != null && federationName != null) {
                return controller.getEInstitutionNames (federationName);
            }
            return null;
        }

        /**
         * Función per a entrar dins una institució. S'utilitza el nom de la institució i de la plataforma proporcionats
         * en el Helper.
         * @param role - El rol que l'agent vol assumir en la institució.
         * @param main - Tasca principal que realitzarà l'agent quan entri en la institució.
         * @return Retorna {@code true} si s'ha pogut entrar a la institució. Per contra retorna {@code false}.
         */
        protected internal bool enterEInstitution (string role, Task main) {
            // All arguments must be non-null; any null gives false without reaching the
            // controller.
            if (controller != null && role != null && main != null) {
                return controller.enterEInstitution (role, main);
            }
            return false;
        }

        /**
         * Función per a entrar dins una institució.
         * @eInstitution - El nom de la institució dins la que es vol entrar.
         * @param role - El rol que l'agent vol assumir en la institució.
         * @param main - Tasca principal que realitzarà l'agent quan entri en la institució.
         * @return Retorna {@code true} si s'ha pogut entrar a la institució. Per contra retorna {@code false}.
         */
        protected internal bool enterEInstitution (string eInstitution, string role, Task main) {
            if (controller != null && eInstitution != null && role != null && main != null) {
                return controller.enterEInstitution (eInstitution, role, main);
            }
            return false;
        }

        /**
         * Función per a entrar dins una institució.
         * @param federation - El nom de la federació en la que està inclosa la institució dins la que es vol entrar.
         * @param eInstitution - El nom de la institució dins la que es vol entrar.
         * @param role - El rol que l'agent vol assumir en la institució.
         * @param main - Tasca principal que realitzarà l'agent quan entri en la institució.
         * @return Retorna {@code true} si s'ha pogut entrar a la institució. Per contra retorna {@code false}.
         */
        protected internal bool enterEInstitution (string federation, string eInstitution, string role, Task main) {
            if (controller != null && federation != null && eInstitution != null && role != null && main != null) {
                return controller.enterEInstitution (federation, eInstitution, role, main);
            }
            return false;
        }

        /**
         * Acció per defecte quan surt de la institució.
         */
        public virtual void exitedEInstitution () {

        }
        /// <summary>
        /// Empty hook meant for overriding; the overload taking an institution name presumably goes
        /// with the two-name entry.
        /// </summary>
        public virtual void exitedEInstitution (string eInstitution) {

        }
        /// <summary>
        /// Empty hook meant for overriding; this overload takes both the federation and the
        /// institution name.
        /// </summary>
        public virtual void exitedEInstitution (string federation, string eInstitution) {

        }

        /**
         * Función para consultar si se puede monitorizar.
         * @return {@code true} si se puede monitorizar, {@code false} en caso contrario.
         */
        protected internal bool isMonitoring () {
            if (controller == null) {
                return false;
            }
            return controller.isMonitoring ();
        }

        /**
         * Función para informar a la ventana de monitorización de un nuevo valor no generado mecánicamente.
         * @param description Descripción del evento a trasladar.
         * @param value Valor a trasladar.
         * @return {@code true} si es notifica, {@code false} en caso contrario.
         */
        public bool informToMonitor (string description, string value) {
            // Values go to the monitor only when the controller reports active and visible
            // monitoring; otherwise false.
            if (controller == null) {
                return false;
            }
            return controller.informToMonitor (description, value);
        }

        /// <summary>
        /// Empty hook that a subclass can override to react when a normative position is added.
        /// </summary>
        public virtual void normativePositionAdded (es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition position) {}

        public virtual void normativePositionRemoved (es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition position) {}

    }

}
