/*
 * Launches agents named in the arguments or chosen in an optional window. configure parses the
 * arguments into a name-to-class table or creates the window, setUp supplies the institution
 * profile, and start then either starts the window or enters each configured agent. Calls are
 * expected in that order, because start does nothing without a profile. enterAgent builds each
 * agent by reflection and hands it to an AgentInitThread, returning any failure instead of
 * throwing it. stop closes the window; reset also forgets the profile and the agent table.
 */
#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.ameli.EInstitutionService", "es.quatavan.welvinia.melbevan.ameli.configuration.Configurable" })]
	public class DefaultEIAgentLauncher : global::System.Object, global::es.quatavan.welvinia.melbevan.ameli.EInstitutionService, global::es.quatavan.welvinia.melbevan.ameli.configuration.Configurable
	{
		// Created on first use by getCallerId and reused for every later reflective call.
		[global::System.Runtime.CompilerServices.SpecialName]
		private static global::ikvm.@internal.CallerID callerId;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 95, 109, 223, 6, 255, 52, 69, 232, 75, 184, 2, 97, 130 })]
		public virtual global::System.Exception enterAgent(string agentName, string agentClass)
		{
			if (this.logger.isDebugEnabled())
			{
				this.logger.debug(new global::java.lang.StringBuilder().append("Launching agent: ").append(agentName).toString());
			}
			// Every failure in this block comes back as the return value: an unknown class, a
			// missing constructor, a failed cast, a constructor that throws, or a null profile. A
			// null return means the agent was built and its init thread started.
			try
			{
				// Loads agentClass by name and looks up its constructor that takes a String and an
				// EInstitutionHelper. It calls that constructor with agentName and a helper
				// freshly built from the profile; the result must be an EIAgent or the cast
				// throws.
				global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.EIAgent eiAgent = (global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.EIAgent)global::java.lang.Class.forName(agentClass, getCallerId()).getDeclaredConstructor(new global::java.lang.Class[] { global::ikvm.@internal.ClassLiteral<global::System.String>.Value, global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.EInstitutionHelper>.Value }, getCallerId()).newInstance(new object[] { agentName, this.profile.buildHelper() }, getCallerId());
				// init runs on the new thread, so its failures are logged there and are not
				// returned here.
				global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.AgentInitThread agentThread = new global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.AgentInitThread(this, eiAgent);
				agentThread.start();
			}
			catch (global::System.Exception exception)
			{
				return exception;
			}
			return null;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 63, 136, 103, 113, 107, 103 })]
		public DefaultEIAgentLauncher()
		{
			this.profile = null;
			// The logger is keyed by the runtime class, so a subclass logs under its own name.
			this.logger = global::org.apache.log4j.Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
			this.agents = new global::java.util.Hashtable();
			this.gui = null;
		}

		// Set by setUp and cleared by reset. While it is null, start does nothing and enterAgent
		// fails.
		protected internal global::es.quatavan.welvinia.melbevan.ameli.EInstitutionProfile profile;

		protected internal global::org.apache.log4j.Logger logger;

		// Maps agent name to class name, both strings. A name repeated in the arguments overwrites
		// the earlier class.
		protected internal global::java.util.Hashtable agents;

		// Non-null only after a -gui argument. reset and stop close the window but keep the
		// reference.
		protected internal global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncherGUI gui;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 85, 99, 130, 106, 100, 109, 145, 108, 100, 114, 159, 6, 130, 110, 112, 239, 50, 233, 81 })]
		public virtual bool configure(string[] args)
		{
			// A null array fails. An empty array succeeds and leaves the table as it was.
			if (args == null)
			{
				return false;
			}
			for (int i = 0; i < args.Length; i++)
			{
				string arg = args[i];
				if (global::java.lang.String.instancehelper_equals("-gui", arg))
				{
					this.gui = new global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncherGUI(this);
					continue;
				}
				// Splits at the first equals sign: buyer = pkg.Buyer=X gives the name buyer and
				// the class pkg.Buyer=X after trimming.
				int equalsSign = global::java.lang.String.instancehelper_indexOf(arg, "=");
				if (equalsSign == -1)
				{
					if (this.logger.isEnabledFor(global::org.apache.log4j.Level.FATAL))
					{
						this.logger.fatal(new global::java.lang.StringBuilder().append("Bad argument: ").append(arg).toString());
					}
					// Returns at the first bad argument, but agents parsed before it stay in the
					// table.
					return false;
				}
				string agentName = global::java.lang.String.instancehelper_trim(global::java.lang.String.instancehelper_substring(arg, 0, equalsSign));
				string agentClass = global::java.lang.String.instancehelper_trim(global::java.lang.String.instancehelper_substring(arg, equalsSign + 1));
				this.agents.put(agentName, agentClass);
			}
			return true;
		}

		public virtual void setUp(global::es.quatavan.welvinia.melbevan.ameli.EInstitutionProfile profile)
		{
			this.profile = profile;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 125, 107, 118, 109, 144, 104, 144, 113, 107, 108, 114, 105, 99, 114, 191, 7, 197 })]
		public virtual global::es.quatavan.welvinia.melbevan.ameli.ServiceProfile start()
		{
			if (this.profile != null)
			{
				// Replaces the constructor's logger with one looked up by class name.
				this.logger = global::org.apache.log4j.Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this).getName());
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug("Launch the default EIAgent Launcher.");
				}
				// When a window exists, this method enters no agents itself and leaves that to the
				// window.
				if (this.gui != null)
				{
					this.gui.start();
				}
				else
				{
					// Hashtable key order is unspecified, so agents are entered in no guaranteed
					// order. A failed agent is logged and the loop goes on to the next one.
					global::java.util.Iterator iterator = this.agents.keySet().iterator();
					while (iterator.hasNext())
					{
						string agentName = (string)iterator.next();
						string agentClass = (string)this.agents.get(agentName);
						global::System.Exception ex = this.enterAgent(agentName, agentClass);
						if (ex != null && this.logger.isEnabledFor(global::org.apache.log4j.Level.FATAL))
						{
							this.logger.fatal(new global::java.lang.StringBuilder().append("Can't start the agent: ").append(agentName).toString(), ex);
						}
					}
				}
			}
			// Returns null in every case, with or without a profile.
			return null;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 127, 103, 107, 104, 139 })]
		public virtual void reset()
		{
			// After this, configure and setUp must run again before start launches anything.
			this.profile = null;
			this.agents.clear();
			if (this.gui != null)
			{
				this.gui.stop();
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 138, 115 })]
		public virtual void stop()
		{
			if (this.gui != null)
			{
				this.gui.stop();
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private static global::ikvm.@internal.CallerID getCallerId()
		{
			// The first call stores the instance; later calls return the same one.
			if (callerId == null)
			{
				callerId = new global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncher.LauncherCallerId();
			}
			return callerId;
		}

		// Empty subclass; its instance is what getCallerId hands to the reflective calls in
		// enterAgent.
		private sealed class LauncherCallerId : global::ikvm.@internal.CallerID
		{
			internal LauncherCallerId()
			{
			}
		}
	}
}
