/*
 * Wraps one JADE agent container built from a JADE profile. The constructors fix the profile and
 * stamp it with a container name, startContainer creates the container through the JADE runtime,
 * accept places agents in it and starts them, and stopContainer kills it. The container field
 * doubles as the running flag, so isRunning, getAID and getURI only give answers once a start has
 * succeeded. Failures are logged through log4j and reported as false or null rather than thrown.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.extensions;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	public class JADEService : java.lang.Object
	{
		protected internal Logger logger;
		/// <summary>
		/// Held as object but always cast to jade.core.Profile, so setConfiguration with any other
		/// type throws InvalidCastException.
		/// </summary>
		protected internal object configuration;
		/// <summary>
		/// Null means no container is running.
		/// </summary>
		protected internal object container;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool stopContainer()
		{
			// Failures are logged, not thrown, and the container reference is cleared after a
			// successful kill.
			try {
				((jade.wrapper.AgentContainer)container).kill();
				container = null;
				return true;
			}
			catch (Exception ex) {
				if (this.logger.isEnabledFor(Level.ERROR))
				{
					this.logger.error("Can't kill the JADE container.", ex);
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JADEService()
			: this(new jade.core.ProfileImpl())
		{
		}

		public virtual bool isRunning()
		{
			return container != null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool startContainer()
		{
			// Refuses when a container already exists or no profile is set, so repeated calls
			// never create a second container.
			if (this.container != null || this.configuration == null)
			{
				return false;
			}
			try
			{
				this.container = jade.core.Runtime.instance().createAgentContainer((jade.core.Profile)this.configuration);
			}
			catch (Exception ex)
			{
				if (this.logger.isEnabledFor(Level.FATAL))
				{
					this.logger.fatal("Can't create the JADE container.", ex);
				}
				return false;
			}
			return true;
		}

		public virtual string getContainerName()
		{
			// The live container's name is preferred; if asking it throws, the profile's
			// "container-name" parameter is used, and with no profile the result is "".
			if (container != null) {
				try
				{
					return ((jade.wrapper.AgentContainer)container).getContainerName();
				}
				catch (Exception)
				{
				}
			}
			if (this.configuration != null)
			{
				return ((jade.core.Profile)this.configuration).getParameter("container-name", null);
			}
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object accept(object agent, string name)
		{
			// The cast runs before the null check, so a null agent reaches the check but a
			// non-Agent object throws.
			var jadeAgent = (jade.core.Agent)agent;
			if (jadeAgent == null || name == null || container == null)
			{
				return null;
			}
			// Spaces become underscores, e.g. "buyer one" is registered as "buyer_one", and the
			// agent is looked up again under that adjusted name.
			name = name.Replace(' ', '_');

			try
			{
				var agentContainer = (jade.wrapper.AgentContainer)container;
				// The agent is started right after the container accepts it, and the returned
				// value is the container's controller for that name, not the agent passed in.
				agentContainer.acceptNewAgent(name, jadeAgent).start();
				return agentContainer.getAgent(name);
			}
			catch (Exception ex)
			{
				if (logger.isEnabledFor(Level.ERROR))
				{
					logger.error("The container doesn't accept the '" + agent + "' with the name '" + name + "'.", ex);
				}
			}

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JADEService(object configuration)
		{
			var profile = (jade.core.Profile)configuration;
			this.configuration = profile;
			container = null;
			if (profile != null)
			{
				// The container name is the current time in milliseconds written as digits, so
				// services whose profiles are stamped in the same millisecond get the same name.
				profile.setParameter("container-name", new java.lang.StringBuilder().append("").append(java.lang.System.currentTimeMillis()).toString());
			}
			logger = Logger.getLogger(this.getClass());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JADEService(string path)
			: this(new jade.core.ProfileImpl(path))
		{
		}

		public virtual object getConfiguration()
		{
			return this.configuration;
		}

		public virtual void setConfiguration(object configuration)
		{
			this.configuration = (jade.core.Profile)configuration;
		}

		public virtual object getContainer()
		{
			return this.container;
		}

		/// <summary>
		/// The identifier the service goes by on the platform, named after its container; null
		/// while no container runs.
		/// </summary>
		public virtual object getAID()
		{
			return container == null ? null : new jade.core.AID(getContainerName(), jade.core.AID.ISLOCALNAME);
		}

		/// <summary>
		/// Where the service's container is reached ("jade://host:port/container", host and port
		/// from the profile, localhost:1099 by default); null while no container runs.
		/// </summary>
		public virtual string getURI()
		{
			if (container == null)
			{
				return null;
			}
			jade.core.Profile profile = (jade.core.Profile)this.configuration;
			return "jade://" + profile.getParameter("host", "localhost") + ":" + profile.getParameter("port", "1099") + "/" + getContainerName();
		}
	}
}
