/*
 * Loads agent plugins from the Extensions folder with MEF and creates agents by plugin name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.Plugins
{
    public class AgentFactory
    {
        public AgentFactory()
        {
            var catalog = new AggregateCatalog();

            catalog.Catalogs.Add(new DirectoryCatalog("./Extensions"));
            var container = new CompositionContainer(catalog);

            container.ComposeParts(this);

        }

        [ImportMany]
        private Lazy<ICustomAgent, IDictionary<string,object>>[] Agents { get; set; }

        public EiAgent GetAgentInstance(string agentTypeName)
        {
            foreach (Lazy<ICustomAgent, IDictionary<string, object>> agent in Agents)
            {
                // Uses the first export whose Name metadata exactly equals the requested type
                // name. The plugin is created on first Value access and then reused, and null
                // means no export matched.
                if ((String)agent.Metadata["Name"] == agentTypeName)
                    return agent.Value.GetInstance();
            }
            return null;
        }
    }
}
