using System;


using es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events;

using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.norms;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance {
    /**
     * Controlador per als agents de la capa de performance a nivell d'institució.
     */
    public class EIAgentController : java.lang.Object {

        /**
         * Ayudante para la conexión de los agentes.
         */
        protected internal es.quatavan.welvinia.melbevan.ameli.EInstitutionHelper helper = null;

        /**
         * Agente al que controla.
         */
        protected internal EIAgent agent = null;

        /**
         * Controlador para la monitorización.
         */
        protected internal MonitorController monitorController = null;

        /**
         * Constructors tipus per a la inicialització.
         */
        protected internal EIAgentController () : base () {
            // A monitor controller is always created, so the monitoring methods never meet a null
            // monitorController.
            this.agent = null;
            this.helper = null;
            this.monitorController = new MonitorController ();
        }

        /**
         * Constructor on es proporciona l'agent que es volen associar aquest controlador.
         * @param agent L'agent que utilitzarà aquest controlador per a accedir a les seves operacions.
         */
        protected internal EIAgentController (EIAgent agent) : this () {
            this.agent = agent;
        }

        /**
         * Constructor amb ayudant d'institució.
         * @param agent Agent al que controla.
         * @param helper - Ayudante para el agente.
         */
        public EIAgentController (EIAgent agent, EInstitutionHelper helper) : this (agent) {
            this.helper = helper;
        }

        /**
         * Función para obtener los servicios de la institución a la que pertenece el agente dentro de 
         * cualquier federación.
         * @return Una lista con todos los servicios de la institución. 
         */
        public virtual ServiceProfile[] getAllServices () {
            // Assumes a helper; with a null helper these lookups throw.
            return helper.getEInstitutionServices ();
        }

        public virtual string getPlatformName () {
            return helper.getPlatform ();
        }

        public virtual bool enter () {
            // At institution level the agent cannot enter or leave a platform, so it always
            // reports false.
            return false;
        }

        public virtual bool exit () {
            return false;
        }

        public virtual string[] getFederationNames () {
            // An institution helper knows one federation, so the list holds at most that one name,
            // or is null when it is unset.
            string federation = helper.getFederation ();
            if (federation != null) {
                return new string[] { federation };
            }
            return null;
        }

        public virtual bool enter (string federationName) {
            return false;
        }

        public virtual bool exit (string federationName) {
            return false;
        }

        public virtual string[] getEInstitutionNames () {
            string eInstitution = helper.getEInstitution ();
            if (eInstitution != null) {
                return new string[] { eInstitution };
            }
            return null;
        }

        public virtual string[] getEInstitutionNames (string federationName) {
            string federation = helper.getFederation ();
            // Names are only given for the helper's own federation; any other name, or an unset
            // federation, gives null.
            if (federation != null && java.lang.String.instancehelper_equals (federation, federationName)) {
                return getEInstitutionNames ();
            }
            return null;
        }

        public virtual bool enterEInstitution (string role, Task main) {
            // The agent's name and the requested role make up the attribute it is admitted with.
            es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute attr = new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute (agent.getName (), role);
            EInstitutionController eIKernelController = new EInstitutionController (this);
            es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface eIKernel = helper.enterEInstitution (eIKernelController, attr);
            // A null interface means entry was refused, and false is returned without building the
            // session.
            if (eIKernel != null) {
                // The interface must be set on the kernel controller before enteredEInstitution
                // runs, since that call works through it.
                eIKernelController.setEInstitution (eIKernel);
                return eIKernelController.enteredEInstitution (helper.getPlatform (), helper.getFederation (),
                    helper.getEInstitution (), helper.getInitialScene (), role, main);
            }
            return false;
        }

        public virtual bool enterEInstitution (string eInstitution, string role, Task main) {
            // Entering an institution by name is not supported at this level and always gives
            // false.
            return false;
        }

        public virtual bool enterEInstitution (string federation, string eInstitution, string role, Task main) {
            return false;
        }

        /**
         * Función para establecer si se desea monitorizar o no.
         * @param active {@code true} si se desea monitorizar, {@code false} en caso contrario.
         */
        public virtual void setMonitoring (bool active) {
            // The first activation passes the agent to the monitor; later calls only show or hide
            // it, and false always hides it.
            if (active && !monitorController.isActive ()) {
                monitorController.active (agent);
            } else {
                monitorController.setVisible (active);
            }
        }

        /**
         * Función para consultar si se puede monitorizar.
         * @return {@code true} si se puede monitorizar, {@code false} en caso contrario.
         */
        public virtual bool isMonitoring () {
            // True only when the monitor is active and its monitoring flag is on.
            return monitorController.isActive () && monitorController.isMonitoring ? true : false;
        }

        /**
         * Función para informar a la ventana de monitorización de un nuevo valor no generado mecánicamente.
         * @param description Descripción del evento a trasladar.
         * @param value Valor a trasladar.
         * @return {@code true} si es notifica, {@code false} en caso contrario.
         */
        public virtual bool informToMonitor (string description, string value) {
            if (isMonitoring ()) {
                // Events carry the current time in milliseconds since the Unix epoch.
                monitorController.addEvent (new UserPropertyEvent (java.lang.System.currentTimeMillis (),
                    description, value));
                // Listeners are told of the change only after the event has been added, so they
                // see the new value.
                monitorController.informChanged ();
                return true;
            }
            return false;
        }

    }
}
