namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	using java.lang;
	using java.util;

	using javax.swing;
	using javax.swing.table;

	using es.quatavan.welvinia.melbevan.common.events;
	using es.quatavan.welvinia.melbevan.ameli.monitors.events;
	using es.quatavan.welvinia.melbevan.ameli.dummy.controllers;


	/// <summary>
	/// Runnable handed to the Swing event queue so the table rows are only touched on the
	/// interface thread (as TreeUpdater does for the tree view). A null event reloads the table.
	/// </summary>
	internal sealed class EventTableUpdateTask : Object, Runnable
	{
		internal EventView view;
		internal MELBEVANEvent @event;

		internal EventTableUpdateTask(EventView view, MELBEVANEvent @event)
		{
			this.view = view;
			this.@event = @event;
		}

		public void run()
		{
			if (@event == null)
			{
				view.updateModelThreadSave();
			}
			else
			{
				view.updateTableThreadSave(@event);
			}
		}
	}


	/// <summary>
	/// The event log of the dummy agent's window: one row per action sent and event received, in
	/// the order the controller recorded them (time stamp, event name, the event), for the model
	/// object selected in the status tree.
	/// </summary>
	public class EventView : DefaultView
	{
		protected internal const int TIME_STAMP_COLUMN = 0;
		protected internal const int EVENT_COLUMN = 1;
		protected internal const int CONTENT_COLUMN = 2;

		protected internal DefaultTableModel tableModel;
		protected internal JTable table;
		protected internal JScrollPane scroll;

		/// <summary>The model object selected in the tree when the table was last reloaded.</summary>
		protected internal object model;

		public EventView(DummyAgentController controller) : base(controller)
		{
			buildComponents();
		}

		protected internal virtual void buildComponents()
		{
			tableModel = new DefaultTableModel(new object[] {"", "", ""}, 0);
			table = new JTable(tableModel);
			scroll = new JScrollPane(table);
			updateProperties();
		}

		public virtual JScrollPane getScrollPanel()
		{
			return scroll;
		}

		public virtual JTable getTable()
		{
			return table;
		}

		/// <summary>
		/// Adds a row for the event. May be called from any thread; the row is added later on the
		/// event thread.
		/// </summary>
		public virtual void updateTable(MELBEVANEvent @event)
		{
			SwingUtilities.invokeLater(new EventTableUpdateTask(this, @event));
		}

		protected internal virtual void updateTableThreadSave(MELBEVANEvent @event)
		{
			if (!isShown(@event))
			{
				return;
			}
			string name = Object.instancehelper_getClass(@event).getName();
			name = name.Substring(name.LastIndexOf('.') + 1);
			tableModel.addRow(new object[] {new Long(@event.getTimeStamp()), name, @event});
		}

		/// <summary>
		/// Shows the events of the controller again, those of the given model object: the rows of
		/// a session the controller has cleared are dropped.
		/// </summary>
		public virtual void updateModel(object model)
		{
			this.model = model;
			SwingUtilities.invokeLater(new EventTableUpdateTask(this, null));
		}

		protected internal virtual void updateModelThreadSave()
		{
			tableModel.setRowCount(0);
			List events = controller.getEvents();
			lock (events)
			{
				int n = events.size();
				for (int i = 0; i < n; i++)
				{
					updateTableThreadSave((MELBEVANEvent) events.get(i));
				}
			}
		}

		/// <summary>
		/// Whether the event belongs to the model object last selected in the tree: a federation
		/// shows the events of that federation, an institution those of that institution, a scene,
		/// transition or performative structure those of its conversation (its own, or as the
		/// source or target of a movement); the agent and its platform show every event.
		/// EInstitutionStatus is tested before ConversationStatus, which it derives from.
		/// </summary>
		protected internal virtual bool isShown(MELBEVANEvent @event)
		{
			if (model is FederationStatus)
			{
				return @event is FederationMonitorEvent && global::System.Object.Equals(((FederationStatus) model).getName(), ((FederationMonitorEvent) @event).getFederation());
			}
			if (model is EInstitutionStatus)
			{
				EInstitutionStatus eInstitution = (EInstitutionStatus) model;
				return @event is EInstitutionMonitorEvent && global::System.Object.Equals(eInstitution.getName(), ((EInstitutionMonitorEvent) @event).getEInstitution()) && global::System.Object.Equals(eInstitution.getFederation().getName(), ((EInstitutionMonitorEvent) @event).getFederation());
			}
			if (model is ConversationStatus)
			{
				object conversation = ((ConversationStatus) model).getConversation();
				if (conversation == null)
				{
					return false;
				}
				if (@event is ConversationEvent)
				{
					return Object.instancehelper_equals(conversation, ((ConversationEvent) @event).getConversation());
				}
				if (@event is SimpleMovementEvent && Object.instancehelper_equals(conversation, ((SimpleMovementEvent) @event).getTarget()))
				{
					return true;
				}
				return @event is MovementEvent && Object.instancehelper_equals(conversation, ((MovementEvent) @event).getSource());
			}
			return true;
		}

		protected internal override void updateProperties()
		{
			tableModel.setColumnIdentifiers(new object[] {properties.getValue("TIME_STAMP_COLUMN"), properties.getValue("EVENT_COLUMN"), properties.getValue("CONTENT_COLUMN")});
			table.setToolTipText(properties.getValue("TABLE_HELP"));
		}
	}
}
