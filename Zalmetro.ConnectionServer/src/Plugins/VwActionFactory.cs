/*
 * Resolves movie script actions by name: the two built-in planning actions are checked first, then
 * MEF exports found in the current working directory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using SLog;
using Zalmetro.ConnectionServer.MovieScript;
using Zalmetro.ConnectionServer.MovieScript.ActionsVw;

namespace Zalmetro.ConnectionServer.Plugins
{
    public class VwActionFactory
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        // Imported Properties:
        [ImportMany]
        public Lazy<IMovieScriptActionVw, IDictionary<string, object>>[] Messages { get; set; }
        // Internal actions
        private PlanMoveToScene _moveToSceneMessage;
        private PlanSayMessage _sayMessage;

        public VwActionFactory()
        {

            var catalog = new AggregateCatalog();


            catalog.Catalogs.Add(new DirectoryCatalog("./"));
            var _container = new CompositionContainer(catalog);
            _container.ComposeParts(this);
            // These two are created once here and handed out on every matching call, so all
            // callers share them.
            _moveToSceneMessage = new PlanMoveToScene();
            _sayMessage = new PlanSayMessage();


        }
        public IMovieScriptActionVw GetMessage(String messageName)
        {
            // Built-in names are matched first with ordinal comparison, so an export named
            // PlanMoveToScene or PlanSayMessage is never returned. messageName must not be null.
            if (messageName.Equals("PlanMoveToScene"))
            {
                return _moveToSceneMessage;
            }
            else if (messageName.Equals("PlanSayMessage"))
            {
                return _sayMessage;
            }
            
            
            foreach (Lazy<IMovieScriptActionVw, IDictionary<String, object>> messageHandler in Messages)
            {
                // Otherwise the first export whose Name metadata matches is returned; null when
                // nothing matches.
                if ((String)messageHandler.Metadata["Name"] == messageName)
                    return messageHandler.Value;  
            }

            return null;
        }
    }
}
