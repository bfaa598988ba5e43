/*
 * Checks the services table of the builder's platform element editors. A
 * ServicePropertiesTablePanelModel over a FederationProperties is shown in a ButtonedTablePanel,
 * whose JTable is found by walking the components. Each cell is then edited the way Swing does it:
 * the column's editor is opened on the current value and its value is written back with
 * setValueAt.
 */
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.editor;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.renvilor.gui;
using Xunit;

namespace Melbevan.ABuilder.Tests
{
    // The builder's editors of platform elements: the services table as the element editors show
    // it, each cell edited through its column's editor.
    public class ValueEditorTests
    {
        /// <summary>
        /// Searches depth-first and returns the first JTable found, or null when the container
        /// holds none.
        /// </summary>
        static javax.swing.JTable Table(java.awt.Container pane)
        {
            foreach (var c in pane.getComponents())
            {
                if (c is javax.swing.JTable table) return table;
                if (c is java.awt.Container inner && Table(inner) is javax.swing.JTable found) return found;
            }
            return null;
        }

        [Fact]
        public void NewServiceCommittedUnchangedKeepsNoClassAndNoArguments()
        {
            var federation = new FederationProperties();
            var services = new ServicePropertiesTablePanelModel(new AgentBuilder(false, false), federation);
            var table = Table(new ButtonedTablePanel(services));
            services.addRow();
            // Opens each of the first two columns' editors on the cell's current value and commits
            // it unchanged, as a user tabbing through a new row would.
            for (int column = 0; column < 2; column++)
            {
                var editor = services.getColumnEditor(column);
                editor.getTableCellEditorComponent(table, table.getValueAt(0, column), true, 0, column);
                table.setValueAt(editor.getCellEditorValue(), 0, column);
            }
            // A new, untouched service must keep null rather than an empty string for its class
            // and arguments.
            Assert.Null(federation.getService(0).getServiceClassName());
            Assert.Null(federation.getService(0).getArgs());
        }
    }
}
