/*
 * Opens the sample specification in an Islander editor built with false, verifies it, and saves it
 * through the editor's save action. The saved file is then reloaded with the Islander formatter
 * and compared with the open one. The second test clears a final state's name in the loaded
 * specification and checks that verification reports code 410 among its messages.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using es.quatavan.welvinia.melbevan.islander;
using es.quatavan.welvinia.melbevan.islander.action;
using es.quatavan.welvinia.melbevan.islander.formatters;

namespace Melbevan.Formatters.Tests
{
    // The Islander editor window, headless: open the sample, verify it, save it through File/Save.
    public class IslanderEditorTests
    {
        /// <summary>
        /// The sample is read from the Data folder of the test output.
        /// </summary>
        private static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Uruk.xml");

        [Fact]
        public void EditorOpensVerifiesAndSavesTheSpecification()
        {
            var islander = new Islander(false);
            Assert.True(islander.openIslanderProject(Sample));
            Assert.Equal("Uruk", islander.getCurrentEInstitution().getName());
            // verify returns a list of messages; an empty one means the sample passes.
            Assert.Equal(0, islander.verify().size());

            string saved = Path.Combine(Path.GetTempPath(), "islander-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // Points the project at a temp file so saving doesn't overwrite the sample.
                islander.setCurrentProjectFile(new java.io.File(saved));
                // Marking the project modified lets the later isModified check show that the save
                // cleared the flag.
                islander.modified();
                // The action is looked up by its Java class through ClassLiteral, and it runs with
                // a null event.
                var save = (FileSaveAction)islander.getIslanderAction(ikvm.@internal.ClassLiteral<FileSaveAction>.Value);
                save.actionPerformed(null);
                Assert.False(islander.isModified());

                var formatter = new XMLIslanderEInstitutionFormatter();
                var again = formatter.load(new java.io.File(saved));
                // isEInstitutionProject is asked only after load has read the file.
                Assert.True(formatter.isEInstitutionProject());
                Assert.Equal(islander.getCurrentEInstitution().getPerformativeStructures().size(), again.getPerformativeStructures().size());
                // Reloaded structures come back as graph components.
                Assert.IsAssignableFrom<EIGraphComponent>(again.getPerformativeStructure("UrukPS"));
            }
            finally
            {
                // The temp file is deleted even when an assert fails.
                File.Delete(saved);
            }
        }

        [Fact]
        public void AFinalStateWhoseNameWasClearedIsReportedByTheVerification()
        {
            var islander = new Islander(false);
            Assert.True(islander.openIslanderProject(Sample));
            // Clears the name of state W1 on the loaded model in memory only; nothing is saved.
            islander.getCurrentEInstitution().getSceneType("InitRolesProtocol").getState("W1").setName(null);

            // Each list element is cast to VerificationMessage so its code can be read.
            var codes = islander.verify().toArray().Cast<es.quatavan.welvinia.melbevan.islander.verification.VerificationMessage>().Select(m => m.getCode());
            Assert.Contains(410, codes);
        }
    }
}
