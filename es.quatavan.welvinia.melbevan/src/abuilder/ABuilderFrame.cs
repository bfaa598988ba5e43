/*
 * Main window of the builder: the project tree on the left and, on the right, the editor of the
 * selected tree node. When the PROJECT property changes, a new tree model is built and stored in
 * the properties. The undo handlers read the model back from there: they search its root for the
 * node showing an edit's model and tell that node of the edit, undo or redo. Actions come from the
 * builder's registry, so menus, tool bar and popups share one instance of each action class.
 */
using java.awt;
using java.beans;
using java.lang;
using javax.swing;
using javax.swing.@event;
using javax.swing.tree;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.melbevan.abuilder.action;
using es.quatavan.welvinia.melbevan.abuilder.node;

namespace es.quatavan.welvinia.melbevan.abuilder
{
	/// <summary>
	/// The agent builder's main window: menus and tool bar of the builder's actions, the project
	/// tree on the left and the editor of the selected node on the right. The tree is rebuilt
	/// when another project is opened, and the node whose model an edit changed is told of the
	/// edit, its undo and its redo.
	/// </summary>
	[System.Serializable]
	public class ABuilderFrame : JFrame, ABuilderView, PropertyChangeListener, TreeSelectionListener, EditAddedListener, UndoActionListener, RedoActionListener
	{
		/// <summary>
		/// Preference keys for the window size and divider position. They are read in
		/// updateWithUserPreferences and written in synchronizeUserPreferences.
		/// </summary>
		public const string FRAME_WIDTH = "aBuilder.frame.width";

		public const string FRAME_HEIGHT = "aBuilder.frame.height";

		public const string DIVIDER_LOCATION = "aBuilder.frame.divider.location";

		protected internal AgentBuilder agentBuilder;

		/// <summary>
		/// Passed to the preferences so the exit action is built with the same flag.
		/// </summary>
		protected internal bool exitJVM;

		protected internal JTree projectTree;

		protected internal JScrollPane editorPane;

		protected internal JSplitPane splitPane;

		protected internal JMenu agentTypesMenu;

		protected internal JMenu insertMenu;

		/// <summary>
		/// Null when no node, or a node without an editor, is selected.
		/// </summary>
		protected internal Component currentEditor;

		public ABuilderFrame(AgentBuilder agentBuilder, bool exitJVM)
		{
			this.agentBuilder = agentBuilder;
			this.exitJVM = exitJVM;
			ABuilderUserPreferences preferences = agentBuilder.getUserPreferences();
			// Runs before any action is requested below; the preferences registry builds each
			// action with the builder and exit flag set here.
			preferences.setAgentBuilder(agentBuilder, exitJVM);
			DoubleResourceBundle l10n = preferences.getLocalizationFor(ikvm.@internal.ClassLiteral<ABuilderFrame>.Value);
			setTitle(l10n.getValue("FRAME_TITLE"));
			// Closing the window does nothing by itself; the exit action, registered as a window
			// listener on the next line, decides what happens.
			setDefaultCloseOperation(WindowConstants.__Fields.DO_NOTHING_ON_CLOSE);
			addWindowListener((ExitABuilderAction)getAction(ikvm.@internal.ClassLiteral<ExitABuilderAction>.Value));
			setJMenuBar(buildMenuBar(l10n));
			// A null root shows an empty tree until a project change event supplies a real model.
			projectTree = new JTree(new DefaultTreeModel(null));
			// With single selection, valueChanged only has to follow the lead path.
			projectTree.getSelectionModel().setSelectionMode(TreeSelectionModel.__Fields.SINGLE_TREE_SELECTION);
			projectTree.addTreeSelectionListener(this);
			projectTree.addMouseListener(new TreePopupListener(this));
			editorPane = new JScrollPane();
			splitPane = new JSplitPane(JSplitPane.HORIZONTAL_SPLIT, new JScrollPane(projectTree), editorPane);
			getContentPane().setLayout(new BorderLayout());
			getContentPane().add(splitPane, BorderLayout.CENTER);
			ABuilderProperties properties = agentBuilder.getProperties();
			// Only the PROJECT property is listened to, so the tree is rebuilt only when a project
			// is opened, created or closed.
			properties.addPropertyChangeListener(ABuilderProperties.PROJECT, this);
			ABuilderUndoManager undoManager = agentBuilder.getUndoManager();
			undoManager.addEditAddedListener(this);
			undoManager.addUndoActionListener(this);
			undoManager.addRedoActionListener(this);
		}

		protected internal virtual AbstractABuilderAction getAction(Class clazz)
		{
			return agentBuilder.getABuilderAction(clazz);
		}

		/// <summary>
		/// insertMenu and agentTypesMenu are kept in fields so extensionAdded can append to them
		/// later. The insert menu ends with a separator, so extension items come after it.
		/// </summary>
		protected internal virtual JMenuBar buildMenuBar(DoubleResourceBundle l10n)
		{
			JMenuBar menuBar = new JMenuBar();
			JMenu file = new JMenu(l10n.getValue("FILE_MENU"));
			file.add(getAction(ikvm.@internal.ClassLiteral<NewABuilderProjectAction>.Value));
			file.add(getAction(ikvm.@internal.ClassLiteral<OpenABuilderProjectAction>.Value));
			file.add(getAction(ikvm.@internal.ClassLiteral<ReOpenABuilderProjectAction>.Value));
			file.add(getAction(ikvm.@internal.ClassLiteral<SaveABuilderProjectAction>.Value));
			file.add(getAction(ikvm.@internal.ClassLiteral<SaveAsABuilderProjectAction>.Value));
			file.add(getAction(ikvm.@internal.ClassLiteral<CloseABuilderProjectAction>.Value));
			file.addSeparator();
			file.add(getAction(ikvm.@internal.ClassLiteral<ImportPlatformPropertiesAction>.Value));
			file.add(getAction(ikvm.@internal.ClassLiteral<ExportPlatformPropertiesAction>.Value));
			file.addSeparator();
			file.add(getAction(ikvm.@internal.ClassLiteral<ExitABuilderAction>.Value));
			menuBar.add(file);
			JMenu edit = new JMenu(l10n.getValue("EDIT_MENU"));
			edit.add(getAction(ikvm.@internal.ClassLiteral<EditUndoAction>.Value));
			edit.add(getAction(ikvm.@internal.ClassLiteral<EditRedoAction>.Value));
			edit.addSeparator();
			edit.add(getAction(ikvm.@internal.ClassLiteral<EditABuilderUserPreferencesAction>.Value));
			menuBar.add(edit);
			insertMenu = new JMenu(l10n.getValue("INSERT_MENU"));
			insertMenu.add(getAction(ikvm.@internal.ClassLiteral<InsertPlatformAction>.Value));
			insertMenu.add(getAction(ikvm.@internal.ClassLiteral<InsertAgentTypeAction>.Value));
			insertMenu.add(getAction(ikvm.@internal.ClassLiteral<InsertExperimentAction>.Value));
			insertMenu.addSeparator();
			menuBar.add(insertMenu);
			agentTypesMenu = new JMenu(l10n.getValue("AGENT_TYPES_MENU"));
			menuBar.add(agentTypesMenu);
			JMenu experiment = new JMenu(l10n.getValue("EXPERIMENT_MENU"));
			experiment.add(getAction(ikvm.@internal.ClassLiteral<AddAgentPopulationGeneratorAction>.Value));
			experiment.add(getAction(ikvm.@internal.ClassLiteral<LaunchExperimentAction>.Value));
			menuBar.add(experiment);
			return menuBar;
		}

		/// <summary>
		/// Adds the menu of a new extension and an insert item for its agent types.
		/// </summary>
		public virtual void extensionAdded(ABuilderExtension extension)
		{
			// An extension may have no menu, but it always gets an insert item.
			JMenu menu = extension.buildAgentTypeMenu(agentBuilder);
			if (menu != null)
			{
				agentTypesMenu.add(menu);
			}
			insertMenu.add(new InsertAgentTypeByExtensionAction(agentBuilder, extension));
		}

		/// <summary>
		/// A new project gets a new tree, kept in the properties as the tree model.
		/// </summary>
		public virtual void propertyChange(PropertyChangeEvent @event)
		{
			ABuilderProperties properties = agentBuilder.getProperties();
			DefaultTreeModel model;
			// A closed project (null) gets an empty model rather than a tree with a project node.
			if (properties.getProject() == null)
			{
				model = new DefaultTreeModel(null);
			}
			else
			{
				model = new DefaultTreeModel(new ABuilderProjectTreeNode(agentBuilder));
			}
			// Stored before the tree uses it, so nodeOf and the undo handlers reach this same
			// model through getTreeModel.
			properties.put(ABuilderProperties.TREE_MODEL, model);
			projectTree.setModel(model);
			// The old nodes are gone, so the old editor is stopped and the pane cleared.
			showEditorOf(null);
		}

		public virtual void valueChanged(TreeSelectionEvent @event)
		{
			TreePath path = @event.getNewLeadSelectionPath();
			// The path is null when the selection is cleared, which empties the editor pane.
			showEditorOf(path == null ? null : path.getLastPathComponent());
		}

		/// <summary>
		/// Shows the editor of a node; the current editor stops editing first.
		/// </summary>
		protected internal virtual void showEditorOf(object node)
		{
			stopEditing();
			// Nodes that are not ABuilderTreeNode get no editor, leaving the pane empty.
			currentEditor = node is ABuilderTreeNode ? ((ABuilderTreeNode)node).getEditorComponent(agentBuilder) : null;
			editorPane.setViewportView(currentEditor);
		}

		public virtual Component getCurrentEditor()
		{
			return currentEditor;
		}

		public virtual JTree getProjectTree()
		{
			return projectTree;
		}

		public virtual bool stopEditing()
		{
			// Editors that are not Editor have nothing to commit and count as stopped.
			if (currentEditor is Editor)
			{
				return ((Editor)currentEditor).stopEditing();
			}
			return true;
		}

		public virtual void editAdded(ApplicationUndoManagerEvent @event)
		{
			ABuilderTreeNode node = nodeOf(@event.getEdit());
			if (node != null)
			{
				// The cast holds because nodeOf returns a node only for a ModelUndoableEdit.
				node.nodeChanged((ModelUndoableEdit)@event.getEdit(), agentBuilder.getProperties().getTreeModel());
			}
		}

		public virtual void undoActionDone(ApplicationUndoManagerEvent @event)
		{
			ABuilderTreeNode node = nodeOf(@event.getEdit());
			if (node != null)
			{
				node.undoPerformed((ModelUndoableEdit)@event.getEdit(), agentBuilder.getProperties().getTreeModel());
			}
		}

		public virtual void redoActionDone(ApplicationUndoManagerEvent @event)
		{
			// A redo reapplies the change, so the node is refreshed as for a new edit.
			editAdded(@event);
		}

		/// <summary>
		/// The tree node showing the model of an edit, if any.
		/// </summary>
		protected internal virtual ABuilderTreeNode nodeOf(javax.swing.undo.UndoableEdit edit)
		{
			DefaultTreeModel model = agentBuilder.getProperties().getTreeModel();
			// Returns null for edits without a model, for a missing tree, or for a root that
			// cannot search, such as the empty model's null root.
			if (!(edit is ModelUndoableEdit) || model == null || !(model.getRoot() is ABuilderTreeNode))
			{
				return null;
			}
			// The search starts at the root, so any node in the project tree can be found.
			return ((ABuilderTreeNode)model.getRoot()).searchNodeWithModel(((ModelUndoableEdit)edit).getModel());
		}

		/// <summary>
		/// Sizes the window and the split from the user preferences.
		/// </summary>
		public virtual void updateWithUserPreferences()
		{
			ABuilderUserPreferences preferences = agentBuilder.getUserPreferences();
			setLocale(preferences.getUserLocale());
			int width = preferences.getInt(FRAME_WIDTH, 0);
			int height = preferences.getInt(FRAME_HEIGHT, 0);
			// Zero is the default for a missing key, so both values must be positive. For example,
			// width 800 with height 0 leaves the window's size unchanged.
			if (width > 0 && height > 0)
			{
				setSize(width, height);
			}
			int divider = preferences.getInt(DIVIDER_LOCATION, 0);
			// A missing or zero divider location keeps the split pane's own default.
			if (divider > 0)
			{
				splitPane.setDividerLocation(divider);
			}
		}

		public virtual void synchronizeUserPreferences()
		{
			ABuilderUserPreferences preferences = agentBuilder.getUserPreferences();
			// These are the values updateWithUserPreferences reads back on the next start.
			preferences.put(FRAME_WIDTH, getWidth());
			preferences.put(FRAME_HEIGHT, getHeight());
			preferences.put(DIVIDER_LOCATION, splitPane.getDividerLocation());
		}

		/// <summary>
		/// Shows the popup menu of the node under the mouse.
		/// </summary>
		internal sealed class TreePopupListener : java.awt.@event.MouseAdapter
		{
			private readonly ABuilderFrame frame;

			internal TreePopupListener(ABuilderFrame frame)
			{
				this.frame = frame;
			}

			public override void mouseReleased(java.awt.@event.MouseEvent @event)
			{
				// Only the mouse release is checked for the popup trigger.
				if (!@event.isPopupTrigger())
				{
					return;
				}
				TreePath path = frame.projectTree.getPathForLocation(@event.getX(), @event.getY());
				if (path != null && path.getLastPathComponent() is ABuilderTreeNode)
				{
					// The node is selected first, so the selection listener shows its editor and
					// the popup's actions work on it.
					frame.projectTree.setSelectionPath(path);
					JPopupMenu menu = ((ABuilderTreeNode)path.getLastPathComponent()).buildPopupMenu(frame.agentBuilder);
					if (menu != null)
					{
						menu.show(frame.projectTree, @event.getX(), @event.getY());
					}
				}
			}
		}

		/// <summary>
		/// Serialization constructor; it sets none of the fields.
		/// </summary>
		protected ABuilderFrame(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
