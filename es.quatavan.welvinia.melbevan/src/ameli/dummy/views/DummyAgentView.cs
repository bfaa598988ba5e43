namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	using java.awt;
	using java.net;

	using javax.swing;

	using es.quatavan.welvinia.melbevan.ameli.dummy.controllers;


	/// <summary>
	/// The dummy agent's window (the view of the 'DummyAgentController'): the menu bar, one
	/// toolbar per group of actions, the status tree of the agent (platform, federations,
	/// institutions, conversations) on the left and the event log on the right.
	/// </summary>
	public class DummyAgentView : DefaultView
	{
		protected internal JFrame frame;

		protected internal DummyTreeView treeView;

		protected internal EventView eventView;

		protected internal DummyMenu menu;

		protected internal DummyActionsView dummyActionsView;

		protected internal PlatformActionsView platformActionsView;

		protected internal FederationActionsView federationActionsView;

		protected internal EInstitutionActionsView eInstitutionActionsView;

		protected internal SceneActionsView sceneActionsView;

		protected internal TransitionActionsView transitionActionsView;

		public DummyAgentView(DummyAgentController controller) : base(controller)
		{
			// The parts built below reach this view through controller.getView(), and the
			// controller only stores it once this constructor has returned.
			controller.view = this;
			buildComponents();
		}

		/// <summary>
		/// Builds the parts of the window and shows it. The action views come first, because the
		/// menu bar collects their menus.
		/// </summary>
		protected internal virtual void buildComponents()
		{
			dummyActionsView = new DummyActionsView(controller);
			platformActionsView = new PlatformActionsView(controller);
			federationActionsView = new FederationActionsView(controller);
			eInstitutionActionsView = new EInstitutionActionsView(controller);
			sceneActionsView = new SceneActionsView(controller);
			transitionActionsView = new TransitionActionsView(controller);

			treeView = new DummyTreeView(controller);
			eventView = new EventView(controller);
			menu = new DummyMenu(controller);

			JPanel toolBars = new JPanel(new FlowLayout());
			toolBars.add(dummyActionsView.getToolBar());
			toolBars.add(platformActionsView.getToolBar());
			toolBars.add(federationActionsView.getToolBar());
			toolBars.add(eInstitutionActionsView.getToolBar());
			toolBars.add(sceneActionsView.getToolBar());
			toolBars.add(transitionActionsView.getToolBar());

			JSplitPane split = new JSplitPane(JSplitPane.HORIZONTAL_SPLIT, treeView.getScrollPanel(), eventView.getScrollPanel());

			frame = new JFrame();
			frame.setJMenuBar(menu.getMenuBar());
			frame.getContentPane().add(toolBars, BorderLayout.NORTH);
			frame.getContentPane().add(split, BorderLayout.CENTER);
			// Closing the window asks the controller, which confirms before ending the program.
			frame.setDefaultCloseOperation(WindowConstants.__Fields.DO_NOTHING_ON_CLOSE);
			frame.addWindowListener(new CloseFrameWindowAdapter(this));
			updateProperties();
			frame.pack();
			frame.setVisible(true);
		}

		public virtual JFrame getFrame()
		{
			return frame;
		}

		public virtual DummyTreeView getTreeView()
		{
			return treeView;
		}

		public virtual EventView getEventView()
		{
			return eventView;
		}

		public virtual DummyActionsView getDummyActionsView()
		{
			return dummyActionsView;
		}

		public virtual PlatformActionsView getPlatformActionsView()
		{
			return platformActionsView;
		}

		public virtual FederationActionsView getFederationActionsView()
		{
			return federationActionsView;
		}

		public virtual EInstitutionActionsView getEInstitutionActionsView()
		{
			return eInstitutionActionsView;
		}

		public virtual SceneActionsView getSceneActionsView()
		{
			return sceneActionsView;
		}

		public virtual TransitionActionsView getTransitionActionsView()
		{
			return transitionActionsView;
		}

		/// <summary>
		/// The actions view of a model object of the tree, or null when it has none (players,
		/// roles and states). EInstitutionStatus is tested before ProtocolStatus, which it
		/// derives from.
		/// </summary>
		public virtual ActionsView getActionsView(object model)
		{
			if (model is DummyAgent)
			{
				return dummyActionsView;
			}
			if (model is PlatformStatus)
			{
				return platformActionsView;
			}
			if (model is FederationStatus)
			{
				return federationActionsView;
			}
			if (model is EInstitutionStatus)
			{
				return eInstitutionActionsView;
			}
			if (model is ProtocolStatus)
			{
				return sceneActionsView;
			}
			if (model is TransitionStatus)
			{
				return transitionActionsView;
			}
			return null;
		}

		/// <summary>
		/// The icon named by the value of key in this view's properties, or null when the key
		/// names no image.
		/// </summary>
		public virtual ImageIcon getImageIcon(string key)
		{
			URL url = properties.getResource(key);
			if (url == null)
			{
				return null;
			}
			return new ImageIcon(url);
		}

		/// <summary>
		/// The title shows the agent's name and the address it is connected to.
		/// </summary>
		protected internal override void updateProperties()
		{
			DummyAgent dummy = controller.getDummy();
			object address = dummy.getRemoteAddress() == null ? properties.getValue("NO_CONNECTION") : dummy.getRemoteAddress();
			frame.setTitle(properties.getValue("TITLE", dummy.getName() == null ? properties.getValue("DEFAULT_NAME") : dummy.getName(), address));
		}
	}
}
