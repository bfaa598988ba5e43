/*
 * Drives the performance generator's edit panes as a user would, with no window shown. A pane is
 * loaded with a generator through updatePane and registers EditPaneListener objects. Its text
 * fields are found by walking the Swing component tree, and the tests edit them directly. The
 * panes are expected to report each edit once and to write typed values back on storeData.
 */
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
        /// <summary>
        /// Counts only dataChanged calls, so a test can check how many change notices one edit
        /// produces.
        /// </summary>
        class Changes : java.lang.Object, EditPaneListener
        {
            public int changed;
            public void dataChanged(EditPane ep, object obj) { changed++; }
            public void dataStored(EditPane ep, object obj) { }
            public void paneUpdated(EditPane ep, object obj) { }
        }

        /// <summary>
        /// Recurses depth-first in component order, so the list follows the pane's layout order and
        /// the tests can pick fields by position.
        /// </summary>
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
        public void OneKeystrokeInTheClassNameIsReportedOnce()
        {
            var generator = new ConstantClassGenerator();
            generator.setClassName("Constants");
            var pane = new ConstantClassGeneratorPane(null);
            var changes = new Changes();
            pane.addListener(changes);
            // Loads the same generator twice, so a count of one below shows that reloading does
            // not make a single keystroke report twice.
            pane.updatePane(generator);
            pane.updatePane(generator);
            // Takes the class name field to be the last text field in layout order.
            var className = Fields(pane).Last();
            // Inserts one character at the end of the field's document, which is how a keystroke
            // reaches a text field's listeners.
            className.getDocument().insertString(className.getText().Length, "s", null);
            Assert.Equal(1, changes.changed);
        }

        [Fact]
        public void AProjectNameTypedInThePaneIsSaved()
        {
            var project = new ProjectGenerator();
            project.setName("traders");
            // The null is cast to java.io.File to choose the UserPreferences constructor that
            // takes a file.
            var pane = new ProjectGeneratorPane(new es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences((java.io.File)null));
            pane.updatePane(project);
            // Takes the project name field to be the first text field. The value only reaches the
            // project when storeData is called on the next line.
            Fields(pane).First().setText("fishers");
            pane.storeData();
            Assert.Equal("fishers", project.getName());
        }
    }
}
