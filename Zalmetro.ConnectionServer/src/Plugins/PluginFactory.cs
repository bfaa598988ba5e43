/*
 * Discovers IPlugin exports with MEF from assemblies in the working directory and drives them in
 * two passes. InitPlugins and ActivatePlugins each loop over every discovered plugin, and the
 * caller decides their order and timing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using SLog;

namespace Zalmetro.ConnectionServer.Plugins
{
    public class PluginFactory
    {
        /// <summary>
        /// Logger object
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger(null);

        #region Properties

        /// <summary>
        /// Lazy entries create each plugin on first Value access, which happens in whichever pass
        /// runs first.
        /// </summary>
        [ImportMany]
        public Lazy<IPlugin, IDictionary<string, object>>[] Plugins { get; set; }

        #endregion

        #region Constructor

        public PluginFactory()
        {
            var catalog = new AggregateCatalog();
            catalog.Catalogs.Add(new DirectoryCatalog("."));
            var container = new CompositionContainer(catalog);
            container.ComposeParts(this);
        }

        #endregion

        #region Methods
        
        public void InitPlugins()
        {
            foreach (var plugin in Plugins)
            {
                plugin.Value.Init();
            }
        }

        public void ActivatePlugins()
        {
            foreach (var plugin in Plugins)
            {
                // Reads the "Name" export metadata for logging before calling Activate.
                Log.Info("Plugin '{0}' was activated.", plugin.Metadata["Name"].ToString());
                plugin.Value.Activate();
            }
        }

        #endregion
    }
}
