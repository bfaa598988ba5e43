/*
 * Reads the sample institution XML and checks names, role parents, property values, scene and
 * transition order, protocol states and entry roles, including a file name resolved through
 * ActiveDirectory and a variant with an extra structure placed first. The last two tests build
 * type instances straight from XML fragments through EiTypeFactory and check that Clone copies
 * deeply and that GetXml writes the source fragment back unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;
using Zalmetro.Ei;
using Zalmetro.Ei.Types;

namespace Zalmetro.Ei.Tests
{
    public class InstitutionReaderTests
    {
        private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string Sample = Path.Combine(Dir, "Ei", "UrukEi.xml");

        [Fact]
        public void ReadsSampleInstitution()
        {
            var ei = new ElectronicInstitution(Sample);

            Assert.Equal("Uruk", ei.Name);
            Assert.Equal("UrukPS", ei.MainPs.Name);
            var fisherMan = ei.Roles.Single(w => w.Name == "FisherMan");
            Assert.Equal("Citizen", fisherMan.Parent.Name);
            // The value is a boxed long, so it is compared with 10L; a boxed int 10 would not be
            // equal to it.
            Assert.Equal(10L, fisherMan.AllProperties.Single(w => w.Name == "money").InstanceValue);
            Assert.Equal("hi", ei.OntologyFunctions.Single(w => w.Name == "hello").Arguments[0].InstanceValue);
            // Order matters here: both sequences must match element by element.
            Assert.Equal(new[] { "InitRoles", "root", "exit" }, ei.MainPs.Scenes.Select(w => w.Name));
            Assert.Equal(new[] { "goInitCitizen", "leave" }, ei.MainPs.Transitions.Select(w => w.Name));
            var protocol = ei.MainPs.GetScene("InitRoles").SceneProtocol;
            // START admits exactly one entering role, and it must equal FisherMan from the roles
            // list.
            Assert.Equal(fisherMan, protocol.GetState("START").EnterRoles.Single());
            Assert.Equal(new[] { "hello", "hello" }, protocol.Arcs.Select(w => w.Messages[0].FunctionName));
            Assert.Equal("FisherMan", fisherMan.EntryRole.Name);
        }

        [Fact]
        public void RelativePathIsReadFromEiFolderOfActiveDirectory()
        {
            // ActiveDirectory is static, so this setting stays in force for later tests; the bare
            // file name resolves to the Ei folder under it, as FullPath shows.
            ElectronicInstitution.ActiveDirectory = Dir;
            var ei = new ElectronicInstitution("UrukEi.xml");

            Assert.Equal(Sample, ei.FullPath);
            Assert.Equal("Uruk", ei.Name);
        }

        [Fact]
        public void EntryRoleIsTakenFromMainStructureNotFirstOne()
        {
            // Another structure before the main one, whose initial node lets nobody out (the reader
            // takes every structure's final node from the first structure, so it is named alike).
            var doc = new XmlDocument();
            doc.Load(Sample);
            var other = doc.CreateElement("PerformativeStructure");
            other.SetAttribute("id", "OtherPS");
            other.InnerXml = "<InitialNode id=\"start\"/><FinalNode id=\"exit\"/>";
            // Inserted before the first structure element, so OtherPS becomes structure 0 and the
            // main structure follows it.
            doc.DocumentElement.InsertBefore(other, doc.DocumentElement.SelectSingleNode("PerformativeStructure"));
            // FisherMan may not enter itself then: it enters as the ancestor named on the root's arc.
            var fisherMansWay = doc.SelectSingleNode("//ProtocolToTransitionArc[@id='p1']/AgentConjunction[AgentVariable/@roleref='FisherMan']");
            fisherMansWay.ParentNode.RemoveChild(fisherMansWay);
            var path = Path.Combine(Path.GetTempPath(), "UrukTwoPs.xml");
            doc.Save(path);

            var ei = new ElectronicInstitution(path);

            Assert.Equal("OtherPS", ei.PerformativeStructures[0].Name);
            // The entry role comes from the main structure, where FisherMan now enters as its
            // ancestor Citizen.
            Assert.Equal("Citizen", ei.Roles.Single(w => w.Name == "FisherMan").EntryRole.Name);
        }

        [Fact]
        public void ClonesAreDeepAndPropertyWithoutValueClonesToNull()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<FunctionInstance name=\"hello\"><ListInstance><Instance class=\"string\">\"hi\"</Instance>"
                + "<DataTypeInstance name=\"pos\"><DataTypeElementInstance key=\"x\"><Instance class=\"long\">1</Instance></DataTypeElementInstance></DataTypeInstance>"
                + "</ListInstance></FunctionInstance>");
            // The cast shows that a FunctionInstance element yields a FunctionInstance whose Value
            // is a list holding a string and a data type.
            var original = (FunctionInstance)EiTypeFactory.CreateType(doc.DocumentElement);

            // Both edits go to the clone only; the original still writing out the source XML below
            // shows that neither the list nor its items are shared.
            var clone = (FunctionInstance)original.Clone();
            ((DataTypeInstance)((ListInstance)clone.Value).List[1]).SetInstanceValue("x", "5");
            ((Instance)((ListInstance)clone.Value).List[0]).Value = "bye";

            var xml = new XmlDocument();
            original.GetXml(xml.AppendChild(xml.CreateElement("a")));
            // GetXml writes under the node it is given, so the original's XML is the inner XML of
            // the wrapper element a.
            Assert.Equal(doc.OuterXml, xml.DocumentElement.InnerXml);
            Assert.Equal("hello", clone.Name);
            Assert.Equal("5", ((DataTypeInstance)((ListInstance)clone.Value).List[1]).GetInstanceValue("x"));

            // A property with a null value clones without throwing and keeps the null.
            Assert.Null(new PropertyInstance("noDefault", null).Clone().Value);
        }

        [Fact]
        public void StringThatLooksLikeANumberStaysAStringThroughCloneAndXml()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Instance class=\"string\">\"007\"</Instance>");
            // Comparing with the source XML shows that the quotes and both leading zeros survive
            // reading, cloning and writing.
            var instance = (Instance)EiTypeFactory.CreateType(doc.DocumentElement);

            var xml = new XmlDocument();
            instance.Clone().GetXml(xml.AppendChild(xml.CreateElement("a")));
            Assert.Equal(doc.OuterXml, xml.DocumentElement.InnerXml);
        }
    }
}
