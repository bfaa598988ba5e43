/*
 * Resolves movie-script actions by name. The constructor uses MEF to compose every
 * IMovieScriptActionVw export found in assemblies of the "./" directory into Messages. It also
 * creates one shared instance each of PlanMoveToScene and PlanSayMessage. GetMessage returns those
 * built-ins for their exact names, and otherwise the first import whose Name metadata matches, or
 * null.
 */
using SLog;
using System;
using System.Collections.Generic;
using Zalmetro.ConnectionServer.MovieScript;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using Zalmetro.ConnectionServer.Plugins;
using Zalmetro.ConnectionServer.MovieScript.ActionsVw;

namespace Zalmetro.ConnectionServer.Plugins
{
	public class VwMovieScriptActionFactory
	{
		private PlanMoveToScene _moveToSceneMessage;
		private PlanSayMessage _sayMessage;

		[ImportMany]
		public Lazy<IMovieScriptActionVw, IDictionary<string, object>>[] Messages { get; set; }


		public VwMovieScriptActionFactory ()
		{
			var catalog = new AggregateCatalog();
			catalog.Catalogs.Add(new DirectoryCatalog("./"));
			var container = new CompositionContainer(catalog);
			container.ComposeParts(this);

			_moveToSceneMessage = new PlanMoveToScene();
			_sayMessage = new PlanSayMessage();
		}

		public IMovieScriptActionVw GetMessage (string messageName)
		{
			// A null messageName throws here, before any lookup.
			if (messageName.Equals ("PlanMoveToScene"))
				return _moveToSceneMessage;
			else if (messageName.Equals ("PlanSayMessage"))
				return _sayMessage;
			else
			{
				foreach (var messageHandler in Messages)
				{
					// Every export needs Name metadata, because the indexer is read without a
					// check. Value creates the export on its first access and reuses it
					// afterwards.
					if (((string)messageHandler.Metadata["Name"]) == messageName)
						return messageHandler.Value;
				}
				return null;
			}
		}

		private static readonly Logger Log = LogManager.GetCurrentClassLogger();
	}
}
