/*
 * Runs the lifecycle of a basin-authority agent. init pauses for a configured wait, calls enter,
 * joins the "BasinAuth" eInstitution with a BasinAuthAmWaterPSTask that handles its scene moves,
 * enters assistance and pauses again. When an eInstitution is left, the agent pauses briefly and
 * then exits the federation for that institution.
 */
using es.quatavan.welvinia.melbevan.abuilder;
using org.apache.log4j;
using es.quatavan.welvinia.avi.assistance.rtag;
using es.quatavan.welvinia.melbevan.ameli;
using java.lang;
using ikvm.extensions;
using java.util;


namespace es.quatavan.welvinia.avi.amwater.basinauth {
	public class BasinAuthAgent :  RtAgAgent {
        
		protected internal BasinAuthAgent(AgentInstanceConfiguration aic, FederationHelper helper, HashMap parameters) 
            : base(aic, helper, parameters){
		}

		public BasinAuthAgent(string name, FederationHelper helper, HashMap parameters) 
            : this(new AgentInstanceConfiguration(name), helper, parameters) {
		}

	public override void init() {
		es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_BA, es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);
		enter();
		es.quatavan.welvinia.avi.amwater.basinauth.BasinAuthAmWaterPSTask basinauthAmWaterPSTask = new es.quatavan.welvinia.avi.amwater.basinauth.BasinAuthAmWaterPSTask();
		// A failed entry is only logged at FATAL level. init still goes on to enterAssistance and
		// the final wait, so the caller gets no error.
		if (!enterEInstitution("BasinAuth", basinauthAmWaterPSTask)) {
			Logger logger = Logger.getLogger(this.getClass());
			if (logger.isEnabledFor(org.apache.log4j.Level.FATAL)) {
				logger.fatal(new StringBuilder().append("The BasinAuth with the name '").append(getName()).append("' could not enter in the eInstitution.").toString());
			}
		}
		enterAssistance();
		es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_BA, es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);
	}


	public override void exitedEInstitution(string eInstitution) {
		// Pauses before leaving the federation, using fixed arguments rather than the WaitVW
		// constants used in init.
		es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(2000L, 100L);
		exitFederation(eInstitution);
	}    
}
}
