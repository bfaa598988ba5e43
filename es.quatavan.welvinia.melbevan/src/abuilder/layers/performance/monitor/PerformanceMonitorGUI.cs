namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	using DefaultTreeModel = javax.swing.tree.DefaultTreeModel;
	using MutableTreeNode = javax.swing.tree.MutableTreeNode;
	using TreePath = javax.swing.tree.TreePath;
	using BorderLayout = java.awt.BorderLayout;
	using Hashtable = java.util.Hashtable;
	using ChartController = es.quatavan.welvinia.melbevan.common.chart.ChartController;
	using DefaultTableModel = javax.swing.table.DefaultTableModel;
	using TableColumn = javax.swing.table.TableColumn;
	using EmptyBorder = javax.swing.border.EmptyBorder;
	using Box = javax.swing.Box;
	using JButton = javax.swing.JButton;
	using JFrame = javax.swing.JFrame;
	using JMenu = javax.swing.JMenu;
	using JMenuBar = javax.swing.JMenuBar;
	using JMenuItem = javax.swing.JMenuItem;
	using JPanel = javax.swing.JPanel;
	using JScrollPane = javax.swing.JScrollPane;
	using JSplitPane = javax.swing.JSplitPane;
	using JTable = javax.swing.JTable;
	using JTextArea = javax.swing.JTextArea;
	using JToggleButton = javax.swing.JToggleButton;
	using JToolBar = javax.swing.JToolBar;
	using JTree = javax.swing.JTree;
	using ListSelectionModel = javax.swing.ListSelectionModel;
	using ScrollPaneConstants = javax.swing.ScrollPaneConstants;
	using WindowConstants = javax.swing.WindowConstants;
	using MonitorEventFilter = es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter;
	using MonitorEventFilterMenu = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu;
	using MonitorEventFilterMenuListener = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenuListener;

	/// <summary>
	/// Monitor GUI. Shows the agent tree structure at the left side, the events occurred
	/// at the right side and, when an event row is selected, all the properties will appear
	/// below the events list in a text area.
	/// </summary>
	public class PerformanceMonitorGUI : JFrame, MonitorEventFilterMenuListener
	{
		protected internal PerformanceMonitor monitor;
		protected internal JTree jtree;
		protected internal DefaultTreeModel treeModel;
		protected internal JTable jtable;
		protected internal DefaultTableModel tableModel;
		protected internal JTextArea textArea;
		/// <summary>
		/// Maps each model to its tree node. The root is added in the constructor and children in
		/// addNode; getNode reads it.
		/// </summary>
		protected internal Hashtable nodes;
		/// <summary>
		/// Built from the View menu in buildMenuBar and replaced on each filterChanged call.
		/// </summary>
		protected internal MonitorEventFilter eventFilter;

		/// <summary>
		/// Creates and initialize a new PerformanceMonitorGUI.
		/// </summary>
		/// <param name="monitor"> </param>
		public PerformanceMonitorGUI(PerformanceMonitor monitor, ChartController chartManager)
		{
			// Window setup
			setDefaultCloseOperation(WindowConstants.__Fields.DO_NOTHING_ON_CLOSE);

			// Attributes init
			this.monitor = monitor;
			// Must exist before the tree setup below, which puts the root node into it.
			nodes = new Hashtable();

			// Panel placement
			JPanel mainPanel = new JPanel(new BorderLayout());
			JPanel treePanel = new JPanel();

			// Tree setup
			DefaultAgentMonitorTreeNode treeRootNode = new AgentTreeNode(monitor.getModel());
			// The root node is built even without a model, but it is only registered and used for
			// the title when a model exists. Hashtable throws NullPointerException on a null key.
			if (monitor.getModel() != null)
			{
				nodes.put(monitor.getModel(), treeRootNode);
				this.setTitle(monitor.getModel().getName());
			}
			treeModel = new DefaultTreeModel(treeRootNode);
			jtree = new JTree(treeModel);
			jtree.setCellRenderer(new PerformanceTreeCellRenderer());
			// The monitor listens to both the tree selection and the table selection (see the
			// table setup below).
			jtree.addTreeSelectionListener(monitor);
			JScrollPane scrollTree = new JScrollPane(jtree);
			treePanel.add(scrollTree);
			new MonitorTreePopupMenu(jtree, chartManager);

			// Table setup
			tableModel = new EventsTableModel(this, new string[] {"EVENT"}, 0);
			jtable = new JTable(tableModel);
			// Single selection, so the text area shows the properties of exactly one event.
			jtable.setSelectionMode(ListSelectionModel.__Fields.SINGLE_SELECTION);
			jtable.getSelectionModel().addListSelectionListener(monitor);

			// Set the cell renderer
			TableColumn tableColumn = jtable.getColumnModel().getColumn(0);
			// The renderer compares this name with message senders to tell sent rows from received
			// ones. An empty string is passed when there is no model, so the renderer never holds
			// a null name.
			tableColumn.setCellRenderer(new PerformanceTableCellRenderer(monitor.getModel() != null ? monitor.getModel().getName() : ""));

			jtable.setRowHeight(20);
			JScrollPane scrollTable = new JScrollPane(jtable);

			// Text area setup, for displaying event properties.
			textArea = new JTextArea();
			textArea.setLineWrap(true);
			textArea.setTabSize(2);
			// With line wrapping on and the horizontal bar off, long property values wrap instead
			// of scrolling sideways.
			JScrollPane textAreaScrollPane = new JScrollPane(textArea, ScrollPaneConstants.__Fields.VERTICAL_SCROLLBAR_ALWAYS, ScrollPaneConstants.__Fields.HORIZONTAL_SCROLLBAR_NEVER);

			// Another split, to have the table on top of the text area. 
			JSplitPane rightSplitPanel = new JSplitPane(JSplitPane.VERTICAL_SPLIT, scrollTable, textAreaScrollPane);

			// Panel composition
			JSplitPane mainSplitPanel = new JSplitPane(JSplitPane.HORIZONTAL_SPLIT, scrollTree, rightSplitPanel);
			mainSplitPanel.setBorder(new EmptyBorder(5, 5, 5, 5));
			// Added to the content pane below without a constraint, so it takes the BorderLayout
			// centre. The toolbar from buildToolBar takes the north.
			mainPanel.add(mainSplitPanel);

			// Building the menu bar
			buildMenuBar();

			// Building the tool bar
			buildToolBar();

			getContentPane().add(mainPanel);
		}

		/// <summary>
		/// Node that corresponds to the specified model.
		/// </summary>
		/// <param name="model">
		///            model to find on the tree. </param>
		/// <returns> The node that represents the model on the tree, or null if it is not on the tree. </returns>
		public virtual AgentMonitorTreeNode getNode(Model model)
		{
			// Synchronized on this frame, as is getSelectedNode.
			lock (this)
			{
				// Checked before the lookup because Hashtable.get throws on a null key.
				if (model == null)
				{
					return null;
				}
				return (AgentMonitorTreeNode) nodes.get(model);
			}
		}


		/// <summary>
		/// Adds a new node to the tree.
		/// </summary>
		/// <param name="parent"> The parent of the node. </param>
		/// <param name="child"> The child node. </param>
		/// <returns> Whether the addition has been performed. </returns>
		public virtual bool addNode(AgentMonitorTreeNode parent, AgentMonitorTreeNode child)
		{
			// A null model could not be a Hashtable key, so such children are refused. A model
			// added twice keeps only the latest node in the map, while both nodes stay in the
			// tree.
			if (parent == null || child.getModel() == null)
			{
				return false;
			}
			nodes.put(child.getModel(), child);
			// Inserting through the tree model fires the insertion event that makes the JTree
			// repaint. The child goes after the parent's existing children.
			treeModel.insertNodeInto(child, parent, parent.getChildCount());
			return true;
		}

		/// <summary>
		/// Sets the visibility.
		/// </summary>
		/// <param name="visible"> Whether the GUI must be visible or not. </param>
		public override void setVisible(bool visible)
		{
			// The frame is packed to its components' preferred sizes before every visibility
			// change, including hiding.
			pack();
			base.setVisible(visible);
		}

		/// <summary>
		/// Returns the last selected node.
		/// </summary>
		/// <returns> Last node selected by user. </returns>
		public virtual DefaultAgentMonitorTreeNode getSelectedNode()
		{
			lock (this)
			{
				TreePath selectedPath = jtree.getSelectionPath();
				// Null when nothing is selected. The cast below assumes every tree node is a
				// DefaultAgentMonitorTreeNode.
				if (selectedPath == null || selectedPath.getPathCount() < 1)
				{
					return null;
				}
				return (DefaultAgentMonitorTreeNode) selectedPath.getLastPathComponent();
			}
		}

		public virtual DefaultTableModel getTableModel()
		{
			return tableModel;
		}

		/// <summary>
		/// The filter currently in force; it changes whenever the View menu reports a new one.
		/// </summary>
		public virtual MonitorEventFilter getEventFilter()
		{
			return eventFilter;
		}

		/// <summary>
		/// Gets the text area.
		/// </summary>
		/// <returns> The text area associated to this monitor GUI. </returns>
		public virtual JTextArea getTextArea()
		{
			return textArea;
		}

		// Auxiliary methods
		/// <summary>
		/// Builds the JMenuBar of this MonitorGUI.
		/// </summary>
		private void buildMenuBar()
		{
			JMenuBar menuBar = new JMenuBar();

			// "File" menu
			JMenu menu = new JMenu("File");
			// File and Monitoring are shown disabled and their items get no listeners here, so
			// only the View menu can be used.
			menu.setEnabled(false);
			JMenuItem item = new JMenuItem("Replay events from XML file");
			menu.add(item);
			item = new JMenuItem("Save events to XML file");
			menu.add(item);
			item = new JMenuItem("Exit");
			menu.add(item);
			menuBar.add(menu);

			// "Monitoring" menu
			menu = new JMenu("Monitoring");
			menu.setEnabled(false);
			item = new JMenuItem("Pause");
			menu.add(item);
			item = new JMenuItem("Resume");
			menu.add(item);
			item = new JMenuItem("Next");
			menu.add(item);
			menuBar.add(menu);

			// "View" menu
			MonitorEventFilterMenu viewMenu = new MonitorEventFilterMenu("View", true);

			// "View -> Perfs" submenu
			MonitorEventFilterMenu submenu = new MonitorEventFilterMenu("Perfs");
			// Each entry is labelled with an event class name and filters on that class.
			// ExitSceneFailedEvent comes from the kernel events package, not this layer's events.
			submenu.add("StartedPerformanceEvent", new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StartedPerformanceEvent>.Value));
			submenu.add("FinishedPerformanceEvent", new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.FinishedPerformanceEvent>.Value));
			submenu.add("UserPropertyEvent", new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.UserPropertyEvent>.Value));
			submenu.add("SceneStateChangedEvent", new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.SceneStateChangedEvent>.Value));
			submenu.add("ExitSceneFailedEvent", new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ExitSceneFailedEvent>.Value));
			submenu.add("StayAndGoFailedEvent", new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StayAndGoFailedEvent>.Value));
			viewMenu.add(submenu);

			// Registers this frame so that filterChanged receives each rebuilt filter.
			viewMenu.addMonitorEventFilterMenuListener(this);
			menuBar.add(viewMenu);

			// Filter setup
			eventFilter = viewMenu.buildMonitorEventFilter();

			setJMenuBar(menuBar);
		}

		/// <summary>
		/// Builds the JToolBar of this MonitorGUI.
		/// </summary>
		private void buildToolBar()
		{
			// Every playback button below is disabled. Their action commands are set, but no
			// action listener is attached here.
			es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource imageResource = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.getInstance();

			JToolBar toolBar = new JToolBar();
			toolBar.setFloatable(false);

			// PLAYBACK MEDIA BUTTONS

			// Play button
			JToggleButton button = new JToggleButton(imageResource.getImageIcon(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.MEDIA_PLAY));
			button.setEnabled(false);
			button.setActionCommand("Resume");
			button.setToolTipText("Resume");
			toolBar.add(button);
			// Pause (Realtime) button
			button = new JToggleButton(imageResource.getImageIcon(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.MEDIA_PAUSE));
			button.setEnabled(false);
			button.setActionCommand("Pause");
			button.setToolTipText("Pause");
			toolBar.add(button);
			// Step (Next) button 
			button = new JToggleButton(imageResource.getImageIcon(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.MEDIA_NEXT));
			button.setEnabled(false);
			button.setActionCommand("Next");
			button.setToolTipText("Next");
			toolBar.add(button);
			// Save the current events to a parameterized file. 
			button = new JToggleButton(imageResource.getImageIcon(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.MEDIA_REC));
			button.setEnabled(false);
			button.setActionCommand("Rec");
			button.setToolTipText("Rec"); //$NON-NLS-1$

			toolBar.add(button);
			// 10-pixel gaps separate the button groups.
			toolBar.add(Box.createHorizontalStrut(10));

			// Slows playback down to half of the previous speed
			button = new JToggleButton(imageResource.getImageIcon(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.MEDIA_REW));
			button.setEnabled(false);
			button.setActionCommand("playSlower"); //$NON-NLS-1$
			button.setToolTipText("Plays slower /2"); //$NON-NLS-1$
			toolBar.add(button);
			// Speeds playback up to double of the previous speed
			button = new JToggleButton(imageResource.getImageIcon(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.MEDIA_FWD));
			button.setEnabled(false);
			button.setActionCommand("playFaster"); //$NON-NLS-1$
			button.setToolTipText("Plays faster x2");
			toolBar.add(button);

			toolBar.add(Box.createHorizontalStrut(10));

			button = new JToggleButton(imageResource.getImageIcon(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.MEDIA_TIME_STAMP));
			button.setEnabled(false);
			button.setActionCommand("TimeStamp");
			button.setToolTipText("Play looking time stamp");
			toolBar.add(button);

			toolBar.add(Box.createHorizontalStrut(10));
			// Displays the logo at the right end of the toolbar

			JButton logoButton = new JButton(imageResource.getImageIcon(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.WELVINIA_LOGO));
			// A zero margin keeps the button tight around the logo icon.
			logoButton.setMargin(new java.awt.Insets(0, 0, 0, 0));
			logoButton.setToolTipText("WELVINIA");
			// The glue takes all spare width, pushing the logo to the right end.
			toolBar.add(Box.createHorizontalGlue());
			toolBar.add(logoButton);

			// "North" is the BorderLayout north region of the content pane.
			getContentPane().add(toolBar, "North");
		}

		/// <summary>
		/// Returns the tree model associated to the JTree component.
		/// </summary>
		/// <returns> The tree model. </returns>
		public virtual DefaultTreeModel getTreeModel()
		{
			return treeModel;
		}

		public virtual void filterChanged(MonitorEventFilterMenu sender, MonitorEventFilter newFilter)
		{
			eventFilter = newFilter;
			// Stores the filter first, so the table rebuild uses the new one.
			if (monitor != null)
			{
				monitor.updateEventsTable();
			}
		}
	}
}
