/*
 * Drives the Islander editor in-process, either on the shipped Uruk sample or on a copy under Data
 * whose framework names no language. It checks the model after edits made through inspect-pane
 * fields, graph and ontology controllers, and File/Save. Edits and selections go through Click,
 * which runs the action on the AWT event thread, waits for it and then for a later queued task, so
 * work the action itself posted has run. An exception from the event thread is rethrown on the
 * test thread. Shown lists the inspect pane's components, and tests pick editors by type and by
 * position in that list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.islander;
using es.quatavan.welvinia.melbevan.islander.action;
using es.quatavan.welvinia.melbevan.islander.views;
using es.quatavan.welvinia.renvilor.gui;

namespace Melbevan.Formatters.Tests
{
    // Editing in the Islander window as a user's clicks would, on the event thread: the inspect
    // pane of the selected element, the editors it shows, the graph controllers, then File/Save.
    public class IslanderEditingTests
    {
        /// <summary>
        /// The samples are looked up next to the test assembly, under resources/samples and under
        /// Data.
        /// </summary>
        private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string Shipped = Path.Combine(Dir, "resources", "samples", "Uruk.xml");
        private static readonly string NoLanguage = Path.Combine(Dir, "Data", "Uruk.xml");

        /// <summary>
        /// Wraps a delegate as a java.lang.Runnable so that EventQueue.invokeLater can run it.
        /// </summary>
        private sealed class Task : java.lang.Object, java.lang.Runnable
        {
            internal System.Action Action;
            public void run() => Action();
        }

        // Runs the click on the event thread and waits for it and the work it queued there.
        private static void Click(System.Action action)
        {
            // An exception thrown on the event thread would not reach the test, so it is kept here
            // and rethrown after the waits.
            Exception error = null;
            var done = new ManualResetEventSlim();
            java.awt.EventQueue.invokeLater(new Task { Action = () => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } } });
            done.Wait();
            var idle = new ManualResetEventSlim();
            // The event queue runs tasks in posting order, so this marker runs only after
            // everything the action posted with invokeLater before it finished.
            java.awt.EventQueue.invokeLater(new Task { Action = idle.Set });
            idle.Wait();
            if (error != null) throw new Exception("thrown on the event thread", error);
        }

        /// <summary>
        /// Walks the inspect pane's container tree with a stack. Each container's children are
        /// listed in getComponents order, but nested containers are expanded last-pushed first.
        /// Positions such as ElementAt(2), First and Last therefore depend on this exact order and
        /// on the pane's layout.
        /// </summary>
        private static List<java.awt.Component> Shown(Islander islander)
        {
            var all = new List<java.awt.Component>();
            var todo = new Stack<java.awt.Container>();
            todo.Push(islander.getInspectPane());
            while (todo.Count > 0)
            {
                foreach (var c in todo.Pop().getComponents())
                {
                    all.Add(c);
                    if (c is java.awt.Container container) todo.Push(container);
                }
            }
            return all;
        }

        private static Islander Open(string path)
        {
            var islander = new Islander(false);
            // The assert runs on the event thread; Click rethrows its failure here.
            Click(() => Assert.True(islander.openIslanderProject(path)));
            return islander;
        }

        private static long Save(Islander islander, string path)
        {
            Click(() =>
            {
                islander.setCurrentProjectFile(new java.io.File(path));
                islander.modified();
                ((FileSaveAction)islander.getIslanderAction(ikvm.@internal.ClassLiteral<FileSaveAction>.Value)).actionPerformed(null);
            });
            // Read after Click has returned, so the save's queued work on the event thread has
            // run.
            return new FileInfo(path).Length;
        }

        private static string TempFile() => Path.Combine(Path.GetTempPath(), "islander-" + Guid.NewGuid().ToString("N") + ".xml");

        [Fact]
        public void ShippedSampleOpensWithItsGraphsAndTheSchemePaneTakesAPatternInItsLanguage()
        {
            var islander = Open(Shipped);
            var ei = islander.getCurrentEInstitution();
            // Each graph must have nodes, and each node a user object, showing that the graphs
            // were built from the model when opened.
            foreach (EIGraphComponent graph in new object[] { ei.getDialogicalFramework("UrukDF"), ei.getSceneType("InitRolesProtocol"), ei.getPerformativeStructure("UrukPS") })
            {
                var nodes = graph.getGraphData().getNodeTable().values().toArray();
                Assert.NotEmpty(nodes);
                Assert.All(nodes, n => Assert.NotNull(((GraphNode)n).getUserObject()));
            }
            Assert.Equal(DialogicalFramework.__Fields.LISP, ei.getDialogicalFramework("UrukDF").getLanguage());

            IllocutionScheme scheme = ei.getIllocutionScheme("informScheme");
            Click(() => islander.setSelectedElement(ei, scheme));
            // The third text field in Shown's order is the one feeding the scheme's receiver.
            var receiver = Shown(islander).OfType<javax.swing.JTextField>().ElementAt(2);
            Click(() => receiver.setText("?y ?r2"));
            // Setting the text alone updates the model; "?y ?r2" yields a variable pattern named
            // y, without the question mark.
            Assert.Equal("y", ((VariablePattern)scheme.getReceiver().getAgentName()).getVariableName());
        }

        [Fact]
        public void RenamingAFrameworkThatNamesNoLanguageStillSavesAndReopens()
        {
            var islander = Open(NoLanguage);
            var ei = islander.getCurrentEInstitution();
            var df = ei.getDialogicalFramework("UrukDF");
            Click(() => islander.setSelectedElement(ei, df));
            // The first text field is the framework's name.
            var name = Shown(islander).OfType<javax.swing.JTextField>().First();
            Click(() => name.setText("UrukFramework"));
            // Renaming must not change the language away from NONE.
            Assert.Equal(DialogicalFramework.__Fields.NONE, df.getLanguage());

            string saved = TempFile();
            try
            {
                Assert.True(Save(islander, saved) > 0);
                // Reopening finds the framework under the new name only if the rename reached the
                // saved file.
                var again = Open(saved);
                Assert.NotNull(again.getCurrentEInstitution().getDialogicalFramework("UrukFramework"));
            }
            finally
            {
                File.Delete(saved);
            }
        }

        [Fact]
        public void ArcsDrawnFromANewTransitionAreStyledAndAFactoryTransitionJoinsTheGraph()
        {
            var islander = Open(Shipped);
            var ps = (PerformativeStructureGraph)islander.getCurrentEInstitution().getPerformativeStructure("UrukPS");
            var controller = islander.getIslanderProject().getControllerOf(ps);
            GraphData graph = ps.getGraphData();
            GraphEdge toScene = null;
            Click(() =>
            {
                var transition = new GraphNode();
                transition.setShapeId("AndTransitionNode");
                graph.addNode(transition);
                // Node and edge are each added to the graph data first and then handed to the
                // controller, which is expected to attach the model objects checked below.
                controller.addNode(transition);
                var scene = graph.getNodeByUserObject(ps.getNode("InitRoles"));
                toScene = controller.addEdge(transition, scene, graph.addEdge(transition, scene));
            });
            Assert.IsAssignableFrom<TransitionToProtocolArc>(toScene.getUserObject());
            Assert.NotNull(toScene.getTargetText());

            // PDT import adds the factory's transitions and arcs to the shown graph as they come;
            // the new arc can then be selected in it.
            TransitionToProtocolArc arc = PSComponentFactoryImpl.getPSComponentFactory().buildTransitionToProtocolArc("importedArc");
            Click(() =>
            {
                // Showing the structure first means the nodes and arcs added next go into the
                // graph on screen.
                islander.getGraphPane().showGraph(ps);
                TransitionNode built = PSComponentFactoryImpl.getPSComponentFactory().buildTransitionNode("imported");
                Assert.True(ps.addPerformativeStructureNodeAndNodeOnTop(built));
                arc.setSourceTransition(built);
                arc.setTargetProtocol((ProtocolNode)ps.getNode("exit"));
                Assert.True(ps.addTransitionToProtocolArcAndGraphEdge(arc));
            });
            // Selecting the imported arc must bring up exactly one arc editor panel.
            Click(() => islander.setSelectedElement(ps, arc));
            Assert.Single(Shown(islander).OfType<TransitionToProtocolArcEditorPanel>());
        }

        [Fact]
        public void ARoleStillInARelationIsNotDeletedFromTheGraph()
        {
            var islander = Open(Shipped);
            var df = (DialogicalFrameworkGraph)islander.getCurrentEInstitution().getDialogicalFramework("UrukDF");
            var controller = islander.getIslanderProject().getControllerOf(df);
            GraphData graph = df.getGraphData();
            GraphNode seller = null;
            bool removed = true;
            Click(() =>
            {
                seller = controller.addNode(graph.addNode());
                GraphNode buyer = controller.addNode(graph.addNode());
                GraphEdge edge = graph.addEdge(seller, buyer);
                // An ssd edge relates the two new roles. With it in place, removeNode must refuse
                // and keep the seller among the framework's roles.
                edge.setEdgeTypeId("ssd");
                controller.addEdge(seller, buyer, edge);
                removed = controller.removeNode(seller);
            });
            Assert.False(removed);
            Assert.Contains(seller.getUserObject(), df.getRoles().toArray());
        }

        [Fact]
        public void TheGraphPaletteOffersNoDeleteModeThatWouldKeepTheEdgeClicks()
        {
            var islander = Open(Shipped);
            Click(() => islander.getGraphPane().showGraph((SceneTypeGraph)islander.getCurrentEInstitution().getSceneType("InitRolesProtocol")));
            var palette = islander.getGraphPane().getComponents().OfType<PaletteToolBar>().Single();
            // Exactly these three buttons in this order; a fourth, such as a delete mode, fails
            // the comparison.
            Assert.Equal(new[] { "Select", "stateShape", "Edge" }, palette.getComponents().OfType<javax.swing.JButton>().Select(b => b.getText()));
        }

        [Fact]
        public void ANewParentTypeIsAddedAndRemovedAgainThroughTheOntologyController()
        {
            var islander = Open(Shipped);
            var ontology = islander.getCurrentEInstitution().getOntology("UrukOntology");
            var controller = islander.getIslanderProject().getControllerOf(ontology);
            DataType child = null, parent = null, removed = null;
            Click(() => child = controller.addNewDataType());
            Click(() => parent = controller.addNewParentTo(child));
            Assert.Contains(parent, child.getParents().toArray());
            // With one parent present, removal returns that same parent instance and leaves the
            // child with none.
            Click(() => removed = controller.showRemoveParentDataTypeFrom(null, child));
            Assert.Same(parent, removed);
            Assert.Empty(child.getParents().toArray());
        }

        [Fact]
        public void SelectionShowsTheEditorsOfArcsWorldAndDescription()
        {
            var islander = Open(Shipped);
            var ei = islander.getCurrentEInstitution();
            var scene = (SceneTypeGraph)ei.getSceneType("InitRolesProtocol");
            var ps = (PerformativeStructureGraph)ei.getPerformativeStructure("UrukPS");

            Click(() => islander.setSelectedElement(scene, scene.getArc("a1")));
            var arcEditor = Shown(islander).OfType<ButtonedTablePanel>().Single();
            Assert.IsType<SceneArcEditorPanelModel>(arcEditor.getModel());
            Assert.Equal(1, arcEditor.getModel().getRowCount());
            // The last text area in Shown's order is the arc's description; setting its text
            // writes straight into the arc.
            var description = Shown(islander).OfType<javax.swing.JTextArea>().Last();
            Click(() => description.setText("says hello"));
            Assert.Equal("says hello", scene.getArc("a1").getTextDescription());

            // A transition arc shows its dedicated editor panel, while a structure arc shows a
            // table whose model is PerformativeStructureArcEditorPanelModel.
            Click(() => islander.setSelectedElement(ps, ps.getArc("t1")));
            Assert.Single(Shown(islander).OfType<TransitionToProtocolArcEditorPanel>());
            Click(() => islander.setSelectedElement(ps, ps.getArc("p1")));
            Assert.IsType<PerformativeStructureArcEditorPanelModel>(Shown(islander).OfType<ButtonedTablePanel>().Single().getModel());

            World world = null;
            Click(() => world = islander.getIslanderProject().addNewWorld());
            Click(() => islander.setSelectedElement(ei, world));
            // A world added through the project is edited as a propertyable element.
            Assert.IsType<PropertyableEditorPanelModel>(Shown(islander).OfType<ButtonedTablePanel>().Single().getModel());
        }

        [Fact]
        public void TheDefaultOfAListElementIsEditedAsAListOfItsType()
        {
            var islander = Open(Shipped);
            var factory = islander.getEditorsFactory();
            var types = factory.getFactories().getTypeFactory();
            DataType dataType = types.buildDataType("Catch");
            var list = new java.util.ArrayList();
            list.add(java.lang.Long.valueOf(1));
            // A list element of integer type whose default is the list [1].
            dataType.getElements().add(types.buildDataTypeElement("weights", false, true, types.buildIntegerType(), list));
            var model = new DataTypeEditorPanelModel(factory, dataType);
            var editor = (ValueCellEditor)model.getColumnEditor(DataTypeEditorPanelModel.DEFAULT_VALUE_COLUMN);
            object edited = null;
            Click(() =>
            {
                // The editor component is requested for row 0 with no table, the way a JTable asks
                // for it, and must be a text field.
                var field = (javax.swing.JTextField)editor.getTableCellEditorComponent(null, model.getCellValue(0, DataTypeEditorPanelModel.DEFAULT_VALUE_COLUMN), true, 0, DataTypeEditorPanelModel.DEFAULT_VALUE_COLUMN);
                field.setText("1, 2");
                edited = editor.getCellEditorValue();
            });
            // Typing "1, 2" gives a list of two Long values, 1 and 2, matching the Long stored as
            // the default.
            Assert.Equal(new object[] { java.lang.Long.valueOf(1), java.lang.Long.valueOf(2) }, ((java.util.List)edited).toArray());
        }

        [Fact]
        public void EveryColumnTheEditorsMarkEditableHasAnEditor()
        {
            var islander = Open(Shipped);
            var ei = islander.getCurrentEInstitution();
            var factory = islander.getEditorsFactory();
            var scene = (SceneTypeGraph)ei.getSceneType("InitRolesProtocol");
            var ps = (PerformativeStructureGraph)ei.getPerformativeStructure("UrukPS");
            var sceneController = islander.getIslanderProject().getControllerOf(scene);
            var models = new List<ButtonedTablePanelModel>();
            // The models are built on the event thread because building editor panels creates
            // Swing components.
            Click(() =>
            {
                models.Add(factory.buildDataTypeEditorPanel().getModel());
                models.Add(factory.buildFunctionTypeEditorPanel().getModel());
                models.Add(factory.buildEnumerationTypeEditorPanel().getModel());
                models.Add(factory.buildExtendedTypeEditorPanel().getModel());
                models.Add(factory.buildPropertyableEditorPanel().getModel());
                models.Add(factory.buildOperationableEditorPanel().getModel());
                models.Add(new OperationEditorPanelModel(factory, new OperationImpl()));
                models.Add(new SceneArcEditorPanelModel(sceneController.getControllerOf(scene.getArc("a1"))));
                models.Add(new SceneStateEditorPanelModel(sceneController.getControllerOf(scene.getState("START"))));
                models.Add(new SceneTypeEditorPanelModel(sceneController, islander.getIslanderProject().getControllerOf((DialogicalFrameworkGraph)ei.getDialogicalFramework("UrukDF"))));
                models.Add(new AgentVariablesEditorPanelModel(new java.util.ArrayList(), islander.getIslanderProject().getControllerOf((DialogicalFrameworkGraph)ei.getDialogicalFramework("UrukDF"))));
                models.Add(new DataTypeInstanceEditorPanelModel(factory, factory.getFactories().getTypeFactory().buildDataType("D")));
                models.Add(new PerformativeStructureArcEditorPanelModel(factory, ps.getArc("p1"), ps, islander.getIslanderProject()));
            });
            foreach (var model in models)
            {
                for (int column = 0; column < model.getColumnCount(); column++)
                {
                    if (model.isColumnEditable(column))
                    {
                        // The message names the model type and the column, so a failure shows
                        // which editor is missing.
                        Assert.True(model.getColumnEditor(column) != null, model.GetType().Name + " column " + column);
                    }
                }
            }
        }
    }
}
