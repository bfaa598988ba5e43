/*
 * Finds agent-controller extensions with MEF; the EiAgentController constructor calls GetInstance
 * on each one for every new controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace Zalmetro.ConnectionServer
{
    public class EiAgentControllerExtensionManager
    {
        [ImportMany]
        public Lazy<IEiAgentControllerExtension, IDictionary<string, object>>[] Extensions { get; set; }

        public EiAgentControllerExtensionManager()
        {
            var catalog = new AggregateCatalog();
            // The "." path is the process working directory, not necessarily the executable
            // folder.
            catalog.Catalogs.Add(new DirectoryCatalog("."));
            var container = new CompositionContainer(catalog);
            container.ComposeParts(this);
        }
    }
}
