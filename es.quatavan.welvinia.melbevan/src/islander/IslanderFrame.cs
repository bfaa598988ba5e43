/*
 * Main editor window. The constructor loads its bundle, icons, factories and user preferences,
 * builds the menus and panes through initGUI, and then starts the backup timer; initGUI must run
 * first because the exit action it registers is configured right after. setSelectedElement sends
 * each selection to every registered listener (the tree, the graph pane and the inspect pane).
 * Edits come back through elementModified and modified, which set the modified flag and refresh
 * the title. The project, its file and the selection are held here and reset together when a new
 * project is set.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.action;
using es.quatavan.welvinia.melbevan.islander.gui;
using es.quatavan.welvinia.melbevan.islander.views;
using es.quatavan.welvinia.renvilor.properties;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// The Islander editor window: project tree, graph tabs, inspect pane and log pane, with the
	/// File/Insert/Tools menus built from the islander actions and a backup timer.
	/// (The inner classes of this window are in Islander.cs.)
	/// </summary>
	[Serializable]
	public class Islander : JFrame
	{
		/// <summary>
		/// Bundle of this window's runtime class; menu labels, the title and log messages are read
		/// from it by key.
		/// </summary>
		public DoubleResourceBundle properties;
		public IslanderUserPreferences preferences;
		public ImageResource imageResource;
		public GraphPane graphPane;
		public IslanderBackupsManager backupManager;
		public java.io.File currentProjectFile;
		/// <summary>
		/// Set by modified and cleared by setIslanderProject and openedCurrentFile; shown as a
		/// trailing " *" in the title.
		/// </summary>
		protected internal bool modifiedProject;
		protected internal IslanderProject islanderProject;
		protected internal bool eInstitutionProjectType = true;
		protected internal IslanderFactories factories;
		protected internal EditorsFactory editorsFactory;
		protected internal ProjectStructureTreeModel treeModel;
		protected internal ProjectStructureTree tree;
		protected internal InspectPane inspectPane;
		protected internal LogPane logPane;
		protected internal JScrollPane inspectScrollPane;
		protected internal es.quatavan.welvinia.renvilor.gui.HelpMenu helpMenu;
		/// <summary>
		/// Actions keyed by their runtime class; the linked map keeps registration order, which
		/// becomes the order of the menu items.
		/// </summary>
		protected internal java.util.Map actions = new java.util.LinkedHashMap();
		/// <summary>
		/// Selection listeners in registration order; addIslanderListener keeps duplicates out.
		/// </summary>
		protected internal java.util.List listeners = new java.util.ArrayList();
		protected internal object selectedElement;
		protected internal object selectedParentElement;
		protected internal java.util.Timer backupTimer;

		public static void main(string[] args)
		{
			// The window is shown first, and the startup task with the command line arguments is
			// queued on the event thread, so it runs after this method returns.
			Islander islander = new Islander(true);
			islander.setVisible(true);
			SwingUtilities.invokeLater(new IslanderStartupTask(args, islander));
		}

		public Islander() : this(true)
		{
		}

		public Islander(bool exitWhenClose)
		{
			properties = new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
			imageResource = ImageResource.getInstance();
			factories = new IslanderFactories();
			preferences = new IslanderUserPreferences(this);
			preferences.load();
			editorsFactory = new EditorsFactory(this);
			setDefaultCloseOperation(WindowConstants.__Fields.DO_NOTHING_ON_CLOSE);
			// initGUI registers the actions, so it must run before the exit action is looked up
			// and configured on the next line; otherwise the lookup would give null.
			initGUI();
			((FileExitAction)getIslanderAction(ikvm.@internal.ClassLiteral<FileExitAction>.Value)).setExitWhenClose(exitWhenClose);
			// Backups go to .melbevan/islander under the user's home directory.
			java.io.File backupDirectory = new java.io.File(new java.io.File(java.lang.System.getProperty("user.home"), ".melbevan"), "islander");
			backupManager = new IslanderBackupsManager(this, backupDirectory);
			// The true argument makes the timer thread a daemon, so a pending backup does not keep
			// the program running after the window exits.
			backupTimer = new java.util.Timer(true);
			long period = preferences.getBackupPeriod();
			// A period of zero or less turns automatic backups off. Otherwise the first backup
			// runs one period after start and then every period, which Timer counts in
			// milliseconds.
			if (period > 0)
			{
				backupTimer.schedule(backupManager, period, period);
			}
			upDateTitle();
		}

		protected internal virtual void initGUI()
		{
			addAction(new FileNewProjectAction(this));
			addAction(new FileOpenAction(this));
			addAction(new ReOpenIslanderProjectAction(this));
			addAction(new FileCloseAction(this));
			addAction(new FileSaveAction(this));
			addAction(new FileSaveAsAction(this));
			addAction(new FileImportElementsAction(this));
			addAction(new FileExportLCCAction(this));
			addAction(new PDTExportAction(this));
			addAction(new PDTImportAction(this));
			addAction(new FileExitAction(this));
			addAction(new InsertOntologyAction(this));
			addAction(new InsertDialogicalFrameworkAction(this));
			addAction(new InsertSceneTypeAction(this));
			addAction(new InsertPerformativeStructureAction(this));
			addAction(new InsertIllocutionSchemeAction(this));
			addAction(new InsertNormAction(this));
			addAction(new InsertWorldAction(this));

			JMenuBar menuBar = new JMenuBar();
			JMenu fileMenu = new JMenu(properties.getValue("FILE_MENU"));
			JMenu insertMenu = new JMenu(properties.getValue("INSERT_MENU"));
			JMenu toolsMenu = new JMenu(properties.getValue("TOOLS_MENU"));
			// Each action goes to the Insert menu when its class name contains ".Insert" and to
			// the File menu otherwise; InsertNormAction goes to Insert and
			// FileImportElementsAction to File.
			java.util.Iterator it = actions.values().iterator();
			while (it.hasNext())
			{
				object action = it.next();
				(action is AbstractIslanderAction && java.lang.Object.instancehelper_getClass(action).getName().Contains(".Insert") ? insertMenu : fileMenu).add((javax.swing.Action)action);
			}
			JMenuItem verifyItem = new JMenuItem(properties.getValue("VERIFY_MENU_ITEM"));
			verifyItem.addActionListener(new VerifyListener(this));
			toolsMenu.add(verifyItem);
			JMenuItem imageItem = new JMenuItem(properties.getValue("SAVE_GRAPH_IMAGE_MENU_ITEM"));
			imageItem.addActionListener(new SaveGraphImageListener(this));
			toolsMenu.add(imageItem);
			helpMenu = new es.quatavan.welvinia.renvilor.gui.HelpMenu();
			menuBar.add(fileMenu);
			menuBar.add(insertMenu);
			menuBar.add(toolsMenu);
			menuBar.add(helpMenu);
			setJMenuBar(menuBar);

			treeModel = new ProjectStructureTreeModel(this);
			tree = new ProjectStructureTree(treeModel);
			new ProjectStructureTreeListener(this, tree);
			addIslanderListener(tree);
			graphPane = new GraphPane(this);
			addIslanderListener(graphPane);
			inspectPane = new InspectPane(this);
			addIslanderListener(inspectPane);
			logPane = new LogPane(this);
			inspectScrollPane = new JScrollPane(inspectPane);
			// The tree sits above the inspect pane on the left, the graph pane above the log pane
			// on the right, and the two halves are side by side.
			JSplitPane leftPane = new JSplitPane(JSplitPane.VERTICAL_SPLIT, new JScrollPane(tree), inspectScrollPane);
			JSplitPane rightPane = new JSplitPane(JSplitPane.VERTICAL_SPLIT, graphPane, logPane);
			getContentPane().add(new JSplitPane(JSplitPane.HORIZONTAL_SPLIT, leftPane, rightPane), java.awt.BorderLayout.CENTER);
			setSize(1024, 768);
		}

		protected internal virtual void addAction(AbstractIslanderAction action)
		{
			// A second action of the same class replaces the first but keeps the first one's place
			// in the order.
			actions.put(java.lang.Object.instancehelper_getClass(action), action);
		}

		public virtual AbstractIslanderAction getIslanderAction(java.lang.Class clazz)
		{
			// Null when no action of that exact class was registered.
			return (AbstractIslanderAction)actions.get(clazz);
		}

		public virtual IslanderProject getIslanderProject()
		{
			return islanderProject;
		}

		public virtual void setIslanderProject(IslanderProject islanderProject)
		{
			// The flag and the selection are cleared before the views reload. The new institution
			// is then selected, which notifies every listener, and the title follows. With a null
			// project the selection becomes null and the title is the bare TITLE text.
			IslanderProject old = this.islanderProject;
			this.islanderProject = islanderProject;
			modifiedProject = false;
			selectedElement = null;
			selectedParentElement = null;
			treeModel.setIslanderProject(islanderProject);
			graphPane.clearPane();
			firePropertyChange("islanderProject", old, islanderProject);
			setSelectedElement(getCurrentEInstitution());
			upDateTitle();
		}

		public virtual bool isEInstitutionProjectType()
		{
			return eInstitutionProjectType;
		}

		public virtual void setEInstitutionProjectType(bool eInstitutionProjectType)
		{
			bool old = this.eInstitutionProjectType;
			this.eInstitutionProjectType = eInstitutionProjectType;
			firePropertyChange("eInstitutionProjectType", old, eInstitutionProjectType);
		}

		public virtual java.io.File getCurrentProjectFile()
		{
			return currentProjectFile;
		}

		public virtual void setCurrentProjectFile(java.io.File file)
		{
			java.io.File old = currentProjectFile;
			currentProjectFile = file;
			firePropertyChange("currentProjectFile", old, file);
			upDateTitle();
		}

		public virtual void openedCurrentFile()
		{
			modifiedProject = false;
			if (currentProjectFile != null)
			{
				preferences.addOpenedProjectFile(currentProjectFile);
			}
			upDateTitle();
		}

		public virtual void savedCurrentFile()
		{
			// Saving leaves the same state as opening: the flag is cleared, the file is added to
			// the preferences' opened files and the title is refreshed.
			openedCurrentFile();
		}

		public virtual void modified()
		{
			modifiedProject = true;
			upDateTitle();
		}

		public virtual bool isModified()
		{
			return modifiedProject;
		}

		public virtual void upDateTitle()
		{
			string title = properties.getValue("TITLE");
			if (islanderProject != null)
			{
				// Example: a project saved as demo.eis with unsaved changes shows "<TITLE> -
				// demo.eis *". A project without a file shows its institution's name instead, so a
				// set project needs an institution here.
				title = title + " - " + (currentProjectFile != null ? currentProjectFile.getName() : getCurrentEInstitution().getName()) + (modifiedProject ? " *" : "");
			}
			setTitle(title);
		}

		/// <summary>
		/// Tries the string as an existing file first, then as a URL. A string that names no
		/// existing file and is no valid URL still goes to the file version of openIslanderProject.
		/// </summary>
		public virtual bool openIslanderProject(string path)
		{
			FileOpenAction action = (FileOpenAction)getIslanderAction(ikvm.@internal.ClassLiteral<FileOpenAction>.Value);
			java.io.File file = new java.io.File(path);
			if (file.exists())
			{
				return action.openIslanderProject(file);
			}
			try
			{
				return action.openIslanderProject(new java.net.URL(path));
			}
			catch (java.net.MalformedURLException)
			{
				return action.openIslanderProject(file);
			}
		}

		public virtual java.io.File chooseOpenFile()
		{
			return chooseFile(true);
		}

		public virtual java.io.File chooseSaveFile()
		{
			return chooseFile(false);
		}

		protected internal virtual java.io.File chooseFile(bool open)
		{
			// The dialog opens in the work directory from the preferences. On cancel, null is
			// returned and that directory stays as it was; on approval, the directory browsed to
			// is stored for next time.
			es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser chooser = new es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser(preferences.getWorkDirectory(), getLocale());
			if ((open ? chooser.showOpenDialog(this) : chooser.showSaveDialog(this)) != JFileChooser.APPROVE_OPTION)
			{
				return null;
			}
			preferences.setWorkDirectory(chooser.getCurrentDirectory());
			return chooser.getSelectedFile();
		}

		public virtual object getSelectedElement()
		{
			return selectedElement;
		}

		public virtual object getSelectedParentElement()
		{
			return selectedParentElement;
		}

		public virtual void setSelectedElement(object element)
		{
			// The one-argument form clears the parent, so listeners get a selection with no
			// container.
			selectedParentElement = null;
			selectedElement = element;
			// Listeners are called over a copy of the list, so a listener that adds or removes
			// listeners during the call does not disturb the loop.
			object[] current = listeners.toArray();
			for (int i = 0; i < current.Length; i++)
			{
				((IslanderListener)current[i]).elementSelected(this, element);
			}
		}

		public virtual void setSelectedElement(object parentElement, object element)
		{
			selectedParentElement = parentElement;
			selectedElement = element;
			object[] current = listeners.toArray();
			for (int i = 0; i < current.Length; i++)
			{
				((IslanderListener)current[i]).elementSelected(this, parentElement, element);
			}
		}

		public virtual void addIslanderListener(IslanderListener listener)
		{
			// Each listener is kept once, so it hears each selection only once.
			if (!listeners.contains(listener))
			{
				listeners.add(listener);
			}
		}

		public virtual void removeIslanderListener(IslanderListener listener)
		{
			listeners.remove(listener);
		}

		public virtual void elementModified(object parent, object element)
		{
			// The parent's tree node is refreshed. An element that is itself a graph component
			// gets its tab title updated, a change inside a graph component goes to the graph
			// pane, and the project is marked modified.
			treeModel.updated(parent);
			if (element is EIGraphComponent)
			{
				graphPane.upDateTabTitle((EIGraphComponent)element);
			}
			if (parent is EIGraphComponent)
			{
				graphPane.elementModified((EIGraphComponent)parent, element);
			}
			modified();
		}

		public virtual GraphPane getGraphPane()
		{
			return graphPane;
		}

		public virtual InspectPane getInspectPane()
		{
			return inspectPane;
		}

		public virtual void showInspectPane(bool show)
		{
			inspectScrollPane.setVisible(show);
		}

		public virtual ProjectStructureTreeModel getTreeModelView()
		{
			return treeModel;
		}

		public static ProjectStructureTree getTreeView(Islander islander)
		{
			return islander.tree;
		}

		public static void requestFocusOn(Islander islander, java.awt.Component component)
		{
			// Components that are not JComponent are ignored.
			if (component is JComponent)
			{
				((JComponent)component).requestFocusInWindow();
			}
		}

		public virtual void requestFocusInTree()
		{
			// Focus is requested later on the event thread instead of at once.
			SwingUtilities.invokeLater(new TreeFocusTask(this));
		}

		public static es.quatavan.welvinia.renvilor.gui.HelpMenu getAboutHandler(Islander islander)
		{
			return islander.helpMenu;
		}

		public virtual void appendLogMessage(string message)
		{
			logPane.addLogMessage(new LogMessage(message));
		}

		public virtual void appendLogMessage(string key, System.Exception exception)
		{
			// The bundle text for the key is formatted with the exception's message as its one
			// argument.
			appendLogMessage(properties.getValue(key, new object[] { java.lang.Throwable.instancehelper_getMessage(exception) }));
		}

		public virtual void clearLogPane()
		{
			logPane.clear();
		}

		public virtual void handleException(System.Exception exception)
		{
			// Logs the exception's toString text, which holds its class name and message.
			appendLogMessage(java.lang.Throwable.instancehelper_toString(exception));
		}

		public virtual void stopEditing()
		{
			tree.stopEditing();
		}

		public virtual IslanderFactories getMELBEVANModelFactories()
		{
			return factories;
		}

		public virtual EditorsFactory getEditorsFactory()
		{
			return editorsFactory;
		}

		public virtual IslanderUserPreferences getUserPreferneces()
		{
			return preferences;
		}

		public virtual void upDatePreferencesWithView()
		{
		}

		public virtual void upDateViewWithPreferences()
		{
		}

		public virtual ElectronicInstitution getCurrentEInstitution()
		{
			return islanderProject != null ? islanderProject.getEInstitution() : null;
		}

		/// <summary>Verifies every element of the project and lists the messages in the log pane.</summary>
		public virtual java.util.List verify()
		{
			// The log is cleared first, so it ends up holding only this run's messages. Without a
			// project the list is empty; each entry is logged together with the component it
			// refers to.
			clearLogPane();
			java.util.List messages = islanderProject != null ? islanderProject.verifyAllElements() : new java.util.ArrayList();
			if (messages != null)
			{
				for (int i = 0; i < messages.size(); i++)
				{
					es.quatavan.welvinia.melbevan.islander.verification.VerificationMessage vm = (es.quatavan.welvinia.melbevan.islander.verification.VerificationMessage)messages.get(i);
					logPane.addLogMessage(new LogMessage(vm.getComponentRef(), vm));
				}
			}
			return messages;
		}

		protected Islander(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Handler of the Verify item in the Tools menu; it runs verify and ignores the returned
		/// list.
		/// </summary>
		internal sealed class VerifyListener : java.lang.Object, java.awt.@event.ActionListener
		{
			internal Islander islander;

			internal VerifyListener(Islander islander)
			{
				this.islander = islander;
			}

			public void actionPerformed(java.awt.@event.ActionEvent e)
			{
				islander.verify();
			}
		}

		/// <summary>
		/// Handler of the Save graph image item in the Tools menu; it asks the graph pane to save
		/// the image of its current graph.
		/// </summary>
		internal sealed class SaveGraphImageListener : java.lang.Object, java.awt.@event.ActionListener
		{
			internal Islander islander;

			internal SaveGraphImageListener(Islander islander)
			{
				this.islander = islander;
			}

			public void actionPerformed(java.awt.@event.ActionEvent e)
			{
				islander.graphPane.saveCurrentGraphImage();
			}
		}
	}
}
