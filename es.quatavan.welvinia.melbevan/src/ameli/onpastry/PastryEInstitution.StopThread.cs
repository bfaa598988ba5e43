/*
 * Runs the institution's shutdown on a separate thread. It waits until the institution stops
 * running, stops its managers, and pauses up to five seconds. It then unregisters the P2P node
 * through the handler, logging a warning if that fails.
 */
using System;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.manager;
using es.quatavan.welvinia.melbevan.ameli.norms;
using es.quatavan.welvinia.melbevan.ameli.norms.time;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.infected;
using es.quatavan.welvinia.melbevan.common.model.std;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
	public partial class PastryEInstitution : EInstitution
	{
		internal sealed class StopThread : Thread
		{
			internal StopThread(PastryEInstitution institution)
			{
				this.institution = institution;
			}

			public override void run()
			{
				// Loops without sleeping until isRunning returns false.
				while (this.institution.isRunning())
				{
				}
				this.institution.stopManagers();
				// Waits on the empty string literal for up to 5000 ms. An interruption ends the
				// wait early and is ignored.
				lock ("")
				{
					try
					{
						java.lang.Object.instancehelper_wait("", 5000L);
					}
					catch (InterruptedException)
					{
					}
				}
				// Warns only when unregister returns false and the WARN level is enabled.
				if (!this.institution.handler.unregister() && this.institution.logger.isEnabledFor(Level.WARN))
				{
					this.institution.logger.warn("Can not unregister the P2P node.");
				}
			}

			internal PastryEInstitution institution;
		}
	}
}
