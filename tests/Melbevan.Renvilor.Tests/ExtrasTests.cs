/*
 * Covers three model conversions, each on a freshly loaded institution. A scene is turned into LCC
 * text, an institution is exported to a Prometheus project, and a hand-built project is imported
 * back as an institution. The assertions check exact text and names, so changes to spacing or
 * naming conventions in the translators break them.
 */
using System.IO;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.extras.lcc;
using es.quatavan.welvinia.melbevan.extras.pdt;
using Xunit;

namespace Melbevan.Renvilor.Tests
{
    public class ExtrasTests
    {
        /// <summary>
        /// The formatter gets the model factories explicitly. Each test calls Load again, so no
        /// test sees another's changes to the model.
        /// </summary>
        static ElectronicInstitution Load() =>
            new XMLEInstitutionFormatter(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories())
                .load(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "UrukLcc.xml"));

        // EO-J8: a scene's message arcs become LCC clauses, sender and receiver side.
        [Fact]
        public void SceneTranslatesToLcc()
        {
            // The first scene type of UrukLcc.xml is the one whose FisherMan role and hello
            // message appear in the expected clauses.
            var scene = (SceneType)Load().getSceneTypes().get(0);
            var translator = new SceneTypeToTransition();
            var writer = new java.io.StringWriter();
            // toTransitions builds the intermediate transitions and transitionToLcc writes them to
            // the Java writer, whose text is then searched.
            translator.transitionToLcc(translator.toTransitions(scene), writer);
            var lcc = writer.toString();
            // These are exact substrings, spaces included: "( FisherMan(W0, []) , XFisherMan )"
            // must match character for character.
            Assert.Contains("a( FisherMan(W0, []) , XFisherMan )", lcc);
            Assert.Contains("inform(hello([TEXT])) => a( FisherMan(W0, []) , YFisherMan)", lcc);
            // The receiver side names the message's TEXT variable in the role's argument list,
            // while the sender side above has an empty one.
            Assert.Contains("inform(hello([TEXT])) <= a( FisherMan(W0, [TEXT]) , XFisherMan)", lcc);
        }

        // EO-J10: the institution's roles and performative structures become the project's roles, scenarios and steps.
        [Fact]
        public void InstitutionExportsToAPrometheusProject()
        {
            var project = (au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject)new ElectronicInstitutionToPrometheusProject().toProject(Load());
            var model = project.getModelData();
            // The role names come out in the order the export adds them, read through the Java
            // list's toString.
            Assert.Equal("[Citizen, FisherMan]", model.getRoles().toString());
            Assert.Equal("[UrukPS]", model.getScenarios().toString());
            var step = (au.edu.rmit.cs.prometheus.datamodel.jacob.Step)((au.edu.rmit.cs.prometheus.datamodel.jacob.Scenario)model.getScenarios().get(0)).getSteps().get(0);
            Assert.Equal("InitRoles", step.getName());
            // Assert.Same checks that the step refers to the role object held in the model, not a
            // copy with the same name.
            Assert.Same(model.getRoles().get(0), step.getRoles().get(0));
        }

        // EO-J9: a Prometheus project becomes an institution: roles, particles, norms, data types, and a
        // performative structure per scenario whose scenes follow the steps and end in the final node.
        [Fact]
        public void PrometheusProjectImportsToAnInstitution()
        {
            var project = new au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject();
            var model = project.getModelData();
            // The space in this name turns into an underscore in the institution name below.
            model.getProjectData().setName("Water market");
            var buyer = new au.edu.rmit.cs.prometheus.datamodel.jacob.Role(); buyer.setName("buyer");
            var seller = new au.edu.rmit.cs.prometheus.datamodel.jacob.Role(); seller.setName("seller");
            model.getRoles().add(buyer); model.getRoles().add(seller);
            var goal = new au.edu.rmit.cs.prometheus.datamodel.jacob.Goal(); goal.setName("sell water"); model.getGoals().add(goal);
            var data = new au.edu.rmit.cs.prometheus.datamodel.jacob.Data(); data.setName("water right"); model.getData().add(data);
            var message = new au.edu.rmit.cs.prometheus.datamodel.jacob.Message(); message.setName("bid"); model.getMessages().add(message);
            var scenario = new au.edu.rmit.cs.prometheus.datamodel.jacob.Scenario(); scenario.setName("auction");
            var register = new au.edu.rmit.cs.prometheus.datamodel.jacob.Step(); register.setName("register"); register.addRole(buyer); register.addRole(seller);
            var bidding = new au.edu.rmit.cs.prometheus.datamodel.jacob.Step(); bidding.setName("bidding"); bidding.addRole(buyer);
            scenario.addStep(register); scenario.addStep(bidding);
            model.getScenarios().add(scenario);

            var ei = new PrometheusProjectToElectronicInstitution().toEInstitution(project);

            // Spaces in project names become underscores: "Water market" becomes "Water_market",
            // "sell water" becomes the norm "sell_water" and "water right" becomes the type
            // "water_right".
            Assert.Equal("Water_market", ei.getName());
            var df = (DialogicalFramework)ei.getDialogicalFrameworks().get(0);
            Assert.Equal("[buyer, seller]", df.getRoles().ToString());
            Assert.Equal("[bid]", df.getParticles().ToString());
            Assert.NotNull(ei.getNorm("sell_water"));
            Assert.NotNull(((Ontology)ei.getOntologies().get(0)).getTypeByName("water_right"));
            var ps = (PerformativeStructure)ei.getPerformativeStructures().get(0);
            Assert.Same(ps, ei.getMainPerformativeStructure());
            // The list is built by index because getArcs returns a Java list. The assertion checks
            // the arcs' order as well as their names.
            var arcs = new System.Collections.Generic.List<string>();
            for (int i = 0; i < ps.getArcs().size(); i++) arcs.Add(((PerformativeStructureArc)ps.getArcs().get(i)).getName());
            // Register has a second way out, via transition4 straight to Final, while bidding
            // reaches Final only through transition3.
            Assert.Equal(new[] { "Initial-transition", "transition-register", "register-transition2", "transition2-bidding",
                "bidding-transition3", "transition3-Final", "register-transition4", "transition4-Final" }, arcs);
        }
    }
}
