/*
 * Finds movie script actions through MEF. The constructor scans the assemblies in the current
 * directory and fills Events with every exported IMovieScriptActionAmeli. GetEvent then returns
 * the first export whose "Name" metadata equals the requested name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using SLog;

namespace Zalmetro.ConnectionServer.Plugins
{
    public class AmeliMovieScriptActionFactory
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        [System.ComponentModel.Composition.ImportMany]
        public Lazy<MovieScript.IMovieScriptActionAmeli, IDictionary<string, object>>[] Events { get; set; }

        public AmeliMovieScriptActionFactory()
        {
            var catalog = new AggregateCatalog();
            catalog.Catalogs.Add(new DirectoryCatalog("./"));

            //Create the CompositionContainer with the parts in the catalog
            var container = new CompositionContainer(catalog);

            // Fill the 'imports'
            container.ComposeParts(this);
        }

        public MovieScript.IMovieScriptActionAmeli GetEvent(string eventName)
        {
            foreach (var ev in Events)
            {
                if ((string)ev.Metadata["Name"] == eventName)
                {
                    // Value creates the action on first access and returns that same instance
                    // later; a name with no match returns null.
                    return ev.Value;
                }
            }
            return null;
        }
    }
}
