/*
 * Runs a RtAg agent that enters the eInstitution under the RtAg name with an RtAgPsAssistanceTask
 * and talks through an assistance protocol scene performance. setAssPerform must be called before
 * sayRequest or exitAssistance, since both use that performance. sayRequest sends a request and
 * polls every 100 ms until receivedResponseVal stores the reply's type and values and sets
 * receivedResponse. The agent leaves the assistance scene on a separate ExitAssistanceThread,
 * started at most once, which exits only while launchAgent is true. exitFederation serialises
 * exits on the class lock and reports whether the agent left.
 */
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.content;
using org.apache.log4j;

namespace es.quatavan.welvinia.avi.assistance.rtag
{
	/// <summary>
	/// Leaves the assistance scene away from the caller's thread. launchAgent is read when run
	/// executes, not when the thread is made, and any exception is logged at FATAL instead of
	/// ending the thread.
	/// </summary>
	internal sealed class ExitAssistanceThread : Thread
	{
		internal RtAgAgent agent;

		private RtAgAssistanceProtocolScenePerf performance;

		internal ExitAssistanceThread(RtAgAgent agent, RtAgAssistanceProtocolScenePerf performance)
		{
			this.agent = agent;
			this.performance = performance;
		}

		public override void run()
		{
			try
			{
				if (this.agent.launchAgent)
				{
					this.performance.exitScene();
				}
			}
			catch (global::System.Exception e)
			{
				if (this.agent.logger.isEnabledFor(Level.FATAL))
				{
					this.agent.logger.fatal("Can't exit an agents.", e);
				}
			}
		}
	}

	public class RtAgAgent : EIAgent
	{
		protected internal HashMap _parameters;

		protected internal Logger logger;

		private RtAgAssistanceProtocolScenePerf assPerform;

		/// <summary>
		/// Starts at 0 and is only read or written through getIdAssistance and setIdAssistance.
		/// </summary>
		private long idAssistance;

		/// <summary>
		/// Holds the result of exit() from exitFederation. Once it is true, later exitFederation
		/// calls return false without exiting again.
		/// </summary>
		protected internal bool exitedEI;

		/// <summary>
		/// Starts false. enterAssistance and ExitAssistanceThread do nothing until it is set true
		/// from outside the constructor.
		/// </summary>
		public bool launchAgent;

		/// <summary>
		/// Limits exitAssistance to starting a single exit thread.
		/// </summary>
		private bool exitedAssistance;

		/// <summary>
		/// Polled by sayRequest, reset there before each request and set by receivedResponseVal.
		/// </summary>
		public bool receivedResponse;

		public string typeResp;

		public List valuesResp;
				
		
		public RtAgAgent(string name, FederationHelper helper, HashMap parameters) : this(new AgentInstanceConfiguration(name), helper, parameters)
		{
		}
		
		
		/// <summary>
		/// The empty HashMap is replaced by the parameters argument, so _parameters ends up as the
		/// caller's map. The logger is named after the runtime class, so subclasses log under their
		/// own name.
		/// </summary>
		protected internal RtAgAgent(AgentInstanceConfiguration aic, FederationHelper helper, HashMap parameters) : base(aic, helper)
		{
			this._parameters = new HashMap();
			this.assPerform = null;
			this.idAssistance = 0L;
			this.exitedEI = false;
			this.launchAgent = false;
			this.exitedAssistance = false;
			this._parameters = parameters;
			this.logger = Logger.getLogger(Object.instancehelper_getClass(this).getName());
		}
		
		public virtual RtAgAssistanceProtocolScenePerf getAssPerform()
		{
			return this.assPerform;
		}
		
		public virtual void setAssPerform(RtAgAssistanceProtocolScenePerf assPerform)
		{
			this.assPerform = assPerform;
		}
		
		public virtual long getIdAssistance()
		{
			return this.idAssistance;
		}
		
		public virtual void setIdAssistance(long idAssistance)
		{
			this.idAssistance = idAssistance;
		}
		
		
		public override void init()
		{
			try
			{
				// Waits up to 100 ms before entering, holding this object's monitor as wait requires.
				lock (this)
				{
					Object.instancehelper_wait(this, 100L);
				}
			}
			catch (InterruptedException e)
			{
				e.printStackTrace();
			}
			// enter runs before the eInstitution entry. Entry failure is only logged at FATAL, and
			// init still returns normally.
			this.enter();
			RtAgPsAssistanceTask eInstitution = new RtAgPsAssistanceTask();
			if (!this.enterEInstitution("RtAg", eInstitution))
			{
				Logger logger = Logger.getLogger(Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(Level.FATAL))
				{
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.append("The RtAg with the name '").append(this.getName()).append("' could not enter in the eInstitution Assistance.");
					logger.fatal(stringBuilder.toString());
				}
			}
		}
		
		
		/// <summary>
		/// Repeats init's eInstitution entry with a new task, but without the wait or the enter
		/// call, and only while launchAgent is true.
		/// </summary>
		public virtual void enterAssistance()
		{
			if (this.launchAgent)
			{
				RtAgPsAssistanceTask eInstitution = new RtAgPsAssistanceTask();
				if (!this.enterEInstitution("RtAg", eInstitution))
				{
					Logger logger = Logger.getLogger(Object.instancehelper_getClass(this));
					if (logger.isEnabledFor(Level.FATAL))
					{
						StringBuilder stringBuilder = new StringBuilder();
						stringBuilder.append("The RtAg with the name '").append(this.getName()).append("' could not enter in the eInstitution Assistance.");
						logger.fatal(stringBuilder.toString());
					}
				}
			}
		}
		
		
		public virtual void exitAssistance()
		{
			if (!this.exitedAssistance)
			{
				// The performance is captured now, so a later setAssPerform does not change which
				// performance the thread exits.
				RtAgAssistanceProtocolScenePerf perfB = this.assPerform;
				new ExitAssistanceThread(this, perfB).start();
				// The flag is set regardless of the thread's outcome, so a failed exit is not
				// retried by a later call.
				this.exitedAssistance = true;
			}
		}
		
		
		protected internal virtual bool exitFederation(string eInstitution)
		{
			// Locks on the RtAgAgent class object, so exits of all RtAgAgent instances are
			// serialised, not only this one's.
			lock (ikvm.@internal.ClassLiteral<RtAgAgent>.Value)
			{
				if (this.exitedEI)
				{
					return false;
				}
				// The base class is notified before exit() is called; the exit() result becomes
				// the return value and is printed.
				base.exitedEInstitution(eInstitution);
				this.exitedEI = this.exit();
				global::java.lang.System.@out.println(new StringBuilder().append(this.getName()).append(" exited: ").append(this.exitedEI).toString());
				return this.exitedEI;
			}
		}
		
		
		/// <summary>
		/// Blocks the caller with no timeout. An InterruptedException is printed and polling
		/// continues.
		/// </summary>
		public virtual void sayRequest(string typeToSay, List parToSay)
		{
			// The response fields are reset before the request is sent, so a reply that comes at
			// once is kept.
			this.typeResp = "";
			this.valuesResp = null;
			this.receivedResponse = false;
			this.assPerform.sayRequest(typeToSay, parToSay);
			while (!this.receivedResponse)
			{
				try
				{
					Thread.sleep(100L);
				}
				catch (InterruptedException e)
				{
					e.printStackTrace();
				}
			}
			// Reads element 0 of the response values, so the reply list must hold at least one
			// string.
			global::java.lang.System.@out.println(new StringBuilder().append(this.getName()).append(" received response ").append(this.typeResp).append(": ").append((string)this.valuesResp.@get(0)).toString());
		}
		
		
		/// <summary>
		/// Stores type and values before setting receivedResponse, the flag that ends sayRequest's
		/// polling loop.
		/// </summary>
		public virtual void receivedResponseVal(AgentAttribute sender, string argument0, List argument1)
		{
			this.typeResp = argument0;
			this.valuesResp = argument1;
			this.receivedResponse = true;
		}
	}
}
