/*
 * Round-trip tests for the Prometheus entity file. A project is either converted from the sample
 * institution in Uruk.xml or built by hand. It is saved through PrometheusFileChooser to a fresh
 * temporary file and then taken back from the same chooser. Describe and Names flatten a project
 * into one string, so a single equality check can compare the whole thing. Reloaded wraps the
 * save-and-reload step, while Added and Named create and find entities by name. Every test deletes
 * its temporary file in a finally block, so a failing assertion leaves no file behind.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.extras.pdt;
using jacob = au.edu.rmit.cs.prometheus.datamodel.jacob;

namespace Melbevan.Formatters.Tests
{
    public class PrometheusEntityFormatTests
    {
        /// <summary>
        /// Resolved against the test's base directory rather than the working directory, so the
        /// copied Data folder is found however the runner is started.
        /// </summary>
        private static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Uruk.xml");

        /// <summary>
        /// Joins "name|description" of each element with ";", and an empty list gives "". An entity
        /// without a description ends in a bare "|", which is why later asserts expect "fish|".
        /// Every element of the list must cast to jacob.Entity.
        /// </summary>
        private static string Names(aos.apib.BaseList list) =>
            string.Join(";", Enumerable.Range(0, list.size()).Select(i => (jacob.Entity)list.get(i)).Select(e => e.getName() + "|" + e.getDescription()));

        // Everything of a project the import reads: header, roles, messages, goals, data, and scenarios with their steps and roles.
        private static string Describe(object project)
        {
            // The parameter is object because toProject and the chooser hand projects back
            // untyped, and the cast needs a jacob.PrometheusProject.
            var model = ((jacob.PrometheusProject)project).getModelData();
            var data = model.getProjectData();
            // Each scenario becomes name|description[step|type(roles),...], so a change in step
            // order, step type or step roles changes the string.
            var scenarios = Enumerable.Range(0, model.getScenarios().size()).Select(i => (jacob.Scenario)model.getScenarios().get(i))
                .Select(s => s.getName() + "|" + s.getDescription() + "[" + string.Join(",", Enumerable.Range(0, s.getSteps().size())
                    .Select(j => (jacob.Step)s.getSteps().get(j)).Select(st => st.getName() + "|" + st.getType() + "(" + Names(st.getRoles()) + ")")) + "]");
            // One line per part, in a fixed order, so two projects match only if each part matches
            // in place. Agents, plans, capabilities, percepts and message pairs are not part of
            // this string; the later tests check those one by one.
            return string.Join("\n", data.getName(), data.getDescription(), data.getApplicationVersion(), Names(model.getRoles()), Names(model.getMessages()),
                Names(model.getGoals()), Names(model.getData()), Names(model.getDataConnections()), Names(model.getSteps()), string.Join(";", scenarios));
        }

        [Fact]
        public void ProjectExportedToAnEntityFileImportsBackEqual()
        {
            // The norm added below gives the converted project a goal whose text spans several
            // lines.
            ElectronicInstitution ei = new XMLEInstitutionFormatter().load(Sample);
            // A norm becomes a goal whose description holds line breaks (language and code).
            Norm norm = es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl.getMELBEVANModelFactories().getEIComponentFactory().buildNorm("payTax");
            norm.setLanguage("PROLOG");
            // A newline followed by two spaces of indentation, which the expected string below
            // requires to come back exactly.
            norm.setCode("pay(X) :-\n  citizen(X).");
            ei.getNorms().add(norm);
            // Conversion happens after the norm is added, so the norm is part of the project that
            // gets saved.
            object project = new ElectronicInstitutionToPrometheusProject().toProject(ei);
            // A GUID in "N" format (32 hex digits, no hyphens) makes the name unique per run, so
            // leftover or concurrent files never clash.
            string file = Path.Combine(Path.GetTempPath(), "melbevan-pdt-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // Select the file, save to it, then take the project back from the same chooser;
                // the asserts below treat getSelectedPrometheusProject as the project read from
                // the file.
                var chooser = new PrometheusFileChooser(java.util.Locale.getDefault());
                chooser.setSelectedFile(new java.io.File(file));
                Assert.True(chooser.saveToSelected(project));
                object again = chooser.getSelectedPrometheusProject();

                Assert.NotNull(again);
                Assert.Contains("FisherMan", Describe(again));
                // "payTax|" closes the name, and the description that follows starts with two line
                // breaks before Language and Code. The test fails if the file flattens or trims
                // those breaks.
                Assert.Contains("payTax|\n\nLanguage:PROLOG\n\nCode:pay(X) :-\n  citizen(X).", Describe(again));
                // The converted sample has to yield at least one scenario, so the scenario part of
                // Describe is really exercised.
                Assert.NotEmpty(Enumerable.Range(0, ((jacob.PrometheusProject)again).getModelData().getScenarios().size()));
                // The whole flattened project must match what was saved, not just the parts
                // checked above.
                Assert.Equal(Describe(project), Describe(again));
            }
            finally
            {
                // File.Delete does not throw when the file is missing, so cleanup works even if
                // saving never created it.
                File.Delete(file);
            }
        }

        [Fact]
        public void MessageDistributionPairKeepsItsTypeThroughAnEntityFile()
        {
            object project = new ElectronicInstitutionToPrometheusProject().toProject(new XMLEInstitutionFormatter().load(Sample));
            // The pair's type "send" and its message reference are both read back below.
            var pair = new jacob.MessageDistributionPair();
            pair.setName("askTax");
            pair.setType("send");
            var message = new jacob.Message();
            message.setName("tax");
            message.setGlobalIdentifier("m1");
            ((jacob.PrometheusProject)project).getModelData().getMessages().add(message);
            pair.setMessageType(message);
            ((jacob.PrometheusProject)project).getModelData().getMessageDistributionPairs().add(pair);
            string file = Path.Combine(Path.GetTempPath(), "melbevan-pdt-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                var chooser = new PrometheusFileChooser(java.util.Locale.getDefault());
                chooser.setSelectedFile(new java.io.File(file));
                Assert.True(chooser.saveToSelected(project));
                var pairs = ((jacob.PrometheusProject)chooser.getSelectedPrometheusProject()).getModelData().getMessageDistributionPairs();

                // Exactly one pair after reloading means the pair was neither lost nor written
                // twice.
                Assert.Equal(1, pairs.size());
                Assert.Equal("send", ((jacob.MessageDistributionPair)pairs.get(0)).getType());
                // The reloaded pair must point at a message named "tax", which shows the reference
                // was resolved by the import.
                Assert.Equal("tax", ((jacob.MessageDistributionPair)pairs.get(0)).getMessageType().getName());
            }
            finally
            {
                File.Delete(file);
            }
        }

        // Saves the project to an entity file and reads it back.
        private static jacob.PrometheusModelData Reloaded(object project)
        {
            // Same unique temporary file scheme as the tests above; it is deleted after the model
            // has been read.
            string file = Path.Combine(Path.GetTempPath(), "melbevan-pdt-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                var chooser = new PrometheusFileChooser(java.util.Locale.getDefault());
                chooser.setSelectedFile(new java.io.File(file));
                // Asserting here means a failed save stops the calling test before it looks for
                // entities.
                Assert.True(chooser.saveToSelected(project));
                return ((jacob.PrometheusProject)chooser.getSelectedPrometheusProject()).getModelData();
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Name and global identifier both get the same id, so an entity can be found by name after
        /// reloading. Returning the entity as T lets callers chain typed calls such as addGoal.
        /// </summary>
        private static T Added<T>(aos.apib.BaseList list, T entity, string id) where T : jacob.Entity
        {
            entity.setName(id);
            entity.setGlobalIdentifier(id);
            list.add(entity);
            return entity;
        }

        /// <summary>
        /// Single throws on zero matches and also on more than one, so a lookup fails if reloading
        /// dropped or duplicated the entity.
        /// </summary>
        private static jacob.Entity Named(aos.apib.BaseList list, string name) =>
            Enumerable.Range(0, list.size()).Select(i => (jacob.Entity)list.get(i)).Single(e => e.getName() == name);

        [Fact]
        public void AgentKeepsItsReferencesThroughAnEntityFile()
        {
            // A bare project holds only the entities added below, so nothing from the sample
            // affects the references under test.
            var project = new jacob.PrometheusProject();
            var model = project.getModelData();
            var agent = Added(model.getAgents(), new jacob.Agent(), "fisher");
            agent.addGoal(Added(model.getGoals(), new jacob.Goal(), "fish"));
            agent.addRole(Added(model.getRoles(), new jacob.Role(), "seller"));
            agent.addPlan(Added(model.getPlans(), new jacob.Plan(), "sail"));

            var again = (jacob.Agent)Named(Reloaded(project).getAgents(), "fisher");

            // Each reference list must come back holding just the one named entity, with an empty
            // description.
            Assert.Equal("fish|", Names(again.getGoals()));
            Assert.Equal("seller|", Names(again.getRoles()));
            Assert.Equal("sail|", Names(again.getPlans()));
        }

        [Fact]
        public void DataConnectionKeepsItsTypeAndLinksThroughAnEntityFile()
        {
            var project = new jacob.PrometheusProject();
            var model = project.getModelData();
            var parent = Added(model.getDataConnections(), new jacob.DataConnection(), "catches");
            var connection = Added(model.getDataConnections(), new jacob.DataConnection(), "prices");
            connection.setType("database");
            // The parent is another connection in the same list, so the import has to resolve a
            // link between entities of the same kind.
            connection.setParentConnection(parent);
            connection.addReadingGoal(Added(model.getGoals(), new jacob.Goal(), "sell"));
            connection.addWritingPercept(Added(model.getPercepts(), new jacob.Percept(), "bid"));

            var again = (jacob.DataConnection)Named(Reloaded(project).getDataConnections(), "prices");

            Assert.Equal("database", again.getType());
            // The ?. turns a missing parent into a null-versus-"catches" failure rather than a
            // NullReferenceException.
            Assert.Equal("catches", again.getParentConnection()?.getName());
            // A goal added as reading shows up among the reading entities, and a percept added as
            // writing among the writing entities.
            Assert.Equal("sell|", Names(again.getReadingEntities()));
            Assert.Equal("bid|", Names(again.getWritingEntities()));
        }

        [Fact]
        public void CapabilityKeepsItsReferencesThroughAnEntityFile()
        {
            var project = new jacob.PrometheusProject();
            var model = project.getModelData();
            var capability = Added(model.getCapabilities(), new jacob.Capability(), "trading");
            capability.addGoal(Added(model.getGoals(), new jacob.Goal(), "sell"));
            capability.addPlan(Added(model.getPlans(), new jacob.Plan(), "auction"));
            capability.addMessage(Added(model.getMessages(), new jacob.Message(), "bid"));

            var again = (jacob.Capability)Named(Reloaded(project).getCapabilities(), "trading");

            Assert.Equal("sell|", Names(again.getGoals()));
            Assert.Equal("auction|", Names(again.getPlans()));
            Assert.Equal("bid|", Names(again.getMessages()));
        }

        [Fact]
        public void PerceptRespondingAgentsAreWrittenToTheEntityFile()
        {
            var project = new jacob.PrometheusProject();
            var model = project.getModelData();
            // Added returns the Percept, so the responding agent is attached in the same
            // expression.
            Added(model.getPercepts(), new jacob.Percept(), "price").addAgentsResponding(Added(model.getAgents(), new jacob.Agent(), "buyer"));
            string file = Path.Combine(Path.GetTempPath(), "melbevan-pdt-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                var chooser = new PrometheusFileChooser(java.util.Locale.getDefault());
                chooser.setSelectedFile(new java.io.File(file));
                Assert.True(chooser.saveToSelected(project));
                // The raw XML is read here instead of importing it, so this test checks the
                // written form itself.
                var doc = new System.Xml.XmlDocument();
                doc.Load(file);
                // XPath: the agentsRespondingEntityReference child of the Percept element whose
                // name attribute is "price".
                var reference = doc.SelectSingleNode("//Percept[@name='price']/agentsRespondingEntityReference");

                // The reference carries the agent's global identifier in an attribute and the
                // entity kind "Agent" as its text. The ?. makes a missing node fail the comparison
                // instead of throwing.
                Assert.Equal("buyer", reference?.Attributes["globalIdentifier"]?.Value);
                Assert.Equal("Agent", reference?.InnerText);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
