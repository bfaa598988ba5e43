/*
 * Builds the platform, federation and institution objects on one shared PastryManager, and keeps
 * the P2P settings as a Properties object. buildPlatform always creates a new manager.
 * buildFederation and buildEInstitution reuse the existing manager if one exists and create one
 * otherwise. Setting a new configuration clears the manager, so the next build creates a fresh
 * one.
 */
using System;
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.configuration;

namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
	public class PastryConfigurator : Configurator
	{
		static PastryConfigurator()
		{
			// Each key is the class's fully qualified name plus a suffix, so the bind port key
			// ends in ".bindPort".
			PastryConfigurator.BOOT_ADDRESS = ClassLiteral<PastryConfigurator>.Value.getName() + ".bootAddress";
			PastryConfigurator.BIND_PORT = ClassLiteral<PastryConfigurator>.Value.getName() + ".bindPort";
			PastryConfigurator.RECEIVE_TIMEOUT = ClassLiteral<PastryConfigurator>.Value.getName() + ".receiveTimeout";
			PastryConfigurator.WAIT_FOR_ROOT = ClassLiteral<PastryConfigurator>.Value.getName() + ".maxWaitForRoot";
		}

		public virtual void setP2PConfiguration(Properties p2pConfiguration)
		{
			this.manager = null;
			this.p2pConfiguration = p2pConfiguration;
		}

		/// <summary>
		/// On any exception while loading, the configuration becomes null and false is returned.
		/// The path constructor ignores this result.
		/// </summary>
		public virtual bool setP2PConfiguration(string path)
		{
			this.manager = null;
			try
			{
				this.p2pConfiguration = new Properties();
				this.p2pConfiguration.load(new FileReader(path));
				return true;
			}
			catch (System.Exception)
			{
			}
			this.p2pConfiguration = null;
			return false;
		}

		protected internal virtual PastryManager buildPastryManager()
		{
			// As written this throws NoClassDefFoundError, and every builder that calls it
			// propagates that error.
			throw new NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.PastryManagerImpl");
		}

		public PastryConfigurator()
		{
			Properties p2pConfiguration = new Properties();
			this.setP2PConfiguration(p2pConfiguration);
		}

		public PastryConfigurator(Properties p2pConfiguration)
		{
			this.setP2PConfiguration(p2pConfiguration);
		}

		public PastryConfigurator(string path)
		{
			this.setP2PConfiguration(path);
		}

		public virtual Properties getP2PConfiguration()
		{
			return this.p2pConfiguration;
		}

		protected internal override Platform buildPlatform()
		{
			// Unlike the other two builders, this always replaces the manager.
			this.manager = this.buildPastryManager();
			return new PastryPlatform(this.manager);
		}

		protected internal override Federation buildFederation()
		{
			if (this.manager == null)
			{
				this.manager = this.buildPastryManager();
			}
			return new PastryFederation(this.manager);
		}

		protected internal override EInstitution buildEInstitution()
		{
			if (this.manager == null)
			{
				this.manager = this.buildPastryManager();
			}
			return new PastryEInstitution(this.manager);
		}

		public static string BOOT_ADDRESS
		{
			get;
			private set;
		}

		public static string BIND_PORT
		{
			get;
			private set;
		}

		public static string RECEIVE_TIMEOUT
		{
			get;
			private set;
		}

		public static string WAIT_FOR_ROOT
		{
			get;
			private set;
		}

		public const string IS_ROOT_SUFFIX = ".isRoot";

		public const string SCHEDULER_SUFFIX = ".scheduler";

		protected internal Properties p2pConfiguration;

		/// <summary>
		/// Shared by all objects built since the last setP2PConfiguration call.
		/// </summary>
		private PastryManager manager;
	}
}
