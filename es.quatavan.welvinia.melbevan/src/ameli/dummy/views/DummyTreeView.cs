/*
 * Shows a dummy agent and its nested status objects in a Swing tree, draws each node itself,
 * reports the selection to an event view, and offers a right-click menu to expand or collapse
 * nodes and to run per-node actions. Callers on any thread go through updateTree, which queues a
 * TreeModelUpdater on the Swing event thread; that rebuilds the root-to-node path for the changed
 * status object, passes it to the tree model and expands the node if it is playing.
 * getTreeCellRendererComponent picks an updateRendererWith overload by the node's runtime type,
 * and every overload configures one shared DefaultTreeCellRenderer. showPopUpMenu stores the
 * clicked path in selectedNode, which actionPerformed then uses and clears.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	using DefaultTreeCellRenderer = javax.swing.tree.DefaultTreeCellRenderer;
	using DefaultTreeModel = javax.swing.tree.DefaultTreeModel;
	using TreeCellRenderer = javax.swing.tree.TreeCellRenderer;
	using MutableTreeNode = javax.swing.tree.MutableTreeNode;
	using TreePath = javax.swing.tree.TreePath;
	using TreeNode = javax.swing.tree.TreeNode;
	using TreeSelectionEvent = javax.swing.@event.TreeSelectionEvent;
	using TreeSelectionListener = javax.swing.@event.TreeSelectionListener;
	using PopupMenuEvent = javax.swing.@event.PopupMenuEvent;
	using PopupMenuListener = javax.swing.@event.PopupMenuListener;
	using Runnable = java.lang.Runnable;
	using ArrayList = java.util.ArrayList;
	using List = java.util.List;

	using DummyAgentController = es.quatavan.welvinia.melbevan.ameli.dummy.controllers.DummyAgentController;
	using DummyTreeModelFormatter = es.quatavan.welvinia.melbevan.ameli.dummy.formatters.DummyTreeModelFormatter;
	using PerformativeStructureStatus = es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus;
	using Status = es.quatavan.welvinia.melbevan.ameli.dummy.Status;
	using ConversationStatus = es.quatavan.welvinia.melbevan.ameli.dummy.ConversationStatus;
	using EInstitutionStatus = es.quatavan.welvinia.melbevan.ameli.dummy.EInstitutionStatus;
	using FederationStatus = es.quatavan.welvinia.melbevan.ameli.dummy.FederationStatus;
	using PlatformStatus = es.quatavan.welvinia.melbevan.ameli.dummy.PlatformStatus;
	using SceneStatus = es.quatavan.welvinia.melbevan.ameli.dummy.SceneStatus;
	using TransitionStatus = es.quatavan.welvinia.melbevan.ameli.dummy.TransitionStatus;

	public class DummyTreeView : DefaultPopUpMenuView, TreeCellRenderer, TreeSelectionListener, PopupMenuListener
	{	
		/// <summary>
		/// Positions of the fixed popup items among the popup's components; position 2 is the
		/// separator added in buildPopUpComponents, which is why the parent items sit at 3 and 4,
		/// and anything after 4 is a per-node action rebuilt on each popup.
		/// </summary>
		protected internal const int EXPAND_NODE_INDEX = 0;
		protected internal const int COLLAPSE_NODE_INDEX = 1;
		protected internal const int EXPAND_PARENT_INDEX = 3;
		protected internal const int COLLAPSE_PARENT_INDEX = 4;

		protected internal javax.swing.JTree tree;
		protected internal javax.swing.JScrollPane scroll;

		protected internal DefaultTreeCellRenderer renderer;
		/// <summary>
		/// Path of the node the popup menu was opened on; set in showPopUpMenu and reset to null
		/// after an item is chosen or the popup is cancelled.
		/// </summary>
		protected internal TreePath selectedNode;
		/// <summary>
		/// Last object passed to the event view; valueChanged compares against it by reference so a
		/// repeated selection sends no second update.
		/// </summary>
		protected internal object selectedModel;

		public virtual object getSelectedModel()
		{
			return selectedModel;
		}

		public virtual void updateTree(object model)
		{
			// Swing components may only be touched on the event dispatch thread, so the update is
			// queued there instead of running on the caller's thread.
			javax.swing.SwingUtilities.invokeLater(new TreeModelUpdater(this, model));
		}

		/// <summary>
		/// Carries one model object to the event thread and forwards it to updateTreeThreadSave
		/// when run.
		/// </summary>
		private class TreeModelUpdater : Runnable
		{
			private readonly DummyTreeView outerInstance;

			private object model;

			public TreeModelUpdater(DummyTreeView outerInstance, object model)
			{
				this.outerInstance = outerInstance;
				this.model = model;
			}

			public virtual void run()
			{
				outerInstance.updateTreeThreadSave(model);
			}
		}

		/// <summary>
		/// Returns null when no popup is pending, since selectedNode is cleared after each popup.
		/// </summary>
		public virtual object getSelectedNode()
		{
			if (selectedNode != null)
			{
				return selectedNode.getLastPathComponent();
			}

			return null;
		}

		public virtual void setSelectedModel(object selectedModel)
		{
			this.selectedModel = selectedModel;
		}

		public DummyTreeView(DummyAgentController controller) : base(controller)
		{
		}

		public virtual javax.swing.JScrollPane getScrollPanel()
		{
			return scroll;
		}

		/// <summary>
		/// Builds the full root-first path for the changed object by walking its parent getters,
		/// e.g. a FederationStatus f gives [dummy, f's platform, f]. Any other type, such as a
		/// SceneStatus passed directly, leaves path null and nothing changes.
		/// </summary>
		protected internal virtual void updateTreeThreadSave(object model)
		{
			TreePath path = null;
			int expand = 0;

			if (model is DummyAgent)
			{
				DummyAgent dummy = (DummyAgent) model;
				path = new TreePath(dummy);
				// The root expands once a profile exists; the status nodes below it expand while
				// they are playing.
				expand = dummy.getProfile() != null ? 1 : 0;
			}
			else if (model is PlatformStatus)
			{
				PlatformStatus platform = (PlatformStatus) model;
				path = new TreePath(new object[]{platform.getDummy(), platform});
				expand = platform.isPlaying() ? 1 : 0;
			}
			else if (model is FederationStatus)
			{
				FederationStatus federation = (FederationStatus) model;
				path = new TreePath(new object[]{federation.getPlatform().getDummy(), federation.getPlatform(), federation});
				expand = federation.isPlaying() ? 1 : 0;
			}
			else if (model is EInstitutionStatus)
			{
				EInstitutionStatus einstitution = (EInstitutionStatus) model;
				path = new TreePath(new object[]{einstitution.getFederation().getPlatform().getDummy(), einstitution.getFederation().getPlatform(), einstitution.getFederation(), einstitution});
				expand = einstitution.isPlaying() ? 1 : 0;
			}
			else if (model is ConversationStatus)
			{
				ConversationStatus cs = (ConversationStatus) model;

				// Conversations can sit under any number of nested performative structures, so the
				// ancestors are collected by prepending. For cs inside ps2 inside ps1 inside einst
				// the list grows [cs], [ps2, cs], [ps1, ps2, cs], then the fixed ancestors give
				// [dummy, platform, federation, einst, ps1, ps2, cs]; 5 is only the starting
				// capacity.
				List list = new ArrayList(5);
				list.add(cs);

				PerformativeStructureStatus ps = cs.getPerformativeStructure();
				// The walk stops at the first ancestor that is an EInstitutionStatus, which is
				// then cast and used as the institution node.
				while (!(ps is EInstitutionStatus))
				{
					list.add(0, ps);
					ps = ps.getPerformativeStructure();
				}
				EInstitutionStatus einst = (EInstitutionStatus) ps;

				list.add(0, einst);
				list.add(0, einst.getFederation());
				list.add(0, einst.getFederation().getPlatform());
				list.add(0, einst.getFederation().getPlatform().getDummy());

				path = new TreePath(list.toArray());
				expand = cs.isPlaying() ? 1 : 0;
			}

			if (path != null)
			{
				tree.getModel().valueForPathChanged(path, model);
				// hasBeenExpanded keeps this automatic expansion to the first time; a node the
				// user has already expanded and later collapsed is not reopened.
				if (!tree.hasBeenExpanded(path) && expand != 0)
				{
					tree.expandPath(path);
				}
			}
		}

		/// <summary>
		/// The agent is greyed by isActive, and setting both icons lets the renderer show the
		/// disabled one in that case.
		/// </summary>
		protected internal virtual void updateRendererWith(DummyAgent agent)
		{
			if (agent.getName() != null)
			{
				renderer.setText(agent.getName());
			}
			else
			{
				renderer.setText(properties.getValue("DEFAULT_NAME"));
			}
			renderer.setEnabled(agent.isActive());
			renderer.setIcon(controller.getView().getImageIcon("AGENT_ICON"));
			renderer.setDisabledIcon(controller.getView().getImageIcon("AGENT_DISABLED_ICON"));
			renderer.setToolTipText(properties.getValue("DUMMY_HELP"));
		}

		protected internal virtual void updateRendererWith(PlatformStatus status)
		{
			// The cast selects the general Status overload rather than this one, so name, colour
			// and enabled state come from there and only icons and tooltip are overridden.
			updateRendererWith((Status) status);
			renderer.setIcon(controller.getView().getImageIcon("PLATFORM_ICON"));
			renderer.setDisabledIcon(controller.getView().getImageIcon("PLATFORM_DISABLED_ICON"));
			renderer.setToolTipText(properties.getValue("PLATFORM_HELP"));
		}

		protected internal virtual void updateRendererWith(FederationStatus status)
		{
			updateRendererWith((Status) status);
			renderer.setIcon(controller.getView().getImageIcon("FEDERATION_ICON"));
			renderer.setDisabledIcon(controller.getView().getImageIcon("FEDERATION_DISABLED_ICON"));
			renderer.setToolTipText(properties.getValue("FEDERATION_HELP"));
		}

		protected internal virtual void updateRendererWith(EInstitutionStatus status)
		{
			updateRendererWith((Status) status);
			renderer.setIcon(controller.getView().getImageIcon("EINSTITUTION_ICON"));
			renderer.setDisabledIcon(controller.getView().getImageIcon("EINSTITUTION_DISABLED_ICON"));
			renderer.setToolTipText(properties.getValue("EINSTITUTION_HELP"));
		}

		/// <summary>
		/// Three display states: playing shows the normal icon; not playing but not moved shows the
		/// exited icon and stays enabled; otherwise the node is greyed and disabled with the
		/// disabled icon. The label is "name:identifier" of the conversation.
		/// </summary>
		protected internal virtual void updateRendererWith(PerformativeStructureStatus status)
		{
			if (status.getConversation() != null)
			{
				renderer.setText(status.getConversation().getName() + ":" + status.getConversation().getIdentifier());
			}
			else
			{
				renderer.setText(properties.getValue("DEFAULT_NAME"));
			}

			if (status.isPlaying())
			{
				renderer.setForeground(java.awt.Color.black);
				renderer.setEnabled(true);
				renderer.setIcon(controller.getView().getImageIcon("PERFORMATIVE_STRUCTURE_ICON"));
			}
			else if (status.hasMoved() == false)
			{
				renderer.setForeground(java.awt.Color.black);
				renderer.setEnabled(true);
				renderer.setIcon(controller.getView().getImageIcon("EXITED_PERFORMATIVE_STRUCTURE_ICON"));
			}
			else
			{
				renderer.setForeground(java.awt.Color.gray);
				renderer.setEnabled(false);
				renderer.setDisabledIcon(controller.getView().getImageIcon("PERFORMATIVE_STRUCTURE_DISABLED_ICON"));
			}

			renderer.setToolTipText(properties.getValue("PERFORMATIVE_STRUCTURE_HELP"));
		}

		/// <summary>
		/// Same three states as for performative structures, with scene icons.
		/// </summary>
		protected internal virtual void updateRendererWith(SceneStatus status)
		{
			if (status.getConversation() != null)
			{
				renderer.setText(status.getConversation().getName() + ":" + status.getConversation().getIdentifier());
			}
			else
			{
				renderer.setText(properties.getValue("DEFAULT_NAME"));
			}

			if (status.isPlaying())
			{
				renderer.setForeground(java.awt.Color.black);
				renderer.setEnabled(true);
				renderer.setIcon(controller.getView().getImageIcon("SCENE_ICON"));
			}
			else if (status.hasMoved() == false)
			{
				renderer.setForeground(java.awt.Color.black);
				renderer.setEnabled(true);
				renderer.setIcon(controller.getView().getImageIcon("EXITED_SCENE_ICON"));
			}
			else
			{
				renderer.setForeground(java.awt.Color.gray);
				renderer.setEnabled(false);
				renderer.setDisabledIcon(controller.getView().getImageIcon("SCENE_DISABLED_ICON"));
			}

			renderer.setToolTipText(properties.getValue("SCENE_HELP"));
		}

		protected internal virtual void updateRendererWith(TransitionStatus status)
		{
			if (status.getConversation() != null)
			{
				renderer.setText(status.getConversation().getName() + ":" + status.getConversation().getIdentifier());
			}
			else
			{
				renderer.setText(properties.getValue("DEFAULT_NAME"));
			}

			// Transitions have only two states, enabled exactly while playing; both icons are set
			// so the renderer can choose by enabled state.
			renderer.setEnabled(status.isPlaying());
			if (status.isPlaying())
			{
				renderer.setForeground(java.awt.Color.black);
			}
			else
			{
				renderer.setForeground(java.awt.Color.gray);
			}
			renderer.setIcon(controller.getView().getImageIcon("TRANSITION_ICON"));
			renderer.setDisabledIcon(controller.getView().getImageIcon("TRANSITION_DISABLED_ICON"));
			renderer.setToolTipText(properties.getValue("TRANSITION_HELP"));
		}

		protected internal virtual void updateRendererWith(ConversationStatus status)
		{
			if (status.getConversation() != null)
			{
				renderer.setText(status.getConversation().getName() + ":" + status.getConversation().getIdentifier());
			}
			else
			{
				renderer.setText(properties.getValue("DEFAULT_NAME"));
			}

			// Greyed only when it has moved and is not playing; e.g. isPlaying false, hasMoved
			// false still gives enabled true.
			bool enabled = status.isPlaying() || !status.hasMoved();
			renderer.setEnabled(enabled);

			renderer.setIcon(controller.getView().getImageIcon("CONVERSATION_ICON"));
			renderer.setDisabledIcon(controller.getView().getImageIcon("CONVERSATION_DISABLED_ICON"));
			renderer.setToolTipText(properties.getValue("CONVERSATION_HELP"));
		}

		/// <summary>
		/// Label is "name:role" with a placeholder for a null part, e.g. a null name and role
		/// "buyer" give the UNKNOWN_PLAYER text, then ":buyer".
		/// </summary>
		protected internal virtual void updateRendererWith(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
		{
			System.Text.StringBuilder buf = new System.Text.StringBuilder();

			if (agent.getName() != null)
			{
				buf.Append(agent.getName());
			}
			else
			{
				buf.Append(properties.getValue("UNKNOWN_PLAYER"));
			}

			buf.Append(":");

			if (agent.getRole() != null)
			{
				buf.Append(agent.getRole());
			}
			else
			{
				buf.Append(properties.getValue("UNKNOWN_ROLE"));
			}

			renderer.setText(buf.ToString());
			renderer.setIcon(controller.getView().getImageIcon("AGENT_ICON"));
			renderer.setToolTipText(properties.getValue("PLAYER_HELP"));
		}

		/// <summary>
		/// Fallback for values with no dedicated overload, classified by the parent row: under a
		/// SceneStatus the value is either that scene's role or one of its states.
		/// </summary>
		protected internal virtual void updateRendererWithSceneProperty(object value, int row)
		{
			TreePath path = tree.getPathForRow(row);
			if (path != null)
			{
				path = path.getParentPath();
			}
			if (path != null && path.getLastPathComponent() is SceneStatus)
			{
				// This is a reference comparison on object, so only the very instance the scene
				// returns as its role is drawn as the role; an equal string held elsewhere is
				// drawn as a state.
				if (value == (object) ((SceneStatus) path.getLastPathComponent()).getRole())
				{
					renderer.setIcon(controller.getView().getImageIcon("ROLE_ICON"));
					if (value is string)
					{
						renderer.setText((string) value);
					}
					else
					{
						renderer.setText(properties.getValue("UNKNOWN_ROLE"));
					}
					renderer.setToolTipText(properties.getValue("ROLE_HELP"));
				}
				else
				{
					renderer.setIcon(controller.getView().getImageIcon("STATE_ICON"));
					// A state must be a non-empty string to be shown as text; otherwise the
					// UNKNOWN_STATE text is used.
					if (value is string && ((string) value).Length > 0)
					{
						renderer.setText((string) value);
					}
					else
					{
						renderer.setText(properties.getValue("UNKNOWN_STATE"));
					}
					renderer.setToolTipText(properties.getValue("STATE_HELP"));
				}
			}
			else
			{
				// Outside a scene the label is the value followed by the current time in
				// milliseconds, so it differs on each repaint.
				renderer.setText("" + value + "" + java.lang.System.currentTimeMillis());
			}
		}

		/// <summary>
		/// Shared by the platform, federation and institution overloads; sets only text, colour and
		/// enabled state, leaving icons to the caller.
		/// </summary>
		protected internal virtual void updateRendererWith(Status status)
		{
			if (status.getName() != null)
			{
				renderer.setText(status.getName());
			}
			else
			{
				renderer.setText(properties.getValue("DEFAULT_NAME"));
			}

			if (status.isPlaying())
			{
				renderer.setForeground(java.awt.Color.black);
				renderer.setEnabled(true);
			}
			else
			{
				renderer.setForeground(java.awt.Color.gray);
				renderer.setEnabled(false);
			}
		}

		/// <summary>
		/// Depth-first: expands a node before its children, reading children from the tree model,
		/// so the whole subtree ends up expanded and recursion depth equals subtree depth.
		/// </summary>
		protected internal virtual void expandAll(TreePath parentPath)
		{
			tree.expandPath(parentPath);

			object parent = parentPath.getLastPathComponent();

			int nch = tree.getModel().getChildCount(parent);
			for (int i = 0;i < nch;i++)
			{
				object child = tree.getModel().getChild(parent, i);
				expandAll(parentPath.pathByAddingChild(child));
			}
		}

		public virtual javax.swing.JTree getTree()
		{
			return tree;
		}

		protected internal override void buildComponents()
		{
			selectedNode = null;
			// Starting with the dummy as selected model means a first selection of the root sends
			// no event-view update.
			selectedModel = controller.getDummy();

			renderer = new DefaultTreeCellRenderer();

			tree = new javax.swing.JTree(new DummyTreeModelFormatter(controller.getDummy()));
			// The tree calls this class back for every cell, which then configures and returns the
			// shared renderer.
			tree.setCellRenderer(this);

			tree.setExpandsSelectedPaths(true);
			tree.setDragEnabled(true);
			tree.setEditable(false);
			// Single selection lets valueChanged treat each event as one path.
			tree.getSelectionModel().setSelectionMode(javax.swing.tree.TreeSelectionModel.__Fields.SINGLE_TREE_SELECTION);

			tree.addTreeSelectionListener(this);
			tree.addMouseListener(this);

			scroll = new javax.swing.JScrollPane(tree);

			// The popup listener is added only after base.buildComponents returns, after the base
			// setup has run.
			base.buildComponents();
			popUpMenu.addPopupMenuListener(this);
		}

		/// <summary>
		/// Four empty items with one separator give components 0, 1, separator, 3, 4, matching the
		/// index constants; their texts are set in updateProperties.
		/// </summary>
		protected internal override void buildPopUpComponents()
		{
			javax.swing.JMenuItem menuItem;

			menuItem = new javax.swing.JMenuItem();
			menuItem.addActionListener(this);
			popUpMenu.add(menuItem);

			menuItem = new javax.swing.JMenuItem();
			menuItem.addActionListener(this);
			popUpMenu.add(menuItem);

			popUpMenu.addSeparator();

			menuItem = new javax.swing.JMenuItem();
			menuItem.addActionListener(this);
			popUpMenu.add(menuItem);

			menuItem = new javax.swing.JMenuItem();
			menuItem.addActionListener(this);
			popUpMenu.add(menuItem);
		}

		protected internal override void updateProperties()
		{
			tree.setToolTipText(properties.getValue("TREE_HELP"));

			updateComponentAt(EXPAND_NODE_INDEX, "EXPAND_NODE");
			updateComponentAt(COLLAPSE_NODE_INDEX, "COLLAPSE_NODE");
			updateComponentAt(EXPAND_PARENT_INDEX, "EXPAND_PARENT_NODE");
			updateComponentAt(COLLAPSE_PARENT_INDEX, "COLLAPSE_PARENT_NODE");
		}

		public virtual java.awt.Component getTreeCellRendererComponent(javax.swing.JTree tree, object value, bool selected, bool expanded, bool leaf, int row, bool hasFocus)
		{
			// The base renderer first applies selection, focus and leaf styling; the type-specific
			// overload then overrides text, icon, colour and tooltip.
			renderer.getTreeCellRendererComponent(tree, value, selected, expanded, leaf, row, hasFocus);
			// Checks run in this order and the first match wins, so an object that matches several
			// types takes the earlier branch.
			if (value is DummyAgent)
			{
				updateRendererWith((DummyAgent) value);
			}
			else if (value is PlatformStatus)
			{
				updateRendererWith((PlatformStatus) value);
			}
			else if (value is FederationStatus)
			{
				updateRendererWith((FederationStatus) value);
			}
			else if (value is EInstitutionStatus)
			{
				updateRendererWith((EInstitutionStatus) value);
			}
			else if (value is PerformativeStructureStatus)
			{
				updateRendererWith((PerformativeStructureStatus) value);
			}
			else if (value is SceneStatus)
			{
				updateRendererWith((SceneStatus) value);
			}
			else if (value is TransitionStatus)
			{
				updateRendererWith((TransitionStatus) value);
			}
			else if (value is ConversationStatus)
			{
				updateRendererWith((ConversationStatus) value);
			}
			else if (value is es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)
			{
				updateRendererWith((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute) value);
			}
			else
			{
				updateRendererWithSceneProperty(value, row);
			}
			return renderer;
		}

		public virtual void valueChanged(TreeSelectionEvent @event)
		{
			// Selecting a role or state row under a scene selects the scene itself, so the event
			// view always receives a status object for such rows.
			TreePath parentPath = @event.getPath().getParentPath();
			object model;
			if (parentPath != null && (parentPath.getLastPathComponent() is SceneStatus))
			{
				model = parentPath.getLastPathComponent();
			}
			else
			{
				model = @event.getPath().getLastPathComponent();
			}

			if (model != selectedModel)
			{
				selectedModel = model;
				controller.getView().getEventView().updateModel(selectedModel);
			}
		}

		protected internal override void showPopUpMenu(java.awt.@event.MouseEvent @event)
		{
			// The path count is 1 for the root, so parent actions are disabled there, and node
			// actions are disabled for nodes with no children.
			selectedNode = tree.getClosestPathForLocation(@event.getX(), @event.getY());
			bool root = selectedNode.getPathCount() <= 1;
			popUpMenu.getComponent(EXPAND_PARENT_INDEX).setEnabled(!root);
			popUpMenu.getComponent(COLLAPSE_PARENT_INDEX).setEnabled(!root);

			object selectedNodeObject = selectedNode.getLastPathComponent();
			bool leaf = tree.getModel().getChildCount(selectedNodeObject) == 0;
			popUpMenu.getComponent(EXPAND_NODE_INDEX).setEnabled(!leaf);
			popUpMenu.getComponent(COLLAPSE_NODE_INDEX).setEnabled(!leaf);

			// Removes the per-node action items left from the previous popup, from the end down to
			// index 5; e.g. 7 components give n = 6, removing 6 then 5.
			int n = popUpMenu.getComponentCount() - 1;
			for (;n > COLLAPSE_PARENT_INDEX;n--)
			{
				popUpMenu.remove(n);
			}

			ActionsView actionsView = controller.getView().getActionsView(selectedNodeObject);
			// When the clicked node has no actions view and is not the root, the menu falls back
			// to its parent, and selectedNode moves too, so the expand and collapse items then act
			// on the parent.
			if (actionsView == null && selectedNode.getPathCount() > 1)
			{
				selectedNode = selectedNode.getParentPath();
				selectedNodeObject = selectedNode.getLastPathComponent();
				root = selectedNode.getPathCount() <= 1;
				popUpMenu.getComponent(EXPAND_PARENT_INDEX).setEnabled(!root);
				popUpMenu.getComponent(COLLAPSE_PARENT_INDEX).setEnabled(!root);
				actionsView = controller.getView().getActionsView(selectedNodeObject);
			}

			if (actionsView != null)
			{
				actionsView.addMenuTo(popUpMenu, selectedNodeObject);
			}

			base.showPopUpMenu(@event);
		}

		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			// The parent items are disabled for the root, so getParentPath is not expected to be
			// null when they fire.
			if (isSourceOf(EXPAND_NODE_INDEX, @event))
			{
				expandAll(selectedNode);
			}
			else if (isSourceOf(COLLAPSE_NODE_INDEX, @event))
			{
				tree.collapsePath(selectedNode);
			}
			else if (isSourceOf(EXPAND_PARENT_INDEX, @event))
			{
				expandAll(selectedNode.getParentPath());
			}
			else if (isSourceOf(COLLAPSE_PARENT_INDEX, @event))
			{
				tree.collapsePath(selectedNode.getParentPath());
			}
			// Cleared after every action so getSelectedNode reports no pending popup.
			selectedNode = null;
		}

		/// <summary>
		/// A cancelled popup also clears the stored path, like a chosen item.
		/// </summary>
		public virtual void popupMenuCanceled(PopupMenuEvent @event)
		{
			selectedNode = null;
		}

		/// <summary>
		/// Nothing to do on these popup events; the methods exist to satisfy PopupMenuListener.
		/// </summary>
		public virtual void popupMenuWillBecomeInvisible(PopupMenuEvent @event)
		{
		}

		public virtual void popupMenuWillBecomeVisible(PopupMenuEvent @event)
		{
		}
	}
}
