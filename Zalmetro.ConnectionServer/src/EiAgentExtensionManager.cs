/*
 * Collects IEiAgentExtension exports with MEF from assemblies in the working directory, filling
 * Extensions during construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace Zalmetro.ConnectionServer
{
    public class EiAgentExtensionManager
    {
        /// <summary>
        /// Each Lazy entry builds its extension only when Value is first read.
        /// </summary>
        [ImportMany]
        public Lazy<IEiAgentExtension, IDictionary<string, object>>[] Extensions { get; set; }

        public EiAgentExtensionManager()
        {
            var catalog = new AggregateCatalog();
            catalog.Catalogs.Add(new DirectoryCatalog("."));
            var container = new CompositionContainer(catalog);
            container.ComposeParts(this);
        }
    }
}
