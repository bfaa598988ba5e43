/*
 * Keeps two layers of configuration: a default properties file in a fixed directory and an
 * optional custom file, where custom values override defaults on lookup. setCustomConfigFile must
 * be called before init, because init reads the custom file only if a path is already set. init
 * reloads from disk and rethrows read errors to its caller. setProperty writes to the custom layer
 * when one is loaded, otherwise to the defaults, and then rewrites the files. Write errors are
 * only logged.
 */
using System.Linq;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.configurationmanager.impl
{
	using PeerManager = es.quatavan.welvinia.melbevan.ameli.onp2p.peer.PeerManager;
	using ConfigurationManager = es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.ConfigurationManager;
	using Module = es.quatavan.welvinia.melbevan.ameli.onp2p.peer.Module;
	using Logger = org.apache.log4j.Logger;
	public class ConfigurationManagerImpl : ConfigurationManager, Module
	{
		private const string defaultConfigDirectory = "/localhome/exampleuser/config";
		private const string defaultConfigFile = "eip2p.properties";
		/// <summary>
		/// Null until setCustomConfigFile is called; while null, init loads no custom layer.
		/// </summary>
		private string customConfigPath;
		private java.util.Properties properties;
		/// <summary>
		/// Stays null until init loads a custom file. Whether it is null decides where getProperty
		/// reads and setProperty writes.
		/// </summary>
		private java.util.Properties customProperties;
		private PeerManager peerManager;

		protected internal Logger logger;


		public ConfigurationManagerImpl()
		{
			this.properties = new java.util.Properties();
			this.customConfigPath = null;
			this.customProperties = null;
			this.logger = Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this).getName());
		}


		private void saveProperties()
		{


			// The custom file is written only when it was loaded and its path is known.
			if (customProperties != null && customConfigPath != null)
			{
				try
				{

					java.io.FileOutputStream @out = new java.io.FileOutputStream(customConfigPath);


					string fileHeader = "P2P EI Custom properties";

					customProperties.store(@out, fileHeader);

					@out.close();
				}
				catch (java.io.FileNotFoundException e)
				{
					logger.error("Could not write the configuration file: " + customConfigPath);
				}
				catch (java.io.IOException e)
				{
					logger.error("There was an error while saving custom properties to file: " + customConfigPath);
				}
			}

			// The default file is rewritten on every save, even when the change went only into the
			// custom layer.
			string filePath = defaultConfigDirectory + java.io.File.separator + defaultConfigFile;

			try
			{

				java.io.FileOutputStream @out = new java.io.FileOutputStream(filePath);


				string fileHeader = "P2P EI Properties";

				properties.store(@out, fileHeader);

				@out.close();
			}
			catch (java.io.FileNotFoundException e)
			{
				logger.error("Could not write the configuration file: " + filePath);
			}
			catch (java.io.IOException e)
			{
				logger.error("There was an error while saving properties to file: " + filePath);
			}


		}


		public virtual void setCustomConfigFile(string customConfigPath)
		{
			this.customConfigPath = customConfigPath;
		}


		public virtual void init()
		{

			string configFile = defaultConfigDirectory + java.io.File.separator + defaultConfigFile;

			// clear the properties
			// we need this in case this method is called again from the configuration page
			properties.clear();

			java.io.FileInputStream @in;
			try
			{
				@in = new java.io.FileInputStream(configFile);
				properties.load(@in);
				@in.close();
			}
			catch (java.io.IOException e)
			{
				logger.error("Could not read configuration file: " + configFile);
				// The failure propagates, so the custom file is not read when the default file
				// fails.
				throw e;
			}

			if (customConfigPath != null)
			{
				// A fresh object on each init means keys from an earlier custom load do not carry
				// over.
				customProperties = new java.util.Properties();

				try
				{
					@in = new java.io.FileInputStream(customConfigPath);

					customProperties.load(@in);
					@in.close();
				}
				catch (java.io.IOException e)
				{
					logger.error("Could not read configuration file: " + customConfigPath);
					throw e;
				}
			}

		}

		public virtual void setPeerManager(PeerManager peerManager)
		{
			this.peerManager = peerManager;
		}

		public virtual string getProperty(string key)
		{
			if (customProperties != null)
			{
				// Custom wins, with the default as fallback. A key only in the defaults returns
				// the default value; a key in neither returns null.
				return customProperties.getProperty(key, properties.getProperty(key));
			}
			return properties.getProperty(key);
		}

		public virtual void setProperty(string key, string value)
		{
			if (customProperties != null)
			{
				// While the custom layer is active, the default set stays unchanged and the new
				// value reaches only the custom file.
				customProperties.setProperty(key, value);
			}
			else
			{
				properties.setProperty(key, value);
			}

			// Each single setProperty call rewrites the files on disk.
			saveProperties();

		}

	}

}
