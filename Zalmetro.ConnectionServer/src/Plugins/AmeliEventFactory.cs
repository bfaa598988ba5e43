/*
 * Collects movie script Ameli actions exported by assemblies in the current working directory
 * through MEF and returns them by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using SLog;
using Zalmetro.ConnectionServer.MovieScript;

namespace Zalmetro.ConnectionServer.Plugins
{
    public class AmeliEventFactory
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        [ImportMany] public Lazy<IMovieScriptActionAmeli, IDictionary<string, object>>[] Events { get; set; }

        public AmeliEventFactory()
        {
            var catalog = new AggregateCatalog();


            catalog.Catalogs.Add(new DirectoryCatalog("./"));
            var _container = new CompositionContainer(catalog);
            _container.ComposeParts(this);
        }

        public IMovieScriptActionAmeli GetEvent(String eventName)
        {
            foreach (Lazy<IMovieScriptActionAmeli, IDictionary<String, object>> eventHandler in Events)
            {
                // The first export whose Name metadata matches wins. Lazy.Value builds it once, so
                // every call for that name returns the same shared instance; null means none
                // matched.
                if ((String) eventHandler.Metadata["Name"] == eventName)
                    return eventHandler.Value;
            }
            return null;
        }
    }
}
