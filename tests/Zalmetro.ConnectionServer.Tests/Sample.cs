using System;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;
using Zalmetro.ConnectionServer;
using Zalmetro.Ei;

// The connection server keeps its state in statics and listens on fixed ports: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zalmetro.ConnectionServer.Tests
{
    internal static class Sample
    {
        /// <summary>The sample institution shipped beside the console (Ei/UrukEi.xml).</summary>
        public static readonly string Path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ei", "UrukEi.xml");

        public static ElectronicInstitution Load()
        {
            return new ElectronicInstitution(Path);
        }

        /// <summary>The sample with one change made to its XML first.</summary>
        public static ElectronicInstitution Load(Action<XmlDocument> change)
        {
            var doc = new XmlDocument();
            doc.Load(Path);
            change(doc);
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "UrukChanged.xml");
            doc.Save(path);
            return new ElectronicInstitution(path);
        }

        /// <summary>An agent state of the given role at a node of the main structure.</summary>
        public static EiAgentState AgentAt(ElectronicInstitution ei, string role, string node)
        {
            var r = ei.Roles.Single(w => w.Name == role);
            var state = new EiAgentState(new ElectronicInstitutionState(ei)) { Role = r, CurrentRole = r, PsPosition = new ConversationAttribute(1, node, "scene", 1, ei.MainPs.Name) };
            foreach (var p in r.AllProperties)
                state.SetProperty(p.Name, p.Value.Clone());
            return state;
        }
    }
}
