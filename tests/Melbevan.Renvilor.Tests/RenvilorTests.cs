/*
 * Tests the application's support classes in isolation. Resource bundles must read shipped
 * property files and fall back to a grandparent bundle. The undo manager and compound edits must
 * restore lists and notify listeners. A string map must survive a store and load through a file,
 * and a browser frame must give no URL for a missing page. The other tests cover backup pruning by
 * file count and by total size, graph transitive closure, the wizard's step navigation, forwarding
 * of child process streams to a log, and a table panel's add button. Each test builds its own
 * objects, and temp files or folders are removed in finally blocks.
 */
using System.IO;
using es.quatavan.welvinia.renvilor;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.graph;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.renvilor.wizard;
using Xunit;

namespace Melbevan.Renvilor.Tests
{
    public class RenvilorTests
    {
        // EO-J12: a class's texts come from resources/<namespace path>/<Class>.properties shipped beside the program.
        [Fact]
        public void BundleReadsTheShippedTextsAndResources()
        {
            var bundle = new DoubleResourceBundle(typeof(WizardPanel));
            Assert.Equal("Next >", bundle.getValue("NEXT_BUTTON_TEXT"));
            Assert.NotNull(bundle.getResource("NEXT_BUTTON_ICON"));
            // A missing key gives an empty string instead of throwing.
            Assert.Equal("", bundle.getValue("NO_SUCH_KEY"));
        }

        [Fact]
        public void BundleOfAClassWithoutPropertiesThrows()
        {
            // Graph has no properties file, so construction itself throws.
            Assert.Throws<java.util.MissingResourceException>(() => new DoubleResourceBundle(typeof(Graph)));
        }

        [Fact]
        public void GrandParentGivesTheKeysTheBundleLacks()
        {
            var bundle = new DoubleResourceBundle(typeof(Wizard));
            bundle.setGrandParent(new DoubleResourceBundle(typeof(WizardPanel)));
            // The first key is found in the Wizard's own texts. The second is supplied by the
            // grandparent bundle when the Wizard's own texts lack it.
            Assert.Equal("Wizard", bundle.getValue("STOP_EDITING_ERROR_TITLE"));
            Assert.Equal("Finish", bundle.getValue("FINISH_BUTTON_TEXT"));
        }

        // EO-J13: list edits through the undo manager, with its listeners.
        [Fact]
        public void UndoManagerUndoesAndRedoesListEdits()
        {
            var list = new java.util.ArrayList();
            var manager = new ApplicationUndoManager();
            var seen = new Listener();
            manager.addEditAddedListener(seen);
            manager.addUndoActionListener(seen);
            manager.addRedoActionListener(seen);

            var first = new AddListElementUndoableEdit(list, "a");
            // doEdit applies the change and addEdit only records it: after two adds the list holds
            // two elements, not four, as the undo below to one element shows.
            first.doEdit();
            manager.addEdit(first);
            var second = new AddListElementUndoableEdit(list, "b");
            second.doEdit();
            manager.addEdit(second);
            Assert.Equal(2, seen.added);

            manager.undo();
            Assert.Equal(1, list.size());
            Assert.Same(second, seen.lastUndone);
            manager.redo();
            Assert.Equal(2, list.size());
            Assert.Same(second, seen.lastRedone);

            // Starting from [a, b], this leaves one element: the edit after first is undone and
            // discarded, so nothing remains to redo.
            manager.undoAndRemoveTo(first);
            Assert.Equal(1, list.size());
            Assert.False(manager.canRedo());
        }

        // Two removals undone as one edit put the list back in its former order.
        [Fact]
        public void MultipleEditUndoesItsEditsLastFirst()
        {
            var list = new java.util.ArrayList();
            list.add("a"); list.add("b"); list.add("c");
            var edit = new MultipleUndoableEdit();
            var first = new RemoveListElementUndoableEdit(list, "a");
            first.doEdit();
            edit.appendEdit(first);
            var second = new RemoveListElementUndoableEdit(list, "c");
            second.doEdit();
            edit.appendEdit(second);

            // If each removal is reinserted at its old index (a at 0 of [a, b, c], c at 1 of [b,
            // c]), undoing c first gives [b, c] and then [a, b, c]. Undoing a first would give [a,
            // b] and then [a, c, b].
            edit.undo();
            Assert.Equal("[a, b, c]", list.toString());
        }

        [Fact]
        public void FilteredListenerHearsOnlyEditsOnItsModel()
        {
            var mine = new java.util.ArrayList();
            var other = new java.util.ArrayList();
            var manager = new ApplicationUndoManager();
            var seen = new Listener();
            // The filter passes only edits on the mine list, so the edit on the other list is not
            // reported.
            manager.addEditAddedListener(new ModelUndoableEditFilter(mine), seen);
            manager.addEdit(new AddListElementUndoableEdit(other, "x"));
            manager.addEdit(new AddListElementUndoableEdit(mine, "y"));
            Assert.Equal(1, seen.added);
        }

        /// <summary>
        /// Counts added edits and keeps the last undone and redone edit, so the assertions can
        /// check which edit each event carried.
        /// </summary>
        class Listener : java.lang.Object, EditAddedListener, UndoActionListener, RedoActionListener
        {
            public int added;
            public object lastUndone, lastRedone;
            public void editAdded(ApplicationUndoManagerEvent e) => added++;
            public void undoActionDone(ApplicationUndoManagerEvent e) => lastUndone = e.getEdit();
            public void redoActionDone(ApplicationUndoManagerEvent e) => lastRedone = e.getEdit();
        }

        // EO-J14: typed values survive a store and load through a text file.
        [Fact]
        public void StringMapStoresAndLoadsTypedValues()
        {
            var file = new java.io.File(Path.Combine(Path.GetTempPath(), "renv-map-" + System.Guid.NewGuid() + ".properties"));
            try
            {
                var map = new StringMapWrapper();
                map.put("count", 42);
                map.put("ratio", 1.5);
                // The embedded newline checks that a multi-line value is escaped on store and
                // restored on load.
                map.put("name", "two\nlines");
                var list = new java.util.ArrayList();
                list.add("a"); list.add("b");
                map.put("items", list);
                map.store(file);

                var loaded = new StringMapWrapper();
                loaded.load(file);
                Assert.Equal(42, loaded.getInt("count"));
                Assert.Equal(1.5, loaded.getDouble("ratio"));
                Assert.Equal("two\nlines", loaded.getString("name"));
                Assert.Equal(2, loaded.getList("items").size());
                // A key that was never stored returns the supplied default, here 7.
                Assert.Equal(7, loaded.getInt("missing", 7));
            }
            finally { file.delete(); }
        }

        // A stored folder path keeps its backslashes and a name its accented letters.
        [Fact]
        public void StringMapStoresBackslashesAndWideCharacters()
        {
            var file = new java.io.File(Path.Combine(Path.GetTempPath(), "renv-map-" + System.Guid.NewGuid() + ".properties"));
            try
            {
                var map = new StringMapWrapper();
                // Backslashes are the escape character in properties-style text. This value checks
                // that they survive, as does the non-ASCII name below.
                map.put("folder", "C:\\new\\tasks");
                map.put("owner", "Łukasz Ñandú");
                map.store(file);

                var loaded = new StringMapWrapper();
                loaded.load(file);
                Assert.Equal("C:\\new\\tasks", loaded.getString("folder"));
                Assert.Equal("Łukasz Ñandú", loaded.getString("owner"));
            }
            finally { file.delete(); }
        }

        // A help page found nowhere gives no URL (the browser then shows its error) instead of an exception.
        [Fact]
        public void BrowserGivesNoUrlForAMissingPage()
        {
            Assert.Null(new BrowserFrame().toURL("no-such-help/page.html"));
        }

        // EO-J17: the backup task prunes the oldest backups of a file before naming the next one.
        [Fact]
        public void BackupTaskKeepsTheNewestBackups()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "renv-backups-" + System.Guid.NewGuid()));
            try
            {
                var task = new Backups(new java.io.File(dir.FullName)) ;
                // The task keeps at most two backups of a file.
                task.setMaxFiles(2);
                var source = new java.io.File(dir.FullName, "spec.xml");
                for (int i = 0; i < 4; i++)
                {
                    var backup = task.nextBackupFileFor(source);
                    File.WriteAllText(backup.getPath(), "v" + i);
                    // Modification times an hour apart fix the age order, v0 oldest to v3 newest,
                    // whatever the file system's timestamp resolution.
                    File.SetLastWriteTimeUtc(backup.getPath(), new System.DateTime(2020, 1, 1).AddHours(i));
                    System.Threading.Thread.Sleep(2);
                }
                // This fifth call prunes before naming, leaving the two newest (v2, v3). Nothing
                // is written to the returned name.
                task.nextBackupFileFor(source);
                var left = task.getBackupsOf(source);
                Assert.Equal(2, left.Length);
                Assert.All(left, f => Assert.Contains(File.ReadAllText(f.getPath()), new[] { "v2", "v3" }));
                Assert.Equal("v3", File.ReadAllText(task.getLastBackupOf(source).getPath()));
            }
            finally { dir.Delete(true); }
        }

        [Fact]
        public void BackupTaskCapacityDeletesOldestFirst()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "renv-backups-" + System.Guid.NewGuid()));
            try
            {
                var task = new Backups(new java.io.File(dir.FullName));
                // The limit is 10 bytes. The two 6-byte files total 12, so the older one must go,
                // which leaves 6 bytes.
                task.setMaxCapacity(10);
                File.WriteAllText(Path.Combine(dir.FullName, "old"), "123456");
                File.SetLastWriteTimeUtc(Path.Combine(dir.FullName, "old"), new System.DateTime(2020, 1, 1));
                File.WriteAllText(Path.Combine(dir.FullName, "new"), "123456");
                // A null source still triggers the capacity check over the whole folder.
                task.nextBackupFileFor(null);
                Assert.False(File.Exists(Path.Combine(dir.FullName, "old")));
                Assert.True(File.Exists(Path.Combine(dir.FullName, "new")));
            }
            finally { dir.Delete(true); }
        }

        /// <summary>
        /// run is overridden to do nothing, and the tests call the naming and pruning methods
        /// directly.
        /// </summary>
        class Backups : BackupTask
        {
            public Backups(java.io.File dir) : base(dir) { }
            public override void run() { }
        }

        // EO-J18: reachability through the transitive closure.
        [Fact]
        public void GraphClosureConnectsIndirectVertices()
        {
            var graph = new Graph();
            graph.addVertex("a"); graph.addVertex("b"); graph.addVertex("c");
            graph.addEdge("a", "b");
            graph.addEdge("b", "c");
            // Only direct edges count as connected in the original graph.
            Assert.False(graph.connected("a", "c"));
            var closure = graph.transitiveClosure();
            Assert.True(closure.connected("a", "c"));
            // The closure keeps edge direction, so c does not reach a.
            Assert.False(closure.connected("c", "a"));
            // The original graph still has its two edges, so transitiveClosure returns a new graph
            // rather than changing this one.
            Assert.Equal(2, graph.getEdges().size());
        }

        // EO-J15: the wizard walks its steps and the last Next finishes it.
        [Fact]
        public void WizardNextOnTheLastStepFinishes()
        {
            var wizard = new Wizard();
            var second = new DefaultWizardStep("second");
            var first = new DefaultWizardStep("first", second);
            // Steps are linked in both directions: first names second as its next step, and second
            // names first as its previous one.
            second.setPreviousStep(first);
            wizard.appendWizardStep(first);
            wizard.appendWizardStep(second);
            wizard.showWizard();
            // The dialog's title follows the shown step's name, which is how the test tells which
            // step is current.
            Assert.Equal("first", wizard.getWizardDialog().getTitle());
            wizard.nextPerformed(wizard.getWizardPanel());
            Assert.Equal("second", wizard.getWizardDialog().getTitle());
            // Next on the last step has no step to move to, so it finishes the wizard instead.
            wizard.nextPerformed(wizard.getWizardPanel());
            Assert.Equal(Wizard.FINISHED, wizard.getStatus());
        }

        // EO-J16: a child process's output reaches the log listener as information, its errors as errors.
        [Fact]
        public void ProcessStreamsReachTheLogListener()
        {
            var log = new Lines();
            // The child prints one line to standard output and one to standard error through
            // /bin/sh, so this test needs a Unix shell.
            var process = new java.lang.ProcessBuilder("/bin/sh", "-c", "echo started; echo failed 1>&2").start();
            // Creating the forwarder is enough to start reading both streams. Nothing else is
            // called on it.
            var reader = new es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener(log, process);
            process.waitFor();
            // The lines may arrive after the process ends, so this waits up to 100 × 50 ms for
            // both lists to get an entry.
            for (int i = 0; i < 100 && (log.infos.Count == 0 || log.errors.Count == 0); i++) System.Threading.Thread.Sleep(50);
            Assert.Equal(new[] { "started" }, log.infos);
            Assert.Equal(new[] { "failed" }, log.errors);
        }

        /// <summary>
        /// A separate log listener that keeps information lines and error lines apart, with locks
        /// because the forwarder writes from its own threads.
        /// </summary>
        class Lines : java.lang.Object, es.quatavan.welvinia.renvilor.log.LogListener
        {
            public readonly System.Collections.Generic.List<string> infos = new System.Collections.Generic.List<string>(), errors = new System.Collections.Generic.List<string>();
            public void error(string message) { lock (errors) errors.Add(message); }
            public void error(string message, System.Exception throwable) { lock (errors) errors.Add(message); }
            public void warning(string message) { }
            public void warning(string message, System.Exception throwable) { }
            public void info(string message) { lock (infos) infos.Add(message); }
        }

        // EO-J16: the add button of a buttoned table adds a row to its model and tells the listeners.
        [Fact]
        public void ButtonedTableAddButtonAddsARow()
        {
            var model = new Rows();
            var panel = new ButtonedTablePanel(model);
            int changes = 0;
            panel.addModelChangeListener(new Change(() => changes++));
            // The button is found by its visible text, because the panel does not expose it
            // directly.
            var add = FindButton(panel, "Add");
            Assert.NotNull(add);
            add.doClick();
            Assert.Equal(1, model.getRowCount());
            // One click adds exactly one row and raises exactly one model change.
            Assert.Equal(1, changes);
        }

        /// <summary>
        /// Searches the component tree depth first and returns the first button with this text, or
        /// null if there is none.
        /// </summary>
        static javax.swing.AbstractButton FindButton(java.awt.Container c, string text)
        {
            foreach (var child in c.getComponents())
            {
                // Buttons are containers too, so each child is first checked as a button before
                // its own children are searched.
                if (child is javax.swing.AbstractButton b && b.getText() == text) return b;
                if (child is java.awt.Container inner && FindButton(inner, text) is javax.swing.AbstractButton found) return found;
            }
            return null;
        }

        /// <summary>
        /// A one-column table model in which each added row holds its index, so the first row is
        /// "row0".
        /// </summary>
        class Rows : AbstractButtonedTablePanelModel
        {
            readonly java.util.ArrayList rows = new java.util.ArrayList();
            public override int getRowCount() => rows.size();
            public override int getColumnCount() => 1;
            public override object getCellValue(int row, int column) => rows.get(row);
            public override bool areRowsEditable() => true;
            public override void addRow() => rows.add("row" + rows.size());
        }

        /// <summary>
        /// Adapts a delegate to the listener interface so the test can count changes in a local
        /// variable.
        /// </summary>
        class Change : java.lang.Object, ButtonedTablePanelChangeListener
        {
            readonly System.Action action;
            public Change(System.Action action) { this.action = action; }
            public void modelChange() => action();
        }
    }
}
