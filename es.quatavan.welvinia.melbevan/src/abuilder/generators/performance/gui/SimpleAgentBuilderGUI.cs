/*
 * Runs a desktop editor for a project of code generators: a tree of agents, tasks, scenes,
 * transitions, one constant class and packages on the left, an edit pane on the right and a log
 * pane below. Menu items and toolbar buttons send action-command strings from the properties
 * bundle to GUIActionListener, which calls the private operations through static access methods.
 * Selecting a tree node records the current element and package, and later add, remove and edit
 * actions work on these. New, open and exit all go through closeProjectGenerator first, so the
 * user is asked to save before the current project is replaced.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
    /// <summary>
    /// Swing frame that holds the loaded ProjectGenerator and its file, and wires the tree, edit
    /// panes, log, preferences and menus around them; it also registers itself as a listener on
    /// every edit pane.
    /// </summary>
    [System.Serializable]
    public class SimpleAgentBuilderGUI : javax.swing.JFrame, EditPaneListener
    {
        /// <summary>
        /// The project being edited, or null when none is open; most operations return early while
        /// it is null.
        /// </summary>
        private ProjectGenerator projectGenerator;
        /// <summary>
        /// File the project was last opened from or saved to; null for a new project, which sends
        /// the first Save to Save As.
        /// </summary>
        private java.io.File projectGeneratorFile;
        /// <summary>
        /// Reset to false each time setProjectGenerator installs a project.
        /// </summary>
        private bool isProjectModified;
        /// <summary>
        /// Tree model built in the constructor with no project and later given each project through
        /// setProjectGenerator.
        /// </summary>
        private ProjectTreeModel projectTreeModel;
        private javax.swing.JTree projectTree;
        /// <summary>
        /// Kept so the same listener object is the one added to projectTree in initGUI.
        /// </summary>
        private SimpleAgentBuilderGUI.ProjectTreeSelectionListener projectTreeSelectionListener;
        /// <summary>
        /// User object of the selected tree node, set by ProjectTreeSelectionListener;
        /// removeCurrentElement picks the list to remove from by its runtime type.
        /// </summary>
        private object currentElement;
        /// <summary>
        /// Package of the selected tree node; new generators are placed in it and the package
        /// dialog shows it as the default.
        /// </summary>
        private string currentClassPackage;
        /// <summary>
        /// Supplies every label, icon path, tooltip and action command; GUIActionListener compares
        /// incoming commands against values read from it.
        /// </summary>
        private es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties;
        private EditionPane editionPane;
        private LogPane logPane;
        private es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferencesPane userPreferencesPane;
        private es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences userPreferences;
        private es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.PaneBehaviour paneBehaviour;
        /// <summary>
        /// One shared listener for all menu items and toolbar buttons; it tells them apart only by
        /// action command.
        /// </summary>
        private SimpleAgentBuilderGUI.GUIActionListener guiActionListener;
        private SimpleAgentBuilderGUI.RecentFilesMenuListener recentFilesMenuListener;
        /// <summary>
        /// Start folder for the file chooser; chooseFile moves it to the chooser's folder on
        /// approval and opening a project sets it to that file's path.
        /// </summary>
        protected internal string workingDir;
        protected internal es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource imageResource;
        protected internal es.quatavan.welvinia.renvilor.gui.HelpMenu helpMenu;
        
        /// <summary>
        /// Entry point: exactly one argument is taken as a project path to open; any other count,
        /// or null, starts with no project. The frame is packed, then sized to the whole screen
        /// before it is shown.
        /// </summary>
        public static void main(string[] args)
        {
            SimpleAgentBuilderGUI simpleAgentBuilderGUI;
            if (args != null && args.Length == 1)
            {
                simpleAgentBuilderGUI = new SimpleAgentBuilderGUI(args[0]);
            }
            else
            {
                simpleAgentBuilderGUI = new SimpleAgentBuilderGUI();
            }
            simpleAgentBuilderGUI.pack();
            java.awt.Toolkit toolkit = simpleAgentBuilderGUI.getToolkit();
            simpleAgentBuilderGUI.setSize(toolkit.getScreenSize());
            simpleAgentBuilderGUI.setVisible(true);
        }
        
        /// <summary>
        /// The static access methods below let the nested listener classes reach the frame's
        /// private fields and methods; each one only forwards to the matching member.
        /// </summary>
        internal static void accessCloseSimpleAgentBuilder(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            simpleAgentBuilderGUI.closeSimpleAgentBuilder();
        }
        
        internal static ProjectGenerator accessProjectGenerator(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.projectGenerator;
        }
        
        internal static LogPane accessLogPane(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.logPane;
        }
        
        internal static es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle accessProperties(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.properties;
        }
        
        internal static bool accessNewProjectGenerator(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.newProjectGenerator();
        }
        
        internal static bool accessOpenProjectGenerator(SimpleAgentBuilderGUI simpleAgentBuilderGUI, java.io.File file)
        {
            return simpleAgentBuilderGUI.openProjectGenerator(file);
        }
        
        internal static EditionPane accessEditionPane(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.editionPane;
        }
        
        internal static bool accessSaveProjectGenerator(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.saveProjectGenerator();
        }
        
        internal static bool accessSaveAsProjectGenerator(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.saveAsProjectGenerator();
        }
        
        internal static bool accessCloseProjectGenerator(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.closeProjectGenerator();
        }
        
        internal static es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferencesPane accessUserPreferencesPane(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.userPreferencesPane;
        }
        
        /// <summary>
        /// Shows the preferences pane in a resizable OK/Cancel dialog titled with the preferences
        /// tooltip text and waits until it closes. Closing the window leaves the option pane's
        /// value null, which is reported as CANCEL_OPTION; otherwise the chosen button's Integer
        /// value is returned.
        /// </summary>
        protected internal virtual int showPreferencesDialog(es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferencesPane panel)
        {
            javax.swing.JOptionPane jOptionPane = new javax.swing.JOptionPane(panel, javax.swing.JOptionPane.PLAIN_MESSAGE, javax.swing.JOptionPane.OK_CANCEL_OPTION, null);
            javax.swing.JDialog jDialog = jOptionPane.createDialog(this, properties.getValue("EDIT_MENU.PREFERENCES.TIP"));
            jDialog.setResizable(true);
            jDialog.pack();
            jDialog.setVisible(true);
            // A null value means the dialog was dismissed without a button, so the unboxing cast
            // below is skipped.
            if (jOptionPane.getValue() == null)
            {
                return javax.swing.JOptionPane.CANCEL_OPTION;
            }
            else
            {
                return ((java.lang.Integer) jOptionPane.getValue()).intValue();
            }
        }
        
        internal static es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences accessUserPreferences(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.userPreferences;
        }
        
        internal static void accessAddEIAgent(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            simpleAgentBuilderGUI.addEIAgent();
        }
        
        internal static void accessAddTask(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            simpleAgentBuilderGUI.addTask();
        }
        
        internal static void accessAddScene(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            simpleAgentBuilderGUI.addScene();
        }
        
        internal static void accessAddTransition(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            simpleAgentBuilderGUI.addTransition();
        }
        
        internal static void accessAddConstantClass(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            simpleAgentBuilderGUI.addConstantClass();
        }
        
        internal static void accessAddPackage(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            simpleAgentBuilderGUI.addPackage();
        }
        
        internal static void accessRemoveCurrentElement(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            simpleAgentBuilderGUI.removeCurrentElement();
        }
        
        internal static void accessGenerateCode(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            simpleAgentBuilderGUI.generateCode();
        }
        
        /// <summary>
        /// Starts code generation on a separate CodeGenerationThread given this frame, so the
        /// caller is not held while it runs; with no project open nothing happens.
        /// </summary>
        private void generateCode()
        {
            if (projectGenerator == null)
            {
                return;
            }
            CodeGenerationThread codeGenerationThread = new CodeGenerationThread(this);
            codeGenerationThread.start();
        }
        
        /// <summary>
        /// Removes the selected tree element from the project and the tree. Agents, tasks, scenes
        /// and transitions are taken out of their project list; a constant class is put in a
        /// one-element list so the same removal path applies, and the project's constant class is
        /// then cleared; a package only has its tree node removed. Any other selection, no
        /// selection or no project does nothing.
        /// </summary>
        private void removeCurrentElement()
        {
            bool isConstantClass = false;
            if (projectGenerator == null)
            {
                return;
            }
            if (currentElement == null)
            {
                return;
            }
            object elements = null;
            if (currentElement is EIAgentGenerator)
            {
                elements = projectGenerator.getAgents();
            }
            else if (currentElement is TaskGenerator)
            {
                elements = projectGenerator.getTasks();
            }
            else if (currentElement is SceneGenerator)
            {
                elements = projectGenerator.getScenes();
            }
            else if (currentElement is TransitionGenerator)
            {
                elements = projectGenerator.getTransitions();
            }
            else if (currentElement is ConstantClassGenerator)
            {
                // Wrapping the single constant class in a list lets it share the
                // remove-then-update code with the collections above.
                elements = new java.util.ArrayList();
                ((java.util.List) elements).add(projectGenerator.getConstantClass());
                isConstantClass = true;
            }
            else if (currentElement is ClassPackage)
            {
                // Packages are not held in any project list, so elements stays null and only the
                // tree changes.
                projectTreeModel.removeClassPackageTreeNode((ClassPackage) currentElement);
            }
            if (elements != null)
            {
                // List.remove returns false when the element is not in the list, and then the tree
                // and the editor are left as they are.
                if (((java.util.List) elements).remove(currentElement))
                {
                    projectTreeModel.removeElement(currentElement);
                    // Clears the edit pane so it no longer shows the removed element.
                    editionPane.editElement(null);
                }
            }
            // Set only in the constant-class branch, so other removals leave the project's
            // constant class as it was.
            if (isConstantClass)
            {
                projectGenerator.setConstantClass(null);
            }
        }
        
        /// <summary>
        /// Asks for a package name, offering the current package as the default text, and adds a
        /// package node with the answer to the tree; the project itself is not changed here.
        /// </summary>
        private void addPackage()
        {
            string packageName = javax.swing.JOptionPane.showInputDialog(this, "package?", currentClassPackage);
            projectTreeModel.addClassPackageTreeNode(new ClassPackage(packageName));
        }
        
        /// <summary>
        /// Creates the constant class only when a project is open and it has none, so a project
        /// holds at most one. It gets the bare prefix as its name, with no number, and is placed in
        /// the current package.
        /// </summary>
        private void addConstantClass()
        {
            if (projectGenerator != null && projectGenerator.getConstantClass() == null)
            {
                ConstantClassGenerator constantClassGenerator = new ConstantClassGenerator();
                constantClassGenerator.setProject(projectGenerator);
                constantClassGenerator.setClassPackage(currentClassPackage);
                constantClassGenerator.setClassName(properties.getValue("CONSTANT_CLASS.PREFIX"));
                projectGenerator.setConstantClass(constantClassGenerator);
                projectTreeModel.addClassGenerator(constantClassGenerator);
            }
        }
        
        /// <summary>
        /// Adds a transition generator to the open project. Its name is the prefix followed by the
        /// list size before adding: with 2 transitions already present the new one gets the prefix
        /// plus "2". It is then appended to the list and shown in the tree.
        /// </summary>
        private void addTransition()
        {
            if (projectGenerator != null)
            {
                TransitionGenerator transitionGenerator = new TransitionGenerator();
                transitionGenerator.setProject(projectGenerator);
                transitionGenerator.setClassPackage(currentClassPackage);
                // The size is read before the add on the next line, so the first transition is
                // numbered 0.
                transitionGenerator.setClassName("" + properties.getValue("TRANSITION_PERF.PREFIX") + java.lang.Integer.toString(projectGenerator.getTransitions().size()));
                projectGenerator.getTransitions().add(transitionGenerator);
                projectTreeModel.addClassGenerator(transitionGenerator);
            }
        }
        
        /// <summary>
        /// Same steps as addTransition, for scenes: with 0 scenes the first is named with the scene
        /// prefix plus "0".
        /// </summary>
        private void addScene()
        {
            if (projectGenerator != null)
            {
                SceneGenerator sceneGenerator = new SceneGenerator();
                sceneGenerator.setProject(projectGenerator);
                sceneGenerator.setClassPackage(currentClassPackage);
                sceneGenerator.setClassName("" + properties.getValue("SCENE_PERF.PREFIX") + java.lang.Integer.toString(projectGenerator.getScenes().size()));
                projectGenerator.getScenes().add(sceneGenerator);
                projectTreeModel.addClassGenerator(sceneGenerator);
            }
        }
        
        /// <summary>
        /// Same steps as addTransition, for tasks: with 3 tasks the new one gets the task prefix
        /// plus "3".
        /// </summary>
        private void addTask()
        {
            if (projectGenerator != null)
            {
                TaskGenerator taskGenerator = new TaskGenerator();
                taskGenerator.setProject(projectGenerator);
                taskGenerator.setClassPackage(currentClassPackage);
                taskGenerator.setClassName("" + properties.getValue("TASK.PREFIX") + java.lang.Integer.toString(projectGenerator.getTasks().size()));
                projectGenerator.getTasks().add(taskGenerator);
                projectTreeModel.addClassGenerator(taskGenerator);
            }
        }
        
        /// <summary>
        /// Same steps as addTransition, for agents, using the agent prefix and the size of the
        /// agent list.
        /// </summary>
        private void addEIAgent()
        {
            if (projectGenerator != null)
            {
                EIAgentGenerator eIAgentGenerator = new EIAgentGenerator();
                eIAgentGenerator.setProject(projectGenerator);
                eIAgentGenerator.setClassPackage(currentClassPackage);
                eIAgentGenerator.setClassName("" + properties.getValue("EIAGENT.PREFIX") + java.lang.Integer.toString(projectGenerator.getAgents().size()));
                projectGenerator.getAgents().add(eIAgentGenerator);
                projectTreeModel.addClassGenerator(eIAgentGenerator);
            }
        }
        
        /// <summary>
        /// Asks whether to save before the project is dropped. Yes closes only if the save
        /// succeeds, No closes without saving, and Cancel or closing the dialog keeps the project.
        /// Returns true when there is nothing left open, including when no project was open, so
        /// callers go on only on true.
        /// </summary>
        private bool closeProjectGenerator()
        {
            if (projectGenerator == null)
            {
                return true;
            }
            int option = javax.swing.JOptionPane.showConfirmDialog(this, "Do you want to save the current file?", "Warning", javax.swing.JOptionPane.YES_NO_CANCEL_OPTION);
            bool closed = false;
            switch (option)
            {
                case javax.swing.JOptionPane.YES_OPTION:
                    // A cancelled or failed save returns false, which keeps the project open.
                    closed = saveProjectGenerator();
                    break;
                case javax.swing.JOptionPane.NO_OPTION:
                    closed = true;
                    break;
                case javax.swing.JOptionPane.CLOSED_OPTION:
                case javax.swing.JOptionPane.CANCEL_OPTION:
                    closed = false;
                    break;
            }
            if (closed)
            {
                // Clearing the project also resets the selection, the tree and the edit panes
                // through setProjectGenerator.
                setProjectGenerator(null);
                updateTitle();
            }
            return closed;
        }
        
        /// <summary>
        /// Lets the user pick a file and saves the project there; on success the file becomes the
        /// project's file and the title shows its path. Cancelling the chooser gives a null file,
        /// which saveProjectGenerator(File) rejects, so the result is false. With no project it
        /// returns true without asking.
        /// </summary>
        private bool saveAsProjectGenerator()
        {
            if (projectGenerator == null)
            {
                return true;
            }
            string label = properties.getValue("FILE_CHOOSER.SAVE.LABEL");
            es.quatavan.welvinia.renvilor.gui.FileFilterByExtension fileFilterByExtension = new es.quatavan.welvinia.renvilor.gui.FileFilterByExtension(properties.getValue("FILE_CHOOSER.SAVE.SUFIX"), properties.getValue("FILE_CHOOSER.SAVE.SUFIX_HELP"));
            java.io.File file = chooseFile(label, fileFilterByExtension);
            if (saveProjectGenerator(file))
            {
                projectGeneratorFile = file;
                updateTitle();
            }
            else
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Saves to the remembered file, or falls back to Save As when the project has never been
        /// saved; true means saved or nothing to save.
        /// </summary>
        private bool saveProjectGenerator()
        {
            if (projectGenerator == null)
            {
                return true;
            }
            if (projectGeneratorFile == null)
            {
                return saveAsProjectGenerator();
            }
            else
            {
                return saveProjectGenerator(projectGeneratorFile);
            }
        }
        
        /// <summary>
        /// Replaces the current project with a fresh one, after closeProjectGenerator has given the
        /// user the chance to save or cancel. The default directories sit under the user's home
        /// folder in a folder named after the project: a home of /home/u and the prefix "Project"
        /// give /home/u/Project on a system that uses "/" as separator.
        /// </summary>
        private bool newProjectGenerator()
        {
            if (!closeProjectGenerator())
            {
                return false;
            }
            // This local variable hides the field until setProjectGenerator assigns it.
            ProjectGenerator projectGenerator = new ProjectGenerator();
            projectGenerator.setName(properties.getValue("PROJECT_GENERATOR.PREFIX"));
            projectGenerator.setDirectories(new ProjectDirectoryStructure());
            projectGenerator.getDirectories().setDefaultDirectories(new java.io.File("" + java.lang.System.getProperty("user.home") + java.lang.System.getProperty("file.separator") + projectGenerator.getName()));
            setProjectGenerator(projectGenerator);
            // Without a file, the first Save on this project goes to Save As.
            projectGeneratorFile = null;
            updateTitle();
            return true;
        }
        
        /// <summary>
        /// Opens a project from an XML file; a null file makes the user pick one. Closing the
        /// current project comes first, so if the user then cancels the chooser no project is open.
        /// Parse errors, a root element that does not convert, and failures while installing the
        /// project each show an error dialog and return false. On success the file is remembered,
        /// the title updated and the path added to the recent-file list, which is saved.
        /// </summary>
        private bool openProjectGenerator(java.io.File file)
        {
            if (!closeProjectGenerator())
            {
                return false;
            }
            if (file == null)
            {
                string label = properties.getValue("FILE_CHOOSER.OPEN.LABEL");
                es.quatavan.welvinia.renvilor.gui.FileFilterByExtension fileFilterByExtension = new es.quatavan.welvinia.renvilor.gui.FileFilterByExtension(properties.getValue("FILE_CHOOSER.OPEN.SUFIX"), properties.getValue("FILE_CHOOSER.OPEN.SUFIX_HELP"));
                file = chooseFile(label, fileFilterByExtension);
            }
            if (file == null)
            {
                return false;
            }
            ProjectGenerator projectGenerator;
            try
            {
                org.jdom.input.SAXBuilder saxBuilder = new org.jdom.input.SAXBuilder();
                // These two SAX features turn off external general and parameter entities for this
                // parse.
                saxBuilder.setFeature("http://xml.org/sax/features/external-general-entities", false);
                saxBuilder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
                org.jdom.Document document = saxBuilder.build(file);
                org.jdom.Element element = document.getRootElement();
                // A null result means the XML parsed but did not describe a project, which is
                // reported as an invalid file rather than as an exception.
                projectGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml.ProjectGeneratorXML.toProjectGenerator(element);
                if (projectGenerator == null)
                {
                    javax.swing.JOptionPane.showMessageDialog(this, properties.getValue("INVALID_FILE", new object[] { file }), properties.getValue("INVALID_FILE_TITLE"), javax.swing.JOptionPane.ERROR_MESSAGE);
                    return false;
                }
            }
            catch (System.Exception exception)
            {
                // The message is built from the file and the caught exception as arguments of the
                // CAN_NOT_OPEN_FILE text.
                javax.swing.JOptionPane.showMessageDialog(this, properties.getValue("CAN_NOT_OPEN_FILE", new object[] { file, exception }), properties.getValue("CAN_NOT_OPEN_FILE_TITLE"), javax.swing.JOptionPane.ERROR_MESSAGE);
                return false;
            }
            try
            {
                setProjectGenerator(projectGenerator);
                projectGeneratorFile = file;
                // This is the file's own path, not its folder; chooseFile later passes it to the
                // chooser as its start folder.
                workingDir = file.getAbsolutePath();
                updateTitle();
                ((es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.FileList) userPreferences.getPreferenceByClassName("FileList")).addFile(file.getAbsolutePath());
                userPreferences.save();
            }
            catch (System.Exception exception)
            {
                javax.swing.JOptionPane.showMessageDialog(this, properties.getValue("CAN_NOT_OPEN_FILE", new object[] { file, exception }), properties.getValue("CAN_NOT_OPEN_FILE_TITLE"), javax.swing.JOptionPane.ERROR_MESSAGE);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Ends the whole process with status 0, but only once closeProjectGenerator reports the
        /// project closed; a cancelled save prompt keeps the application running.
        /// </summary>
        private void closeSimpleAgentBuilder()
        {
            if (!closeProjectGenerator())
            {
                return;
            }
            java.lang.System.exit(0);
        }
        
        /// <summary>
        /// Registers this frame on each of the given edit panes; the three listener callbacks at
        /// the end of the class have empty bodies.
        /// </summary>
        public virtual void listenEditPanes(EditPane[] editPanes)
        {
            for (int i = 0; i < editPanes.Length; i++)
            {
                editPanes[i].addListener(this);
            }
        }
        
        /// <summary>
        /// Builds the window after the constructor has made the listeners, tree model, edition pane
        /// and log pane, all of which are used here. The layout nests a left/right split of tree
        /// and edit pane inside a top/bottom split with the log pane, with divider positions taken
        /// from the screen size.
        /// </summary>
        private void initGUI()
        {
            initMenuBar();
            initToolBar();
            projectTree = new javax.swing.JTree(projectTreeModel);
            // The popup menu object is not kept in a field; it is built with the tree passed in.
            new ProjectTreePopupMenu(projectTree);
            projectTree.setCellRenderer(new ProjectTreeCellRenderer());
            projectTree.setShowsRootHandles(true);
            // Only one node can be selected at a time, so the selection listener reads a single
            // last-selected node.
            projectTree.getSelectionModel().setSelectionMode(javax.swing.tree.TreeSelectionModel.__Fields.SINGLE_TREE_SELECTION);
            projectTreeSelectionListener = new ProjectTreeSelectionListener(this);
            projectTree.addTreeSelectionListener(projectTreeSelectionListener);
            javax.swing.JScrollPane jScrollPane = new javax.swing.JScrollPane(projectTree);
            javax.swing.JSplitPane horizontalSplitPane = new javax.swing.JSplitPane(javax.swing.JSplitPane.HORIZONTAL_SPLIT, jScrollPane, editionPane);
            javax.swing.JSplitPane verticalSplitPane = new javax.swing.JSplitPane(javax.swing.JSplitPane.VERTICAL_SPLIT, horizontalSplitPane, logPane);
            java.awt.Toolkit toolkit = getToolkit();
            java.awt.Dimension screenSize = toolkit.getScreenSize();
            // Dividers are placed by screen fraction: on a 1920 by 1080 screen the log split sits
            // at 702 pixels from the top and the tree split at 672 pixels from the left.
            verticalSplitPane.setDividerLocation((int) (screenSize.getHeight() * 0.65));
            horizontalSplitPane.setDividerLocation((int) (screenSize.getWidth() * 0.35));
            horizontalSplitPane.setOneTouchExpandable(true);
            verticalSplitPane.setOneTouchExpandable(true);
            getContentPane().add(verticalSplitPane);
            userPreferencesPane = new es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferencesPane(userPreferences);
            // The close button does not dispose the frame by itself; window events go to the
            // GuiWindowAdapter added next.
            setDefaultCloseOperation(javax.swing.WindowConstants.__Fields.DO_NOTHING_ON_CLOSE);
            addWindowListener(new GuiWindowAdapter(this));
        }
        
        /// <summary>
        /// Builds the frame title from the caption text and a fixed marker, adding the project
        /// file's path only when the project has a file.
        /// </summary>
        private void updateTitle()
        {
            string title = properties.getValue("FRAME_CAPTION.TEXT") + " $Revision: 1.25.2.1 $ :";
            if (projectGeneratorFile != null)
            {
                title = title + projectGeneratorFile.getPath();
            }
            setTitle(title);
        }
        
        /// <summary>
        /// Installs a project, or null for none, as the single place where the project changes. The
        /// selection and the modified flag are reset, the tree model and every edit pane are given
        /// the new project and the editor is cleared, so no view keeps the old one. Needs
        /// projectTreeModel and editionPane to exist already.
        /// </summary>
        private void setProjectGenerator(ProjectGenerator projectGenerator)
        {
            this.projectGenerator = projectGenerator;
            currentElement = null;
            currentClassPackage = null;
            isProjectModified = false;
            projectTreeModel.setProjectGenerator(projectGenerator);
            editionPane.setProjectGeneratorToEditPanes(projectGenerator);
            editionPane.editElement(null);
        }
        
        /// <summary>
        /// Builds the frame in a fixed order: the properties bundle and preferences come first
        /// because the menus, toolbar and panes read them, the listeners exist before initGUI
        /// attaches them to components, and both the tree model and this frame listen to the edit
        /// panes. The last call puts the frame in the no-project state.
        /// </summary>
        public SimpleAgentBuilderGUI()
            : base()
        {
            imageResource = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.getInstance();
            // The bundle is created for this object's runtime class.
            properties = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
            userPreferences = new es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences();
            // Read here into a field; it is not used elsewhere in this class.
            paneBehaviour = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.PaneBehaviour) userPreferences.getPreferenceByClassName("PaneBehaviour");
            projectTreeModel = new ProjectTreeModel(null);
            guiActionListener = new GUIActionListener(this);
            recentFilesMenuListener = new RecentFilesMenuListener(this);
            editionPane = new EditionPane(userPreferences);
            logPane = new LogPane(userPreferences);
            // The tree model registers on the same edit panes as the frame does on the next line.
            projectTreeModel.listenEditPanes(editionPane.getEditPanes());
            listenEditPanes(editionPane.getEditPanes());
            initGUI();
            updateTitle();
            setIconImage(new javax.swing.ImageIcon(properties.getResource("ABUILDER_ICON")).getImage());
            setProjectGenerator(null);
        }
        
        /// <summary>
        /// Builds the File, Edit, Add, Generate and Help menus. Each item gets its label, icon,
        /// tooltip and action command from the properties bundle and the shared GUIActionListener,
        /// so a command string changed in the bundle changes both the item and the branch that
        /// handles it. The recent-files submenu is filled from the saved FileList and stays
        /// registered on it.
        /// </summary>
        private void initMenuBar()
        {
            javax.swing.JMenuBar jMenuBar = new javax.swing.JMenuBar();
            javax.swing.JMenu jMenu = new javax.swing.JMenu(properties.getValue("FILE_MENU.LABEL"));
            javax.swing.ImageIcon imageIcon = new javax.swing.ImageIcon(properties.getResource("NEW_PROJECT.ICON"));
            javax.swing.JMenuItem jMenuItem = new javax.swing.JMenuItem(properties.getValue("FILE_MENU.NEW_PROJECT.LABEL"), imageIcon);
            jMenuItem.setActionCommand(properties.getValue("FILE_MENU.NEW_PROJECT.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("FILE_MENU.NEW_PROJECT.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            imageIcon = new javax.swing.ImageIcon(properties.getResource("OPEN.ICON"));
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("FILE_MENU.OPEN.LABEL"), imageIcon);
            jMenuItem.setActionCommand(properties.getValue("FILE_MENU.OPEN.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("FILE_MENU.OPEN.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.FileList fileList = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.FileList) userPreferences.getPreferenceByClassName("FileList");
            string recentLabel = properties.getValue("FILE_MENU.OPEN_RECENT.LABEL");
            RecentFilesMenu recentFilesMenu = new RecentFilesMenu(recentLabel, fileList.getList(), recentFilesMenuListener);
            imageIcon = new javax.swing.ImageIcon(properties.getResource("OPEN.ICON"));
            recentFilesMenu.setIcon(imageIcon);
            recentFilesMenu.setToolTipText(properties.getValue("FILE_MENU.OPEN_RECENT.TIP"));
            // Registering on the FileList keeps this submenu in step when opening or saving adds a
            // path.
            fileList.addListener(recentFilesMenu);
            jMenu.add(recentFilesMenu);
            jMenu.addSeparator();
            imageIcon = new javax.swing.ImageIcon(properties.getResource("SAVE.ICON"));
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("FILE_MENU.SAVE.LABEL"), imageIcon);
            jMenuItem.setActionCommand(properties.getValue("FILE_MENU.SAVE.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("FILE_MENU.SAVE.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            imageIcon = new javax.swing.ImageIcon(properties.getResource("SAVE_AS.ICON"));
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("FILE_MENU.SAVE_AS.LABEL"), imageIcon);
            jMenuItem.setActionCommand(properties.getValue("FILE_MENU.SAVE_AS.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("FILE_MENU.SAVE_AS.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            // Close and Exit have no icon, unlike the other File items.
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("FILE_MENU.CLOSE_PROJECT.LABEL"));
            jMenuItem.setActionCommand(properties.getValue("FILE_MENU.CLOSE_PROJECT.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("FILE_MENU.CLOSE_PROJECT.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            jMenu.addSeparator();
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("FILE_MENU.EXIT.LABEL"));
            jMenuItem.setActionCommand(properties.getValue("FILE_MENU.EXIT.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("FILE_MENU.EXIT.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            jMenuBar.add(jMenu);
            jMenu = new javax.swing.JMenu(properties.getValue("EDIT_MENU.LABEL"));
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("EDIT_MENU.PREFERENCES.LABEL"));
            jMenuItem.setActionCommand(properties.getValue("EDIT_MENU.PREFERENCES.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("EDIT_MENU.PREFERENCES.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            jMenuBar.add(jMenu);
            jMenu = new javax.swing.JMenu(properties.getValue("ADD_MENU.LABEL"));
            imageIcon = new javax.swing.ImageIcon(properties.getResource("EIAGENT.ICON"));
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("ADD_MENU.ADD_EIAGENT.LABEL"), imageIcon);
            jMenuItem.setActionCommand(properties.getValue("ADD_MENU.ADD_EIAGENT.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("ADD_MENU.ADD_EIAGENT.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            imageIcon = new javax.swing.ImageIcon(properties.getResource("TASK.ICON"));
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("ADD_MENU.ADD_TASK.LABEL"), imageIcon);
            jMenuItem.setActionCommand(properties.getValue("ADD_MENU.ADD_TASK.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("ADD_MENU.ADD_TASK.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            imageIcon = new javax.swing.ImageIcon(properties.getResource("SCENE_PERF.ICON"));
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("ADD_MENU.ADD_SCENEPERF.LABEL"), imageIcon);
            jMenuItem.setActionCommand(properties.getValue("ADD_MENU.ADD_SCENEPERF.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("ADD_MENU.ADD_SCENEPERF.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            imageIcon = new javax.swing.ImageIcon(properties.getResource("TRANSITION_PERF.ICON"));
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("ADD_MENU.ADD_TRANSITIONPERF.LABEL"), imageIcon);
            jMenuItem.setActionCommand(properties.getValue("ADD_MENU.ADD_TRANSITIONPERF.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("ADD_MENU.ADD_TRANSITIONPERF.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            imageIcon = new javax.swing.ImageIcon(properties.getResource("CONSTANTCLASS.ICON"));
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("ADD_MENU.ADD_CONSTANTCLASS.LABEL"), imageIcon);
            jMenuItem.setActionCommand(properties.getValue("ADD_MENU.ADD_CONSTANTCLASS.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("ADD_MENU.ADD_CONSTANTCLASS.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            imageIcon = new javax.swing.ImageIcon(properties.getResource("PACKAGE.ICON"));
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("ADD_MENU.ADD_PACKAGE.LABEL"), imageIcon);
            jMenuItem.setActionCommand(properties.getValue("ADD_MENU.ADD_PACKAGE.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("ADD_MENU.ADD_PACKAGE.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            imageIcon = new javax.swing.ImageIcon(properties.getResource("REMOVE_ELEMENT.ICON"));
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("ADD_MENU.REMOVE_ELEMENT.LABEL"), imageIcon);
            jMenuItem.setActionCommand(properties.getValue("ADD_MENU.REMOVE_ELEMENT.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("ADD_MENU.REMOVE_ELEMENT.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            jMenuBar.add(jMenu);
            jMenu = new javax.swing.JMenu(properties.getValue("GENERATE_MENU.LABEL"));
            imageIcon = new javax.swing.ImageIcon(properties.getResource("GENERATE_CODE.ICON"));
            jMenuItem = new javax.swing.JMenuItem(properties.getValue("GENERATE_MENU.PROJECT_CODE.LABEL"), imageIcon);
            jMenuItem.setActionCommand(properties.getValue("GENERATE_MENU.PROJECT_CODE.COMMAND"));
            jMenuItem.setToolTipText(properties.getValue("GENERATE_MENU.PROJECT_CODE.TIP"));
            jMenuItem.addActionListener(guiActionListener);
            jMenu.add(jMenuItem);
            jMenuBar.add(jMenu);
            // The help menu is kept in a field; its about text and help index page are set below.
            helpMenu = new es.quatavan.welvinia.renvilor.gui.HelpMenu();
            jMenuBar.add(helpMenu);
            string className = ikvm.runtime.Util.getClassFromObject(this).getName();
            // Keeps the simple class name: for a.b.SimpleAgentBuilderGUI, LastIndexOf gives the
            // index of the last dot and the text after it remains; with no dot LastIndexOf gives
            // -1 and the whole name is kept.
            className = className.Substring(className.LastIndexOf('.') + 1);
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
            stringBuffer.append("\t");
            stringBuffer.append(className);
            stringBuffer.append("\n\n");
            stringBuffer.append(properties.getValue("ABOUT_MSG"));
            stringBuffer.append("\n\n");
            stringBuffer.append("$Revision: 1.25.2.1 $ $Date: 2010-03-17 09:32:18 $");
            stringBuffer.append("\n(c) 2002 - 2010 Sample Team, Sample Lab ( http://www.samplelab.example/)");
            helpMenu.setAboutMessage(stringBuffer.toString());
            helpMenu.setHelpIndex(properties.getValue("HELP_INDEX_PAGE"));
            setJMenuBar(jMenuBar);
        }
        
        /// <summary>
        /// Builds a toolbar that repeats the File, Add, remove and generate commands as icon
        /// buttons, using the same command strings and listener as the menus, so menu and toolbar
        /// trigger the same code. It has its own recent-files menu, also registered on the
        /// FileList.
        /// </summary>
        private void initToolBar()
        {
            javax.swing.JToolBar jToolBar = new javax.swing.JToolBar();
            javax.swing.JButton jButton = new javax.swing.JButton(new javax.swing.ImageIcon(properties.getResource("NEW_PROJECT.ICON")));
            jButton.setActionCommand(properties.getValue("FILE_MENU.NEW_PROJECT.COMMAND"));
            jButton.setToolTipText(properties.getValue("FILE_MENU.NEW_PROJECT.TIP"));
            jButton.addActionListener(guiActionListener);
            jToolBar.add(jButton);
            jButton = new javax.swing.JButton(new javax.swing.ImageIcon(properties.getResource("OPEN.ICON")));
            jButton.setActionCommand(properties.getValue("FILE_MENU.OPEN.COMMAND"));
            jButton.setToolTipText(properties.getValue("FILE_MENU.OPEN.TIP"));
            jButton.addActionListener(guiActionListener);
            jToolBar.add(jButton);
            es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.FileList fileList = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.FileList) userPreferences.getPreferenceByClassName("FileList");
            string recentLabel = properties.getValue("FILE_MENU.OPEN_RECENT.LABEL");
            RecentFilesMenu recentFilesMenu = new RecentFilesMenu(recentLabel, fileList.getList(), recentFilesMenuListener);
            // This second recent-files menu is a separate object, so both it and the File submenu
            // are updated when the list changes.
            fileList.addListener(recentFilesMenu);
            recentFilesMenu.setIcon(new javax.swing.ImageIcon(properties.getResource("OPEN.ICON")));
            jToolBar.add(recentFilesMenu);
            jButton = new javax.swing.JButton(new javax.swing.ImageIcon(properties.getResource("SAVE.ICON")));
            jButton.setActionCommand(properties.getValue("FILE_MENU.SAVE.COMMAND"));
            jButton.setToolTipText(properties.getValue("FILE_MENU.SAVE.TIP"));
            jButton.addActionListener(guiActionListener);
            jToolBar.add(jButton);
            jButton = new javax.swing.JButton(new javax.swing.ImageIcon(properties.getResource("SAVE_AS.ICON")));
            jButton.setActionCommand(properties.getValue("FILE_MENU.SAVE_AS.COMMAND"));
            jButton.setToolTipText(properties.getValue("FILE_MENU.SAVE_AS.TIP"));
            jButton.addActionListener(guiActionListener);
            jToolBar.add(jButton);
            jToolBar.addSeparator();
            jButton = new javax.swing.JButton(new javax.swing.ImageIcon(properties.getResource("EIAGENT.ICON")));
            jButton.setActionCommand(properties.getValue("ADD_MENU.ADD_EIAGENT.COMMAND"));
            jButton.setToolTipText(properties.getValue("ADD_MENU.ADD_EIAGENT.TIP"));
            jButton.addActionListener(guiActionListener);
            jToolBar.add(jButton);
            jButton = new javax.swing.JButton(new javax.swing.ImageIcon(properties.getResource("TASK.ICON")));
            jButton.setActionCommand(properties.getValue("ADD_MENU.ADD_TASK.COMMAND"));
            jButton.setToolTipText(properties.getValue("ADD_MENU.ADD_TASK.TIP"));
            jButton.addActionListener(guiActionListener);
            jToolBar.add(jButton);
            jButton = new javax.swing.JButton(new javax.swing.ImageIcon(properties.getResource("SCENE_PERF.ICON")));
            jButton.setActionCommand(properties.getValue("ADD_MENU.ADD_SCENEPERF.COMMAND"));
            jButton.setToolTipText(properties.getValue("ADD_MENU.ADD_SCENEPERF.TIP"));
            jButton.addActionListener(guiActionListener);
            jToolBar.add(jButton);
            jButton = new javax.swing.JButton(new javax.swing.ImageIcon(properties.getResource("TRANSITION_PERF.ICON")));
            jButton.setActionCommand(properties.getValue("ADD_MENU.ADD_TRANSITIONPERF.COMMAND"));
            jButton.setToolTipText(properties.getValue("ADD_MENU.ADD_TRANSITIONPERF.TIP"));
            jButton.addActionListener(guiActionListener);
            jToolBar.add(jButton);
            jButton = new javax.swing.JButton(new javax.swing.ImageIcon(properties.getResource("CONSTANTCLASS.ICON")));
            jButton.setActionCommand(properties.getValue("ADD_MENU.ADD_CONSTANTCLASS.COMMAND"));
            jButton.setToolTipText(properties.getValue("ADD_MENU.ADD_CONSTANTCLASS.TIP"));
            jButton.addActionListener(guiActionListener);
            jToolBar.add(jButton);
            jButton = new javax.swing.JButton(new javax.swing.ImageIcon(properties.getResource("PACKAGE.ICON")));
            jButton.setActionCommand(properties.getValue("ADD_MENU.ADD_PACKAGE.COMMAND"));
            jButton.setToolTipText(properties.getValue("ADD_MENU.ADD_PACKAGE.TIP"));
            jButton.addActionListener(guiActionListener);
            jToolBar.add(jButton);
            jToolBar.addSeparator();
            jButton = new javax.swing.JButton(new javax.swing.ImageIcon(properties.getResource("REMOVE_ELEMENT.ICON")));
            jButton.setActionCommand(properties.getValue("ADD_MENU.REMOVE_ELEMENT.COMMAND"));
            jButton.setToolTipText(properties.getValue("ADD_MENU.REMOVE_ELEMENT.TIP"));
            jButton.addActionListener(guiActionListener);
            jToolBar.add(jButton);
            jToolBar.addSeparator();
            jButton = new javax.swing.JButton(new javax.swing.ImageIcon(properties.getResource("GENERATE_CODE.ICON")));
            jButton.setActionCommand(properties.getValue("GENERATE_MENU.PROJECT_CODE.COMMAND"));
            jButton.setToolTipText(properties.getValue("GENERATE_MENU.PROJECT_CODE.TIP"));
            jButton.addActionListener(guiActionListener);
            jToolBar.add(jButton);
            // A fixed 10-pixel gap, then glue that pushes the logo button to the right end of the
            // toolbar.
            jToolBar.add(javax.swing.Box.createHorizontalStrut(10));
            // The logo button has no action listener or action command, so clicking it runs
            // nothing in this class.
            jButton = new javax.swing.JButton(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.getInstance().getImageIcon(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.UDTLOGO));
            jButton.setMargin(new java.awt.Insets(0, 0, 0, 0));
            jButton.setToolTipText("Sample Lab");
            jToolBar.add(javax.swing.Box.createHorizontalGlue());
            jToolBar.add(jButton);
            // The toolbar goes to the top edge of the content pane; initGUI then adds the split
            // panes to the content pane without a position.
            getContentPane().add(jToolBar, "North");
        }
        
        /// <summary>
        /// Writes the project as XML to the given file; a null file, as from a cancelled chooser,
        /// returns false. The path is added to the recent-file list and preferences are saved
        /// before the write, so it is listed whether or not the write succeeds. Success is a null
        /// result from Files.write.
        /// </summary>
        private bool saveProjectGenerator(java.io.File file)
        {
            if (file == null)
            {
                return false;
            }
            ((es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.FileList) userPreferences.getPreferenceByClassName("FileList")).addFile(file.getAbsolutePath());
            userPreferences.save();
            org.jdom.Element element = es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml.ProjectGeneratorXML.toElement(projectGenerator);
            return Files.write(file, element) == null;
        }
        
        /// <summary>
        /// Shows a file chooser starting in workingDir with an optional filter; a null title
        /// becomes a fixed default text, used as the title and approve-button text. Returns the
        /// chosen file, or null when the user cancels or closes the dialog. Only an approval moves
        /// workingDir to the chooser's current folder.
        /// </summary>
        private java.io.File chooseFile(string title, javax.swing.filechooser.FileFilter filter)
        {
            string defaultTitle = "Select a file";
            if (title == null)
            {
                title = defaultTitle;
            }
            javax.swing.JFileChooser jFileChooser = new javax.swing.JFileChooser();
            if (workingDir != null)
            {
                jFileChooser.setCurrentDirectory(new java.io.File(workingDir));
            }
            if (filter != null)
            {
                jFileChooser.setFileFilter(filter);
            }
            int option = jFileChooser.showDialog(this, title);
            java.io.File file;
            if (option == javax.swing.JFileChooser.APPROVE_OPTION)
            {
                file = jFileChooser.getSelectedFile();
                workingDir = jFileChooser.getCurrentDirectory().toString();
            }
            else
            {
                file = null;
            }
            return file;
        }
        
        /// <summary>
        /// Builds the frame and then opens the project at the given path; a failed open leaves the
        /// frame empty after its error dialog.
        /// </summary>
        public SimpleAgentBuilderGUI(string pathname)
            : this()
        {
            java.io.File file = new java.io.File(pathname);
            openProjectGenerator(file);
        }
        
        /// <summary>
        /// Builds the frame and installs a project held in memory; projectGeneratorFile stays null,
        /// so the first Save asks for a file.
        /// </summary>
        public SimpleAgentBuilderGUI(ProjectGenerator projectGenerator)
            : this()
        {
            setProjectGenerator(projectGenerator);
        }
        
        /// <summary>
        /// Returns the project's electronic institution, or null when no project is open, the
        /// project has no institution path, or loading yields nothing; only the last case shows an
        /// error dialog.
        /// </summary>
        private es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution openEInstitutionSpecification()
        {
            if (projectGenerator == null)
            {
                return null;
            }
            if (projectGenerator.getEInstitutionPath() == null)
            {
                return null;
            }
            es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution electronicInstitution = projectGenerator.getEInstitution();
            if (electronicInstitution == null)
            {
                javax.swing.JOptionPane.showMessageDialog(this, properties.getValue("EINSTITUTION_FILE_ERROR.MESSAGE"), properties.getValue("ERROR.MESSAGE"), javax.swing.JOptionPane.ERROR_MESSAGE);
                return null;
            }
            return electronicInstitution;
        }
        
        /// <summary>
        /// Edit-pane callbacks; the bodies are empty, so events from the panes change nothing in
        /// this frame.
        /// </summary>
        public virtual void dataChanged(EditPane editPane, object @object)
        {
        }
        
        public virtual void dataStored(EditPane editPane, object @object)
        {
        }
        
        public virtual void paneUpdated(EditPane editPane, object @object)
        {
        }
        
        internal static javax.swing.JTree accessProjectTree(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.projectTree;
        }
        
        /// <summary>
        /// Sets the selected element and returns the same value.
        /// </summary>
        internal static object accessSetCurrentElement(SimpleAgentBuilderGUI simpleAgentBuilderGUI, object element)
        {
            simpleAgentBuilderGUI.currentElement = element;
            return element;
        }
        
        /// <summary>
        /// Sets the current package and returns the same value.
        /// </summary>
        internal static string accessSetCurrentClassPackage(SimpleAgentBuilderGUI simpleAgentBuilderGUI, string classPackage)
        {
            simpleAgentBuilderGUI.currentClassPackage = classPackage;
            return classPackage;
        }
        
        internal static ProjectTreeModel accessProjectTreeModel(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.projectTreeModel;
        }
        
        internal static object accessCurrentElement(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
        {
            return simpleAgentBuilderGUI.currentElement;
        }
        
        /// <summary>
        /// Sends each action command to one frame operation by comparing it, in order, with command
        /// strings read from the properties bundle on every event; the first equal value wins and
        /// an unknown command does nothing.
        /// </summary>
        internal sealed class GUIActionListener : java.awt.@event.ActionListener
        {
            internal SimpleAgentBuilderGUI gui;
            
            internal GUIActionListener(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
            {
                gui = simpleAgentBuilderGUI;
            }
            
            public void actionPerformed(java.awt.@event.ActionEvent actionEvent)
            {
                string command = actionEvent.getActionCommand();
                if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("FILE_MENU.NEW_PROJECT.COMMAND")))
                {
                    SimpleAgentBuilderGUI.accessNewProjectGenerator(gui);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("FILE_MENU.OPEN.COMMAND")))
                {
                    // A null file makes the open operation show the chooser; the editor is cleared
                    // afterwards whether the open succeeded or not.
                    SimpleAgentBuilderGUI.accessOpenProjectGenerator(gui, null);
                    SimpleAgentBuilderGUI.accessEditionPane(gui).editElement(null);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("FILE_MENU.SAVE.COMMAND")))
                {
                    SimpleAgentBuilderGUI.accessSaveProjectGenerator(gui);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("FILE_MENU.SAVE_AS.COMMAND")))
                {
                    SimpleAgentBuilderGUI.accessSaveAsProjectGenerator(gui);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("FILE_MENU.CLOSE_PROJECT.COMMAND")))
                {
                    SimpleAgentBuilderGUI.accessCloseProjectGenerator(gui);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("FILE_MENU.EXIT.COMMAND")))
                {
                    SimpleAgentBuilderGUI.accessCloseSimpleAgentBuilder(gui);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("EDIT_MENU.PREFERENCES.COMMAND")))
                {
                    // The dialog's result is ignored: preferences are saved after it closes,
                    // whether the user chose OK or Cancel.
                    gui.showPreferencesDialog(SimpleAgentBuilderGUI.accessUserPreferencesPane(gui));
                    SimpleAgentBuilderGUI.accessUserPreferences(gui).save();
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("ADD_MENU.ADD_EIAGENT.COMMAND")))
                {
                    SimpleAgentBuilderGUI.accessAddEIAgent(gui);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("ADD_MENU.ADD_TASK.COMMAND")))
                {
                    SimpleAgentBuilderGUI.accessAddTask(gui);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("ADD_MENU.ADD_SCENEPERF.COMMAND")))
                {
                    SimpleAgentBuilderGUI.accessAddScene(gui);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("ADD_MENU.ADD_TRANSITIONPERF.COMMAND")))
                {
                    SimpleAgentBuilderGUI.accessAddTransition(gui);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("ADD_MENU.ADD_CONSTANTCLASS.COMMAND")))
                {
                    SimpleAgentBuilderGUI.accessAddConstantClass(gui);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("ADD_MENU.ADD_PACKAGE.COMMAND")))
                {
                    SimpleAgentBuilderGUI.accessAddPackage(gui);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("ADD_MENU.REMOVE_ELEMENT.COMMAND")))
                {
                    SimpleAgentBuilderGUI.accessRemoveCurrentElement(gui);
                }
                else if (command.Equals(SimpleAgentBuilderGUI.accessProperties(gui).getValue("GENERATE_MENU.PROJECT_CODE.COMMAND")))
                {
                    // The log is cleared before the generation thread starts, so the log shows
                    // only the new run.
                    SimpleAgentBuilderGUI.accessLogPane(gui).clear();
                    SimpleAgentBuilderGUI.accessGenerateCode(gui);
                }
            }
        }
        
        /// <summary>
        /// Keeps the frame's current element and package in step with the tree selection and shows
        /// the selected element in the edition pane.
        /// </summary>
        internal sealed class ProjectTreeSelectionListener : javax.swing.@event.TreeSelectionListener
        {
            internal SimpleAgentBuilderGUI gui;
            
            internal ProjectTreeSelectionListener(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
            {
                gui = simpleAgentBuilderGUI;
            }
            
            public void valueChanged(javax.swing.@event.TreeSelectionEvent treeSelectionEvent)
            {
                // With single selection mode the last selected component is the only selected
                // node; the cast assumes the tree holds DefaultMutableTreeNode objects.
                javax.swing.tree.DefaultMutableTreeNode defaultMutableTreeNode = (javax.swing.tree.DefaultMutableTreeNode) SimpleAgentBuilderGUI.accessProjectTree(gui).getLastSelectedPathComponent();
                if (defaultMutableTreeNode == null)
                {
                    // An empty selection clears both values, so add actions use a null package and
                    // remove does nothing.
                    SimpleAgentBuilderGUI.accessSetCurrentElement(gui, null);
                    SimpleAgentBuilderGUI.accessSetCurrentClassPackage(gui, null);
                }
                else
                {
                    SimpleAgentBuilderGUI.accessSetCurrentElement(gui, defaultMutableTreeNode.getUserObject());
                    SimpleAgentBuilderGUI.accessSetCurrentClassPackage(gui, SimpleAgentBuilderGUI.accessProjectTreeModel(gui).getTreeNodeClassPackage(defaultMutableTreeNode));
                }
                // Passes the current element, null when nothing is selected, so the editor is
                // cleared in that case.
                SimpleAgentBuilderGUI.accessEditionPane(gui).editElement(SimpleAgentBuilderGUI.accessCurrentElement(gui));
            }
        }

        /// <summary>
        /// Handles clicks in either recent-files menu, which carry the file path as the action
        /// command.
        /// </summary>
        internal sealed class RecentFilesMenuListener : java.awt.@event.ActionListener
        {
            internal SimpleAgentBuilderGUI gui;
            
            internal RecentFilesMenuListener(SimpleAgentBuilderGUI simpleAgentBuilderGUI)
            {
                gui = simpleAgentBuilderGUI;
            }
            
            public void actionPerformed(java.awt.@event.ActionEvent actionEvent)
            {
                SimpleAgentBuilderGUI simpleAgentBuilderGUI = gui;
                // The command string is used directly as a path, so the file is opened without
                // showing the chooser.
                java.io.File file = new java.io.File(actionEvent.getActionCommand());
                SimpleAgentBuilderGUI.accessOpenProjectGenerator(simpleAgentBuilderGUI, file);
                SimpleAgentBuilderGUI.accessEditionPane(gui).editElement(null);
                // Preferences are saved again after the open, which has already saved them on
                // success.
                SimpleAgentBuilderGUI.accessUserPreferences(gui).save();
            }
        }
    }
}
