/*
 * Exercises the XML specification formatter and the tools around it. The shipped sample is loaded,
 * saved and loaded again, and a second, independent reader must agree with the saved file. A
 * specification in the older element layout must load into the current model with its references
 * resolved. The verifier must accept the sample and report specific faults once a scene is broken.
 * The converter's failure cases are checked last. Every test that writes a file uses a fresh temp
 * path and deletes it in a finally block, so a failed assertion leaves nothing behind.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.verification;

namespace Melbevan.Formatters.Tests
{
    public class SpecificationTests
    {
        /// <summary>
        /// The base directory of the app domain is used instead of the current directory, so the
        /// Data folder is found next to the test binaries wherever the runner starts.
        /// </summary>
        private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string Sample = Path.Combine(Dir, "Data", "Uruk.xml");

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each call yields a distinct file
        /// name and repeated runs do not overwrite each other.
        /// </summary>
        private static string TempFile() => Path.Combine(Path.GetTempPath(), "melbevan-" + Guid.NewGuid().ToString("N") + ".xml");

        [Fact]
        public void SpecificationLoadsSavesAndLoadsAgainEqualAndTheInstitutionReaderReadsIt()
        {
            var formatter = new XMLEInstitutionFormatter();
            ElectronicInstitution ei = formatter.load(Sample);
            Assert.NotNull(ei);
            string saved = TempFile();
            try
            {
                // A failed write is caught here by the boolean result, not later as a confusing
                // load failure.
                Assert.True(formatter.save(saved, ei));
                ElectronicInstitution again = formatter.load(saved);
                Assert.NotNull(again);
                // The two models are compared through the formatter's text form rather than by
                // object equality, so anything the save dropped or changed shows up as a text
                // difference.
                Assert.Equal(formatter.toString(ei), formatter.toString(again));
                // These casts throw if saving turns the bound sender or the variable content into
                // a different pattern kind, so they check the kinds as well as the names.
                IllocutionScheme scheme = again.getIllocutionScheme("informScheme");
                Assert.Equal("x", ((BoundPattern) scheme.getSender().getAgentName()).getVariableName());
                Assert.Equal("String", ((VariablePattern) scheme.getContent()).getTypeName());
                Assert.Equal("t", scheme.getTimeVariable().getVariableName());

                // 007's reader sees the same roles, scenes and arcs in the saved file.
                var read = new Zalmetro.Ei.ElectronicInstitution(saved);
                Assert.Equal("Uruk", read.Name);
                Assert.Equal("Citizen", read.Roles.Single(r => r.Name == "FisherMan").Parent.Name);
                // Both names are lower case, so the default sort gives the same order as an
                // ordinal one.
                Assert.Equal(new[] { "goInitCitizen", "leave" }, read.MainPs.Transitions.Select(t => t.Name).OrderBy(n => n));
                // Ordinal comparison puts the upper-case "InitRoles" before "exit" and "root". A
                // culture-aware sort would place "exit" first and break the expected order.
                Assert.Equal(new[] { "InitRoles", "exit", "root" }, read.MainPs.Scenes.Select(s => s.Name).OrderBy(n => n, StringComparer.Ordinal));
                var protocol = read.MainPs.GetScene("InitRoles").SceneProtocol;
                // Single also fails if the state admits zero roles or more than one, not only if
                // the name differs.
                Assert.Equal("FisherMan", protocol.GetState("W0").EnterRoles.Single().Name);
                Assert.Equal("hello", protocol.Arcs.Single().Messages[0].FunctionName);
                Assert.Equal("Citizen", read.Roles.Single(r => r.Name == "FisherMan").EntryRole.Name);
            }
            finally
            {
                // File.Delete does not throw when the file is absent, so this is harmless if the
                // save never created it.
                File.Delete(saved);
            }
        }

        [Fact]
        public void SpecificationOfAnOlderReleaseConvertsToTheNewestAndLoads()
        {
            string old = TempFile();
            // The older layout uses lower-case element names, states marked with initial/final
            // children, and a scene role with a minimum but no maximum. The assertions below check
            // how each of these maps to the current model.
            File.WriteAllText(old,
                "<institution id=\"Old\" performativestructureid=\"PS\">" +
                "<DialogicFramework id=\"DF\" language=\"PROLOG\"><Role id=\"r\"/></DialogicFramework>" +
                "<scenetype id=\"S\" dialogicframeworkid=\"DF\">" +
                "<state name=\"w0\"><initial/></state><state name=\"w1\"><final/></state>" +
                "<scenerole name=\"r\" minimum=\"1\"><accessstate name=\"w0\"/><exitstate name=\"w1\"/></scenerole>" +
                "<stateedge source=\"w0\" target=\"w1\"/>" +
                "<sceneconnection source=\"w0\" target=\"w1\"><IllocutionPattern particle=\"inform\"/></sceneconnection>" +
                "</scenetype>" +
                "<PerformativeStructure id=\"PS\" dialogicframeworkref=\"DF\"><InitialNode id=\"root\"/></PerformativeStructure>" +
                "</institution>");
            try
            {
                ElectronicInstitution ei = new XMLEInstitutionFormatter().load(old);
                Assert.NotNull(ei);
                SceneType scene = ei.getSceneType("S");
                // Assert.Same proves the scene points at the institution's own framework object,
                // not a copy built from the reference.
                Assert.Same(ei.getDialogicalFramework("DF"), scene.getDialogicalFramework());
                Assert.Equal(DialogicalFramework.__Fields.PROLOG, scene.getDialogicalFramework().getLanguage());
                Assert.True(scene.getState("w0").isInitialState());
                Assert.True(scene.getState("w1").isFinalState());
                // The access state named by the scene role turns into an enter action on w0 for an
                // agent of role r.
                var enter = (SceneIOAction) scene.getState("w0").getIOActions().get(0);
                Assert.Equal(SceneIOAction.__Fields.ENTER_SCENE, enter.getActionType());
                Assert.Equal("r", enter.getAgentVariable().getRole().getName());
                var arc = (SceneArc) scene.getArcs().get(0);
                Assert.Equal("w1", arc.getTargetState().getName());
                Assert.Equal("inform", ((SceneMessageAction) arc.getArcActions().get(0)).getMessagePattern().getIllocutionParticle());
                var constraint = (RoleConstraint) scene.getRoleConstraints().get(0);
                Assert.Equal(1, constraint.getMinimumAgents());
                // The scene role gave no maximum attribute, and the loaded constraint holds -1 for
                // it.
                Assert.Equal(-1, constraint.getMaximumAgents());
                // The institution's performativestructureid attribute decides which structure
                // becomes the main one.
                Assert.Same(ei.getPerformativeStructure("PS"), ei.getMainPerformativeStructure());
            }
            finally
            {
                File.Delete(old);
            }
        }

        [Fact]
        public void VerificationPassesASoundSpecificationAndReportsAStateNoArcReaches()
        {
            ElectronicInstitution ei = new XMLEInstitutionFormatter().load(Sample);
            // verify returns a Java collection, so size 0 means no messages of any kind for the
            // untouched sample.
            Assert.Equal(0, new EInstitutionV(ei).verify().size());

            SceneType scene = ei.getSceneType("InitRolesProtocol");
            // With every arc removed, nothing leads from the initial state to W1, which produces
            // the unreachable-state message checked below.
            scene.getArcs().clear();
            // A role constraint on a role the scene does not use is a role that does not exist (412).
            var constraint = new es.quatavan.welvinia.melbevan.common.model.impl.RoleConstraintImpl(new es.quatavan.welvinia.melbevan.common.model.impl.RoleImpl("Stranger"), 0, 1);
            scene.getRoleConstraints().add(constraint);
            // The verifier's result is a Java collection, not a generic enumerable, so it is
            // turned into an array and cast before LINQ can filter it.
            var messages = new EInstitutionV(ei).verify().toArray().Cast<VerificationMessage>().ToList();
            // Single demands exactly one unreachable-state message, so it also fails if other
            // states of the scene are reported.
            var unreached = messages.OfType<SceneVM>().Single(m => m.getCode() == VerificationMessage.STATE_NOT_ACCESSIBLE);
            Assert.Equal("W1", unreached.getState());
            Assert.Equal("InitRolesProtocol", unreached.getName());
            Assert.Equal("Stranger", messages.OfType<SceneVM>().Single(m => m.getCode() == VerificationMessage.NON_EXISTING_ROLE).getRole());
        }

        [Fact]
        public void ConverterFailsOnAMissingInputOrWrongArguments()
        {
            string output = TempFile();
            var converter = new XMLVersionConverter();
            // ThrowsAny accepts any exception type. The next line then checks that a failed
            // conversion leaves no output file.
            Assert.ThrowsAny<Exception>(() => converter.convert(new[] { Path.Combine(Dir, "missing.xml"), output }));
            Assert.False(File.Exists(output));
            // A single argument is rejected with the Java argument exception, whose message starts
            // with the usage text.
            var wrong = Assert.Throws<java.lang.IllegalArgumentException>(() => converter.convert(new[] { "only-one" }));
            Assert.StartsWith("Use: XMLVersionConverter", wrong.getMessage());
        }
    }
}
