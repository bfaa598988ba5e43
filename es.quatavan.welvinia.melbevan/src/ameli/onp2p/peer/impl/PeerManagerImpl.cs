/*
 * Builds one configuration manager in the constructor and hands it out through
 * getConfigurationManager. init starts that manager and absorbs any exception, logging it at fatal
 * level when enabled and printing its stack trace.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.configurationmanager.impl;
using org.apache.log4j;
using ConfigurationManagerImpl = es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.configurationmanager.impl.ConfigurationManagerImpl;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer.impl
{
	
	/// <summary> Implementation of the PeerManager interface.
	/// 
	/// </summary>
	/// <seealso cref="PeerManager">
	/// </seealso>
	public class PeerManagerImpl : PeerManager
	{
		public virtual es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.ConfigurationManager getConfigurationManager()
		{
			return configurationManager;
		}
		protected internal Logger logger;
		
		protected internal es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.ConfigurationManager configurationManager;
		
		public PeerManagerImpl()
		{
			configurationManager = new ConfigurationManagerImpl();
            logger = Logger.getLogger(GetType().FullName);
		}
		
		public virtual void  init()
		{
			// Init modules.
			try
			{
				// Every exception is caught here, so init returns normally even when module
				// start-up fails, and callers cannot tell from this method that it failed.
				configurationManager.init();
			}
			catch (System.Exception e)
			{
				if (logger.isEnabledFor(Level.FATAL))
				{
					logger.fatal("There was a fatal error while initilising the peer modules.");
				}
				java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}
		
		/// <summary>
		/// Empty, so shutdown releases nothing and leaves the configuration manager as it is.
		/// </summary>
		public virtual void  shutdown()
		{
		}
	}
}
