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
        static ElectronicInstitution Load() =>
            new XMLEInstitutionFormatter(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories())
                .load(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "UrukLcc.xml"));

        // EO-J8: a scene's message arcs become LCC clauses, sender and receiver side.
        [Fact]
        public void SceneTranslatesToLcc()
        {
            var scene = (SceneType)Load().getSceneTypes().get(0);
            var translator = new SceneTypeToTransition();
            var writer = new java.io.StringWriter();
            translator.transitionToLcc(translator.toTransitions(scene), writer);
            var lcc = writer.toString();
            Assert.Contains("a( FisherMan(W0, []) , XFisherMan )", lcc);
            Assert.Contains("inform(hello([TEXT])) => a( FisherMan(W0, []) , YFisherMan)", lcc);
            Assert.Contains("inform(hello([TEXT])) <= a( FisherMan(W0, [TEXT]) , XFisherMan)", lcc);
        }

        // EO-J10: the institution's roles and performative structures become the project's roles, scenarios and steps.
        [Fact]
        public void InstitutionExportsToAPrometheusProject()
        {
            var project = (au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject)new ElectronicInstitutionToPrometheusProject().toProject(Load());
            var model = project.getModelData();
            Assert.Equal("[Citizen, FisherMan]", model.getRoles().toString());
            Assert.Equal("[UrukPS]", model.getScenarios().toString());
            var step = (au.edu.rmit.cs.prometheus.datamodel.jacob.Step)((au.edu.rmit.cs.prometheus.datamodel.jacob.Scenario)model.getScenarios().get(0)).getSteps().get(0);
            Assert.Equal("InitRoles", step.getName());
            Assert.Same(model.getRoles().get(0), step.getRoles().get(0));
        }
    }
}
