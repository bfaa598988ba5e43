/*
 * Starts one runtime agent thread for every agent in a federation configuration file. When
 * assistance is on, RtAgAgent agents also get a personal-assistant thread. configure takes exactly
 * one file path and turns assistance on when that path contains "aLauncherAVIConfig". setUp stores
 * the profile, and both calls must come before start. start loads the agents through AgentLoader,
 * fills PAAgent's static trace folders if they are still empty, then calls launch for each agent.
 */
using IKVM.Runtime;
using java.lang;
using org.apache.log4j;
using java.io;
using java.util;
using es.quatavan.welvinia.avi.assistance.pa;
using es.quatavan.welvinia.avi.assistance.rtag;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.ameli;
using System.Runtime.CompilerServices;
namespace es.quatavan.welvinia.avi.assistance
{
	public class AgentLauncher : Object, FederationService, Service, es.quatavan.welvinia.melbevan.ameli.configuration.Configurable
	{
		private FederationProfile profile;
		private Logger logger;
		private AgentLoader agentLoader;
		private File institutionConfigFilePath;
		/// <summary>
		/// Set only by configure. It is read by launch and start, and later by each
		/// RuntimeAgentThread while it runs.
		/// </summary>
		private bool withAssistance;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void launch(es.quatavan.welvinia.melbevan.abuilder.layers.performance.EIAgent @agent)
		{
			// Every agent gets its own PAAgent, even when no assistant thread is started for it.
			// RuntimeAgentThread still reads the assistance id from it.
			PAAgent paAgent = new PAAgent("pA_" + @agent.getName(), this.profile.buildHelper(), new HashMap());
			if (withAssistance && @agent is RtAgAgent)
			{
				Thread launcherT = new PersonalAssistantThread(this, paAgent);
				launcherT.start();
				try
				{
					// Gives the assistant thread a 200 ms head start. An interrupt only prints the
					// trace, and launch goes on.
					Thread.sleep(200L);
				}
				catch (InterruptedException e)
				{
					e.printStackTrace();
				}
			}
			// Started for every agent, with or without an assistant.
			Thread launcherRtT = new RuntimeAgentThread(this, @agent, paAgent);
			launcherRtT.start();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AgentLauncher()
		{
			this.logger = Logger.getLogger(Object.instancehelper_getClass(this).getName());
			this.agentLoader = null;
			this.institutionConfigFilePath = null;
			this.withAssistance = false;
		}
		
		public virtual void reset()
		{
			this.profile = null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool configure(string[] args)
		{
			// Takes only the values 0 or 1, so exactly one argument passes. For example, zero or
			// two arguments log a fatal message and return false.
			int configured = 0;
			if (args.Length < 1)
			{
				if (this.logger.isEnabledFor(Level.FATAL))
					this.logger.fatal("The institution-configruation file needs to be specified");
			}else if (args.Length > 1)
			{
				if (this.logger.isEnabledFor(Level.FATAL))
					this.logger.fatal("Too many parameters.");
			}else
			{
				configured = 1;
				this.logger.info("PassLookup initialised");
				// For example, "conf/aLauncherAVIConfig.xml" turns assistance on, while any path
				// without that text turns it off.
				if (args[0].Contains("aLauncherAVIConfig"))
				{
					withAssistance = true;
					global::java.lang.System.@out.println("Assistance activated!");
				}else
				{
					withAssistance = false;
					global::java.lang.System.@out.println("Assistance NOT activated!");
				}
				// The file is not opened here. AgentLoader.getInstance reads it when start runs.
				this.institutionConfigFilePath = new File(args[0]);
			}
			return configured != 0;
		}
		
		public virtual void setUp(FederationProfile profile)
		{
			this.profile = profile;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ServiceProfile start()
		{
			try
			{
				// Needs institutionConfigFilePath and profile, which come from configure and
				// setUp.
				agentLoader = AgentLoader.getInstance(this.institutionConfigFilePath, this.profile);
				if(withAssistance && PAAgent.getTraceFolder() == "" && agentLoader.get_previousTracPath() != null) {
					PAAgent.setTraceFolder(agentLoader.get_previousTracPath());
					// the assistants predict prices from the previous traces
					PAAgent.createPredictorPrice();
				}
				// This is set whether or not assistance is on, but only while the current folder
				// is still empty and the file gives a path.
				if(PAAgent.getCurrentTraceFolder() == "" && agentLoader.get_currentTracPath() != null) {
					PAAgent.setCurrentTraceFolder(agentLoader.get_currentTracPath());
				}
				// The outer map goes from scene name to a map of agent name to wrapper. Iteration
				// order follows HashMap order, not file order.
				Iterator scenaIt = agentLoader.getFederation().values().iterator();
				while(scenaIt.hasNext()) {
					HashMap agentScenaHM = (HashMap)scenaIt.next();
					Iterator agentIt = agentScenaHM.values().iterator();
					while(agentIt.hasNext()) {
						AgentLoader.AgentWrapper agentWrap = (AgentLoader.AgentWrapper)agentIt.next();
						launch(agentWrap.getAgent());
					}
				}
			}catch(System.Exception ex) {
				// A mapped result of null is rethrown. Any other exception is printed and start
				// goes on to return null.
				Exception error = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (error == null) {
					throw;
				}
				error.printStackTrace();
			}
			// Returns null both on success and after a caught exception.
			return null;
		}
		
		public virtual void stop() {}

		/// <summary>
		/// Runs paAgent.init on its own thread. A failure is logged as fatal through the launcher's
		/// logger and does not reach launch.
		/// </summary>
		class PersonalAssistantThread :  Thread {
			private AgentLauncher launcher;
			private PAAgent paAgent;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal PersonalAssistantThread(AgentLauncher launcher, PAAgent paAgent)
			{
				this.launcher = launcher;
				this.paAgent = paAgent;
            }
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void run() {
				try {
					paAgent.init();
				}
				catch(System.Exception ex) {
					System.Exception error = ByteCodeHelper.MapException<System.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if(launcher.logger.isEnabledFor(Level.FATAL)) {
						launcher.logger.fatal("Can\'t start personal assistant agent.", error);
					}
				}
			}
		}
		
		class RuntimeAgentThread :  Thread {
			private AgentLauncher launcher;
			private EIAgent launcherAgent;
			private PAAgent paAgent;
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal RuntimeAgentThread(AgentLauncher launcher, EIAgent launcherAgent, PAAgent paAgent) {
				this.launcher = launcher;
				this.launcherAgent = launcherAgent;
				this.paAgent = paAgent;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void run() {
				try {
					// Waits 500 ms, and with assistance until the assistant started in launch has
					// created its Assistance scene (many agents at once take longer), before its id is read.
					Thread.sleep(500L);
					if (launcherAgent is RtAgAgent) {
						// Polls every 100 ms with no upper limit while the id is still 0. With
						// assistance off, the loop is skipped.
						while (launcher.withAssistance && paAgent.getIdAssistance() == 0L) {
							Thread.sleep(100L);
						}
						((RtAgAgent)launcherAgent).setIdAssistance(paAgent.getIdAssistance());
						((RtAgAgent)launcherAgent).launchAgent = launcher.withAssistance;
						global::java.lang.System.@out.println("Launched " + launcherAgent.getName() + " in Assistance scene " + paAgent.getIdAssistance());
					}
					// Called for every agent, after the wait and setup above for RtAgAgent agents.
					launcherAgent.init();
				}
				catch(System.Exception ex) {
					System.Exception error = ByteCodeHelper.MapException<System.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if(launcher.logger.isEnabledFor(Level.FATAL)) {
						launcher.logger.fatal("Can\'t start runtime agent.", error);
					}
				}
			}
		}
	}
}
