using System.Collections.Generic;
using System.Linq;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui;
using Xunit;

namespace Melbevan.ABuilder.Tests
{
    // The generator edit panes as the performance generator's editor shows them: loaded with a
    // generator, typed into, then saved.
    public class GeneratorPaneTests
    {
        static List<javax.swing.JTextField> Fields(java.awt.Container pane)
        {
            var fields = new List<javax.swing.JTextField>();
            foreach (var c in pane.getComponents())
            {
                if (c is javax.swing.JTextField field) fields.Add(field);
                else if (c is java.awt.Container inner) fields.AddRange(Fields(inner));
            }
            return fields;
        }

        [Fact]
        public void AProjectNameTypedInThePaneIsSaved()
        {
            var project = new ProjectGenerator();
            project.setName("traders");
            var pane = new ProjectGeneratorPane(new es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences((java.io.File)null));
            pane.updatePane(project);
            Fields(pane).First().setText("fishers");
            pane.storeData();
            Assert.Equal("fishers", project.getName());
        }
    }
}
