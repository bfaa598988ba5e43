/*
 * A Swing window that displays monitor events as they arrive, in two trees and an event table.
 * received hands each event to a ViewUpdater run on the Swing event thread. upDateViewThreadSave
 * stores an event in the collection, adds it to the table if it passes the current filter, and
 * passes it to both tree models. The current filter joins the View menu filter with an OR of
 * filters built from the nodes selected in the active tree tab, and each change to it rebuilds the
 * table from the stored collection. A MonitorEventPlayer driven from the toolbar and menus paces
 * events from a MonitorEventQueue, and replaying an XML file clears the view and pushes the parsed
 * events into that queue.
 */
using System;
using System.Runtime.CompilerServices;

using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;

using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.filters;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.filters;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;

using java.awt;
using java.awt.@event;
using java.io;
using java.util;
using javax.swing;
using javax.swing.table;
using javax.swing.tree;
using javax.swing.@event;

using org.jdom;
using org.jdom.input;
using org.jdom.output;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	[Serializable]
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventListener" })]
	public class SimpleMonToolGUI : JFrame, MonitorEventListener, EventListener
	{
		// The mode constants below are compared with == against operationMode and viewMode, so
		// each pair must keep distinct values.
		private const long serialVersionUID = 1L;
		private static int MONITORING_MODE = 1;
		private static int REPLAY_MODE = 2;
		private static int PLATFORM_VIEW_MODE = 1;
		private static int AGENT_VIEW_MODE = 2;
		// Player created in the constructor over monitorEventQueue; every playback command in
		// GUIActionListener goes to it.
		private MonitorEventPlayer monitorEventPlayer;
		private MonitorEventQueue monitorEventQueue;
		// Picks the window title in buildGUI; the constructor sets it to MONITORING_MODE before
		// building the GUI.
		private int operationMode;
		// Every event that reaches upDateViewThreadSave is stored here whether or not it passes
		// the filter, so updateFilter can rebuild the table and the XML save can write all of
		// them.
		private MonitorEventCollection monitorEventCollection;
		// Filter applied to the table; null means every stored event is shown.
		private MonitorEventFilter currentFilter;
		// Filter chosen in the View menu, or null when that menu imposes none; updateFilter
		// combines it with the tree selection.
		private MonitorEventFilter filterMenuFilter;
		// Chooses which tree's selection drives the filter; TabbedPaneChangeListener switches it
		// when the tab changes.
		private int viewMode;
		private JTree platformTree;
		private PlatformViewTreeModel platformViewTreeModel;
		private JTree agentTree;
		private AgentViewTreeModel agentViewTreeModel;
		private JTabbedPane treeTabbedPane;
		private JTable monitorEventTable;
		// Kept as a field so MonitorTreeSelectionListener can tell it which agents to mark.
		private MonitorEventTableCellRenderer monitorEventTableCellRenderer;
		private DefaultTableModel monitorEventTableModel;
		private JTextArea eventTextArea;
		private GUIActionListener guiActionListener;
		// The toggle buttons are internal so nested listeners can read or set their state;
		// updateToolBarButtons keeps resume and pause in step with the player.
		internal JToggleButton resumeButton;
		internal JToggleButton pauseButton;
		internal JToggleButton recButton;
		internal JButton nextButton;
		internal JToggleButton tStampButton;
		private HelpMenu helpMenu;
		private DoubleResourceBundle properties;

		// Static accessor that lets other classes read the resource bundle of a given window.
		internal static DoubleResourceBundle propertiesOf(SimpleMonToolGUI gui)
		{
			return gui.properties;
		}
		// Build a filter for a single tree node; the constructor creates them only after the GUI
		// has been built and the player started.
		protected internal PlatformViewEventFilters platformFilters;
		protected internal AgentViewEventFilters agentFilters;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.util.List getPropertyMonitorEventsFor(TreePath path)
		{
			ArrayList arrayList = new ArrayList();
			MonitorEventFilter monitorEventFilter = null;
			object lastPathComponent = path.getLastPathComponent();
			if (lastPathComponent is PlatformViewTreeNode)
			{
				PlatformViewTreeNode node = (PlatformViewTreeNode)lastPathComponent;
				monitorEventFilter = this.platformFilters.buildFilterFor(node);
			}
			else if (lastPathComponent is AgentViewTreeNode)
			{
				AgentViewTreeNode node2 = (AgentViewTreeNode)lastPathComponent;
				monitorEventFilter = this.agentFilters.buildFilterFor(node2);
			}
			if (monitorEventFilter != null)
			{
				Collection monitorEvents = this.monitorEventCollection.getMonitorEvents(monitorEventFilter);
				Iterator iterator = monitorEvents.iterator();
				while (iterator.hasNext())
				{
					MonitorEvent monitorEvent = (MonitorEvent)iterator.next();
					if (monitorEvent is ChangedPropertyEvent)
					{
						ChangedPropertyEvent changedPropertyEvent = (ChangedPropertyEvent)monitorEvent;
						arrayList.add(changedPropertyEvent);
					}
				}
			}
			return arrayList;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual double toChartValue(ChangedPropertyEvent @event)
		{
			object propertyValue = @event.getPropertyValue();
			if (propertyValue is java.lang.Number)
			{
				java.lang.Number number = (java.lang.Number)propertyValue;
				return number.doubleValue();
			}
			if (propertyValue is java.lang.Boolean)
			{
				java.lang.Boolean boolean = (java.lang.Boolean)propertyValue;
				if (boolean.booleanValue())
				{
					return 1f;
				}
				return 0f;
			}
			if (propertyValue is Collection)
			{
				Collection collection = (Collection)propertyValue;
				return collection.size();
			}
			return float.NaN;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void upDateViewThreadSave(MonitorEvent @event)
		{
			this.monitorEventCollection.add(@event);
			// A null filter lets every event into the table; otherwise only events that pass are
			// appended.
			if (this.currentFilter == null || this.currentFilter.apply(@event))
			{
				this.monitorEventTableModel.addRow(new object[1]
				{
					@event
				});
			}
			// When the platform model reports the node it changed, the path from the root to its
			// first child is expanded; this needs that node to lie at least one level below the
			// root, since path[1] is read.
			PlatformViewTreeNode platformViewTreeNode = this.platformViewTreeModel.update(@event);
			if (platformViewTreeNode != null)
			{
				TreeNode[] path = platformViewTreeNode.getPath();
				this.platformTree.expandPath(new TreePath(new object[2]
				{
					path[0],
					path[1]
				}));
			}
			// The agent model gets every event, whatever the filter, so both trees stay complete.
			this.agentViewTreeModel.received(@event);
			if (@event is ChangedPropertyEvent)
			{
				ChangedPropertyEvent @event2 = (ChangedPropertyEvent)@event;
				this.addLabelValue(@event2);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void updateFilter()
		{
			TreePath[] paths = null;
			// Only the tree of the active tab counts; any selection left in the other tree is
			// ignored.
			if (this.viewMode == PLATFORM_VIEW_MODE)
			{
				paths = this.platformTree.getSelectionPaths();
			}
			else if (this.viewMode == AGENT_VIEW_MODE)
			{
				paths = this.agentTree.getSelectionPaths();
			}
			if (paths != null && paths.Length != 0)
			{
				ORFilter oRFilter = new ORFilter();
				for (int i = 0; i < paths.Length; i++)
				{
					object lastPathComponent = paths[i].getLastPathComponent();
					if (lastPathComponent is PlatformViewTreeNode)
					{
						PlatformViewTreeNode node = (PlatformViewTreeNode)lastPathComponent;
						oRFilter.add(this.platformFilters.buildFilterFor(node));
					}
					else
					{
						// A selected node of any type other than the two tree node types is
						// rejected with an IllegalStateException.
						if (!(lastPathComponent is AgentViewTreeNode))
						{
							string message = new java.lang.StringBuilder().append("Unexpected tree node:").append(lastPathComponent).toString();
							throw new java.lang.IllegalStateException(message);
						}
						AgentViewTreeNode node2 = (AgentViewTreeNode)lastPathComponent;
						oRFilter.add(this.agentFilters.buildFilterFor(node2));
					}
				}
				// An OR filter that reports itself empty adds no condition, so the menu filter
				// alone applies.
				if (oRFilter.isEmpty())
				{
					this.currentFilter = this.filterMenuFilter;
				}
				else if (this.filterMenuFilter != null)
				{
					this.currentFilter = new ANDFilter(this.filterMenuFilter, oRFilter);
				}
				else
				{
					this.currentFilter = oRFilter;
				}
			}
			else
			{
				this.currentFilter = this.filterMenuFilter;
			}
			// The table is cleared and refilled from the full collection, so rows always reflect
			// the new filter, in collection order.
			this.monitorEventTableModel.setRowCount(0);
			Collection collection;
			if (this.currentFilter != null)
			{
				collection = this.monitorEventCollection.getMonitorEvents(this.currentFilter);
			}
			else
			{
				collection = this.monitorEventCollection.getMonitorEvents();
			}
			Iterator iterator = collection.iterator();
			while (iterator.hasNext())
			{
				this.monitorEventTableModel.addRow(new object[1]
				{
					iterator.next()
				});
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void updateToolBarButtons()
		{
			if (this.monitorEventPlayer == null)
			{
				return;
			}
			int status = this.monitorEventPlayer.getStatus();
			if (status == MonitorEventPlayer.PLAYING)
			{
				this.resumeButton.setSelected(true);
				this.pauseButton.setSelected(false);
			}
			else if (status == MonitorEventPlayer.PAUSED)
			{
				this.resumeButton.setSelected(false);
				this.pauseButton.setSelected(true);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void saveMonitorEventsToXMLFile()
		{
			JFileChooser jFileChooser = new JFileChooser();
			int answer = jFileChooser.showSaveDialog(this);
			if (answer == JFileChooser.APPROVE_OPTION)
			{
				File selectedFile = jFileChooser.getSelectedFile();
				this.saveMonitorEventsToXMLFile(selectedFile);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void loadMonitorEventsFromXMLFile()
		{
			JFileChooser jFileChooser = new JFileChooser();
			int answer = jFileChooser.showOpenDialog(this);
			if (answer == JFileChooser.APPROVE_OPTION)
			{
				File selectedFile = jFileChooser.getSelectedFile();
				this.loadMonitorEventsFromXMLFile(selectedFile);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buildGUI()
		{
			this.getContentPane().setLayout(new BorderLayout());

			// scene panel
			JPanel jPanel = new JPanel(new BorderLayout());

			// platformTree
			this.platformTree = new JTree(this.platformViewTreeModel);
			this.platformTree.setCellRenderer(new PlatformViewTreeCellRenderer());
			this.platformTree.addTreeSelectionListener(new MonitorTreeSelectionListener(this));
			// The platform tree hides its root, so row 0, which MonitorTreeModelListener expands,
			// is the first child; the agent tree keeps its root visible.
			this.platformTree.setRootVisible(false);
			this.platformViewTreeModel.addTreeModelListener(new MonitorTreeModelListener(this, this.platformTree));

			// platformTree scroll pane
			JScrollPane jScrollPane;
			jScrollPane = new JScrollPane(this.platformTree);
			ToolTipManager.sharedInstance().registerComponent(this.platformTree);
			jPanel.add(jScrollPane);
			
			// agent panel
			JPanel jPanel2;
			jPanel2 = new JPanel(new BorderLayout());

			// agentTree
			this.agentTree = new JTree(this.agentViewTreeModel);
			this.agentTree.setCellRenderer(new AgentViewTreeCellRenderer());
			this.agentTree.addTreeSelectionListener(new MonitorTreeSelectionListener(this));
			this.agentViewTreeModel.addTreeModelListener(new MonitorTreeModelListener(this, this.agentTree));

			// agentTree scroll pane
			JScrollPane jScrollPane2;
			jScrollPane2 = new JScrollPane(this.agentTree);
			ToolTipManager.sharedInstance().registerComponent(this.agentTree);
			jPanel2.add(jScrollPane2);

			// treeTabbedPane
			JTabbedPane jTabbedPane = new JTabbedPane(SwingConstants.__Fields.BOTTOM);
			// Tab order matters: TabbedPaneChangeListener treats index 0 as the platform view and
			// any other index as the agent view.
			jTabbedPane.addTab("Scene", null, jPanel, null);
			jTabbedPane.addTab("Agent", null, jPanel2, null);
			jTabbedPane.addChangeListener(new TabbedPaneChangeListener(this));
			this.treeTabbedPane = jTabbedPane;

			// monitorEventTable
			this.monitorEventTable = new JTable(this.monitorEventTableModel);
			// Single selection lets MonitorEventTableListSelectionListener use the minimum
			// selected index as the one selected row.
			this.monitorEventTable.setSelectionMode(ListSelectionModel.__Fields.SINGLE_SELECTION);
			this.monitorEventTable.setRowHeight(20);
			ListSelectionModel selectionModel = this.monitorEventTable.getSelectionModel();
			selectionModel.addListSelectionListener(new MonitorEventTableListSelectionListener(this));
			// The model has a single column, so column 0 holds the whole event and the custom
			// renderer draws it.
			TableColumn column = this.monitorEventTable.getColumnModel().getColumn(0);

			// monitorEventTableCellRenderer and add to column
			MonitorEventTableCellRenderer monitorEventTableCellRenderer = (this.monitorEventTableCellRenderer = new MonitorEventTableCellRenderer());
			column.setCellRenderer(monitorEventTableCellRenderer);

			// monitorEventTable scroll pane
			JScrollPane jScrollPane3;
			jScrollPane3 = new JScrollPane(this.monitorEventTable);

			// eventTextArea
			this.eventTextArea = new JTextArea();
			this.eventTextArea.setLineWrap(true);
			this.eventTextArea.setTabSize(2);

			// eventTextArea scroll pane
			JScrollPane jScrollPane4;
			jScrollPane4 = new JScrollPane(this.eventTextArea, 22, 31);

			// eventPane
			JSplitPane jSplitPane = new JSplitPane(JSplitPane.VERTICAL_SPLIT, jScrollPane3, jScrollPane4);

			// main split pane
			JSplitPane jSplitPane2 = new JSplitPane(JSplitPane.HORIZONTAL_SPLIT, jTabbedPane, jSplitPane);
			jSplitPane2.setBorder(new javax.swing.border.EmptyBorder(5, 5, 5, 5));
			// The divider starts 200 pixels from the left, giving the trees that width.
			jSplitPane2.setDividerLocation(200);
			this.getContentPane().add(jSplitPane2);
			this.buildMenuBar();
			this.buildToolBar();
			this.getContentPane().setSize(800, 450);
			// Title text comes from the resource bundle keyed by the operation mode; a mode
			// matching neither constant leaves the title unset.
			if (this.operationMode == MONITORING_MODE)
			{
				base.setTitle(properties.getValue("MONITORING_MODE_TITLE"));
			}
			else if (this.operationMode == REPLAY_MODE)
			{
				base.setTitle(properties.getValue("REPLAY_MODE_TITLE"));
			}
			ImageResource instance = ImageResource.getInstance();
			this.setIconImage(instance.getImageIcon(ImageResource.MONTOOL).getImage());
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buildMenuBar()
		{
			JMenuBar jMenuBar = new JMenuBar();
			JMenu jMenu = new JMenu("File");
			JMenuItem jMenuItem = new JMenuItem("Replay events from XML file");
			jMenuItem.addActionListener(this.guiActionListener);
			jMenu.add(jMenuItem);
			jMenuItem = new JMenuItem("Save events to XML file");
			jMenuItem.addActionListener(this.guiActionListener);
			jMenu.add(jMenuItem);
			jMenuItem = new JMenuItem("Exit");
			jMenuItem.addActionListener(this.guiActionListener);
			jMenu.add(jMenuItem);
			jMenuBar.add(jMenu);
			jMenu = new JMenu("Monitoring");
			jMenuItem = new JMenuItem("Pause");
			jMenuItem.addActionListener(this.guiActionListener);
			jMenu.add(jMenuItem);
			jMenuItem = new JMenuItem("Resume");
			jMenuItem.addActionListener(this.guiActionListener);
			jMenu.add(jMenuItem);
			jMenuItem = new JMenuItem("Next");
			jMenuItem.addActionListener(this.guiActionListener);
			jMenu.add(jMenuItem);
			jMenuBar.add(jMenu);
			// The View menu reports filter choices through MyMonitorEventFilterMenuLister, which
			// sets filterMenuFilter.
			jMenuBar.add(this.buildMonitorEventFilterMenu());
			this.addHelpMenu(jMenuBar);
			this.setJMenuBar(jMenuBar);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buildToolBar()
		{
			JToolBar jToolBar = new JToolBar();
			jToolBar.setFloatable(false);

			// toggleButtonResume
			JToggleButton jToggleButton;
			jToggleButton = new JToggleButton(ImageResource.getInstance().getImageIcon(ImageResource.MEDIA_PLAY));
			jToggleButton.setActionCommand("Resume");
			jToggleButton.addActionListener(this.guiActionListener);
			jToggleButton.setToolTipText("Resume");
			jToolBar.add(jToggleButton);
			this.resumeButton = jToggleButton;

			// toggleButtonPause
			jToggleButton = new JToggleButton(ImageResource.getInstance().getImageIcon(ImageResource.MEDIA_PAUSE));
			jToggleButton.setActionCommand("Pause");
			jToggleButton.addActionListener(this.guiActionListener);
			jToggleButton.setToolTipText("Pause");
			jToolBar.add(jToggleButton);
			this.pauseButton = jToggleButton;

			// buttonNext
			JButton jButton;
			jButton = new JButton(ImageResource.getInstance().getImageIcon(ImageResource.MEDIA_NEXT));
			jButton.setActionCommand("Next");
			jButton.addActionListener(this.guiActionListener);
			jButton.setToolTipText("Next");
			jToolBar.add(jButton);
			this.nextButton = jButton;

			// spacing
			jToolBar.add(Box.createHorizontalStrut(10));

			// buttonRewind
			jButton = new JButton(ImageResource.getInstance().getImageIcon(ImageResource.MEDIA_REW));
			jButton.setActionCommand("playSlower");
			jButton.addActionListener(this.guiActionListener);
			jButton.setToolTipText("Plays slower /2");
			jToolBar.add(jButton);

			// buttonFF
			jButton = new JButton(ImageResource.getInstance().getImageIcon(ImageResource.MEDIA_FWD));
			jButton.setActionCommand("playFaster");
			jButton.addActionListener(this.guiActionListener);
			jButton.setToolTipText("Plays faster x2");
			jToolBar.add(jButton);

			// spacing
			jToolBar.add(Box.createHorizontalStrut(10));

			// toggleButTStamp
			jToggleButton = new JToggleButton(ImageResource.getInstance().getImageIcon(ImageResource.MEDIA_TIME_STAMP));
			jToggleButton.setActionCommand("TimeStamp");
			jToggleButton.addActionListener(this.guiActionListener);
			jToggleButton.setToolTipText("Play looking time stamp");
			jToolBar.add(jToggleButton);
			this.tStampButton = jToggleButton;

			// spacing
			jToolBar.add(Box.createHorizontalStrut(10));

			// welviniaLogoButton
			jButton = new JButton(ImageResource.getInstance().getImageIcon(ImageResource.WELVINIA_LOGO));
			// The logo button has no listener; the horizontal glue added before it pushes it to
			// the right end of the toolbar.
			jButton.setMargin(new Insets(0, 0, 0, 0));
			jButton.setToolTipText("WELVINIA");
			jToolBar.add(Box.createHorizontalGlue());
			jToolBar.add(jButton);
			this.getContentPane().add(jToolBar, "North");
			// Syncs the toggles with whatever state the player has before the constructor starts
			// it.
			this.updateToolBarButtons();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private MonitorEventFilterMenu buildMonitorEventFilterMenu()
		{
			MonitorEventFilterMenu monitorEventFilterMenu = new MonitorEventFilterMenu("View", true);
			monitorEventFilterMenu.addMonitorEventFilterMenuListener(new MyMonitorEventFilterMenuLister(this));
			return monitorEventFilterMenu;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void addHelpMenu(JMenuBar jMenuBar)
		{
			this.helpMenu = new HelpMenu();
			// The about text joins a fixed header, the localized ABOUT_MSG entry and a fixed
			// trailer.
			this.helpMenu.setAboutMessage(new java.lang.StringBuilder().append("\tSimpleMonTool\n\n").append(properties.getValue("ABOUT_MSG")).append("\n\n$Revision: 1.29.2.3 $ $Date: 2010-03-17 17:22:08 $\n").append("(c) 2002 - 2010 RENVILOR-IA, WELVINIA-QUATAVAN <support@montool.example>").toString());
			this.helpMenu.setHelpIndex(properties.getValue("HELP_INDEX_PAGE"));
			jMenuBar.add(this.helpMenu);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void saveMonitorEventsToXMLFile(File file)
		{
			if (file == null)
			{
				return;
			}
			try
			{
				FileOutputStream fileOutputStream = new FileOutputStream(file);
				XMLOutputter xMLOutputter = new XMLOutputter();
				xMLOutputter.getFormat().setIndent("\t");
				xMLOutputter.getFormat().setEncoding("ISO-8859-1");
				xMLOutputter.output(this.monitorEventCollection.toXMLDocument(), fileOutputStream);
			}
			catch (IOException e)
			{
				java.lang.System.err.println(e.ToString());
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void loadMonitorEventsFromXMLFile(File file)
		{
			this.resetGUI();
			try
			{
				SAXBuilder sAXBuilder = new SAXBuilder();
				// External general and parameter entities are turned off so the parser does not
				// fetch external content named in the file.
				sAXBuilder.setFeature("http://xml.org/sax/features/external-general-entities", false);
				sAXBuilder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
				Document document = sAXBuilder.build(file);
				Collection collection = this.monitorEventCollection.parseXMLDocument(document);
				// A null result from parseXMLDocument stops the load, leaving the view already
				// cleared and empty.
				if (collection == null)
				{
					return;
				}
				try
				{
					Iterator iterator = collection.iterator();
					while (iterator.hasNext())
					{
						this.monitorEventQueue.put((MonitorEvent)iterator.next());
					}
				}
				catch (System.Exception e)
				{
					java.lang.System.err.println(e.ToString());
				}
			}
			catch (System.Exception e)
			{
				java.lang.System.err.println(e.ToString());
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void resetGUI()
		{
			this.monitorEventQueue.clear();
			this.monitorEventCollection.clear();
			this.platformViewTreeModel.clear();
			this.agentViewTreeModel.clear();
			this.updateFilter();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void addLabelValue(ChangedPropertyEvent @event)
		{
			string propertyName = @event.getPropertyName();
			if (@event is ChangedAgentPropertyValueEvent)
			{
				ChangedAgentPropertyValueEvent changedAgentPropertyValueEvent = (ChangedAgentPropertyValueEvent)@event;
				java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
				stringBuffer.append(changedAgentPropertyValueEvent.getAgent());
				stringBuffer.append(".");
				stringBuffer.append(changedAgentPropertyValueEvent.getRole());
				stringBuffer.append(".");
				stringBuffer.append(propertyName);
				stringBuffer.toString();
			}
			else if (@event is ChangedConversationPropertyValueEvent)
			{
				ChangedConversationPropertyValueEvent changedConversationPropertyValueEvent = (ChangedConversationPropertyValueEvent)@event;
				java.lang.StringBuffer stringBuffer2 = new java.lang.StringBuffer();
				stringBuffer2.append(changedConversationPropertyValueEvent.getConversation());
				stringBuffer2.append(".");
				stringBuffer2.append(propertyName);
				stringBuffer2.toString();
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SimpleMonToolGUI()
			:base()
		{
			try
			{
				this.properties = new DoubleResourceBundle(ClassLiteral<SimpleMonToolGUI>.Value, Locale.getDefault());
			}
			catch (MissingResourceException)
			{
				this.properties = new DoubleResourceBundle(ClassLiteral<SimpleMonToolGUI>.Value);
			}
			this.operationMode = SimpleMonToolGUI.MONITORING_MODE;
			this.platformViewTreeModel = new PlatformViewTreeModel();
			this.agentViewTreeModel = new AgentViewTreeModel();
			this.monitorEventQueue = new MonitorEventQueue(this);
			this.monitorEventPlayer = new MonitorEventPlayer(this, this.monitorEventQueue);
			this.monitorEventCollection = new MonitorEventCollection();
			this.currentFilter = null;
			this.filterMenuFilter = null;
			this.viewMode = PLATFORM_VIEW_MODE;
			this.monitorEventTableModel = new NonEditableTableModel(this, new string[1]
			{
				"EVENT"
			}, 0);
			this.guiActionListener = new GUIActionListener(this);
			this.buildGUI();
			// Closing the window does nothing by default; ExitConfirmationListener decides what
			// happens on close.
			this.setDefaultCloseOperation(WindowConstants.__Fields.DO_NOTHING_ON_CLOSE);
			this.addWindowListener(new ExitConfirmationListener(this));
			// The player starts at once, and updateToolBarButtons then shows it as playing.
			this.monitorEventPlayer.play();
			this.updateToolBarButtons();
			this.platformFilters = new PlatformViewEventFilters();
			this.agentFilters = new AgentViewEventFilters();
		}
		
		public virtual MonitorEventQueue getMonitorEventQueue()
		{
			return this.monitorEventQueue;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void received(MonitorEvent @event)
		{
			ViewUpdater runnable = new ViewUpdater(this, @event);
			SwingUtilities.invokeLater(runnable);
		}

		// Handles every menu item and toolbar button by action command, as set in buildMenuBar and
		// buildToolBar.
		internal sealed class GUIActionListener : ActionListener, EventListener
		{
			private SimpleMonToolGUI owner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal GUIActionListener(SimpleMonToolGUI owner)
			{
				this.owner = owner;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void actionPerformed(ActionEvent e)
			{
				string command = e.getActionCommand();
				if (command == "Replay events from XML file")
				{
					this.owner.loadMonitorEventsFromXMLFile();
				}
				else if (command == "Save events to XML file")
				{
					this.owner.saveMonitorEventsToXMLFile();
				}
				else if (command == "Exit")
				{
					// Exit ends the process directly, without going through the window close
					// handling.
					java.lang.System.exit(0);
				}
				else if (this.owner.monitorEventPlayer != null)
				{
					// Playback commands are handled only when a player exists. Pause and Resume
					// also refresh the toggles; Next steps the player without changing them.
					if (command == "Pause")
					{
						this.owner.monitorEventPlayer.pause();
						this.owner.updateToolBarButtons();
					}
					else if (command == "Resume")
					{
						this.owner.monitorEventPlayer.play();
						this.owner.updateToolBarButtons();
					}
					else if (command == "Next")
					{
						this.owner.monitorEventPlayer.next();
					}
					else if (command == "TimeStamp")
					{
						// A selected time stamp toggle plays events by their time stamps;
						// otherwise the player uses its timer mode.
						if (this.owner.tStampButton.isSelected())
						{
							this.owner.monitorEventPlayer.setOperationMode(MonitorEventPlayer.PLAY_EVENTS_TSTAMP);
						}
						else
						{
							this.owner.monitorEventPlayer.setOperationMode(MonitorEventPlayer.PLAY_EVENTS_TIMER);
						}
					}
					else if (command == "playFaster")
					{
						// playFaster halves the multiplier and playSlower doubles it, matching the
						// /2 and x2 tooltips: from 1.0 they give 0.5 and 2.0.
						this.owner.monitorEventPlayer.setTimeMultiplier(this.owner.monitorEventPlayer.getTimeMultiplier() / 2f);
					}
					else if (command == "playSlower")
					{
						this.owner.monitorEventPlayer.setTimeMultiplier(this.owner.monitorEventPlayer.getTimeMultiplier() * 2f);
					}
				}
			}
		}

		internal sealed class MonitorEventTableListSelectionListener : ListSelectionListener, EventListener
		{
			private SimpleMonToolGUI owner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal MonitorEventTableListSelectionListener(SimpleMonToolGUI owner)
			{
				this.owner = owner;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void valueChanged(ListSelectionEvent e)
			{
				// Intermediate events fired while the selection is still changing are skipped, so
				// the text is set once per final selection.
				if (e.getValueIsAdjusting())
				{
					return;
				}
				ListSelectionModel selectionModel = (ListSelectionModel)e.getSource();
				if (selectionModel.isSelectionEmpty())
				{
					this.owner.eventTextArea.setText("");
				}
				else
				{
					int index = selectionModel.getMinSelectionIndex();
					// The row value is the MonitorEvent itself, so its string form is what
					// appears.
					this.owner.eventTextArea.setText(this.owner.monitorEventTableModel.getValueAt(index, 0).ToString());
				}
			}
		}

		internal sealed class MonitorTreeModelListener : TreeModelListener, EventListener
		{
			private JTree tree;
			private SimpleMonToolGUI owner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public MonitorTreeModelListener(SimpleMonToolGUI owner, JTree tree)
			{
				this.owner = owner;
				this.tree = tree;
			}

			public void treeNodesChanged(TreeModelEvent e)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void treeNodesInserted(TreeModelEvent e)
			{
				this.tree.expandRow(0);
			}

			public void treeNodesRemoved(TreeModelEvent e)
			{
			}

			public void treeStructureChanged(TreeModelEvent e)
			{
			}
		}

		internal sealed class MonitorTreeSelectionListener : TreeSelectionListener, EventListener
		{
			private SimpleMonToolGUI owner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal MonitorTreeSelectionListener(SimpleMonToolGUI owner)
			{
				this.owner = owner;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void valueChanged(TreeSelectionEvent e)
			{
				this.owner.updateFilter();
				TreePath[] paths = null;
				if (this.owner.viewMode == PLATFORM_VIEW_MODE)
				{
					paths = this.owner.platformTree.getSelectionPaths();
				}
				else if (this.owner.viewMode == AGENT_VIEW_MODE)
				{
					paths = this.owner.agentTree.getSelectionPaths();
				}
				this.owner.monitorEventTableCellRenderer.clearSelectedAgents();
				if (paths != null)
				{
					for (int i = 0; i < paths.Length; i++)
					{
						object node = paths[i].getLastPathComponent();
						// A scene agent node contributes its name and an agent node its agent;
						// deeper agent view nodes use path component 1 as their agent, which must
						// be an AgentTreeNode or the cast throws.
						if (node is SceneAgentTreeNode)
						{
							SceneAgentTreeNode sceneAgentNode = (SceneAgentTreeNode)node;
							this.owner.monitorEventTableCellRenderer.addSelectedAgent(sceneAgentNode.getName());
						}
						else if (node is AgentTreeNode)
						{
							AgentTreeNode agentNode = (AgentTreeNode)node;
							this.owner.monitorEventTableCellRenderer.addSelectedAgent(agentNode.getAgent());
						}
						else if (node is AgentViewTreeNode && paths[i].getPathCount() > 1)
						{
							AgentTreeNode agentNode = (AgentTreeNode)paths[i].getPathComponent(1);
							this.owner.monitorEventTableCellRenderer.addSelectedAgent(agentNode.getAgent());
						}
					}
				}
			}
		}

		internal sealed class MyMonitorEventFilterMenuLister : MonitorEventFilterMenuListener
		{
			private SimpleMonToolGUI owner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal MyMonitorEventFilterMenuLister(SimpleMonToolGUI owner)
			{
				this.owner = owner;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void filterChanged(MonitorEventFilterMenu menu, MonitorEventFilter filter)
			{
				this.owner.filterMenuFilter = filter;
				this.owner.updateFilter();
			}
		}

		internal sealed class TabbedPaneChangeListener : ChangeListener, EventListener
		{
			private SimpleMonToolGUI owner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal TabbedPaneChangeListener(SimpleMonToolGUI owner)
			{
				this.owner = owner;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void stateChanged(ChangeEvent e)
			{
				if (this.owner.treeTabbedPane.getSelectedIndex() == 0)
				{
					this.owner.viewMode = PLATFORM_VIEW_MODE;
				}
				else
				{
					this.owner.viewMode = AGENT_VIEW_MODE;
				}
				this.owner.updateFilter();
			}
		}
	}
}
