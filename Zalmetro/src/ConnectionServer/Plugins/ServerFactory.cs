/*
 * Discovers server type plug-ins through MEF: building a ServerFactory scans the assemblies in the
 * "." directory and fills Servers with their exports.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

using System.Collections.Generic;

namespace Zalmetro.ConnectionServer.Plugins {
	public class ServerFactory {

		/// <summary>
		/// Each entry builds its ServerTypeBase only when Value is first read, and the dictionary
		/// holds that export's metadata.
		/// </summary>
		[ImportMany]public Lazy<ServerTypeBase, IDictionary<string,object>>[] Servers {get;set;}

		public ServerFactory() {
			var catalog = new AggregateCatalog();
            catalog.Catalogs.Add(new DirectoryCatalog("."));
            var container = new CompositionContainer(catalog);
            // Fills the Servers import from every matching export in that folder.
            container.ComposeParts(this);
		}

	}

}
