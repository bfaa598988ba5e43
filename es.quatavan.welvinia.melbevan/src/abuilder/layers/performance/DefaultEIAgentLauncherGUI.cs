/*
 * Shows a launcher's agents as a two-column table of name and class, with three buttons below it,
 * inside a frame that the panel owns. The constructor builds the widgets and gives each button a
 * listener that holds this panel. It then lays the widgets out and applies every text and the
 * frame icon from a resource bundle. start refills the table from the launcher's agents map and
 * shows the frame, and stop only hides it. showErrorDialog turns a bundle key, plus an optional
 * exception, into a modal error message.
 */
using System;
using System.Runtime.Serialization;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.table;
using java.awt;
using es.quatavan.welvinia.renvilor.properties;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	[Serializable]
	public class DefaultEIAgentLauncherGUI : javax.swing.JPanel
	{
		/// <summary>
		/// Built from the runtime class of this panel, and read for every title, label and the
		/// icon.
		/// </summary>
		protected internal DoubleResourceBundle properties;
		protected internal DefaultEIAgentLauncher launcher;
		/// <summary>
		/// The panel adds itself to this frame's content pane once, so start and stop only change
		/// the frame's visibility.
		/// </summary>
		protected internal JFrame myFrame;
		protected internal JButton enter;
		protected internal JButton @add;
		protected internal JButton @remove;
		protected internal JTable agentTable;
		/// <summary>
		/// Starts with zero rows and two columns: the agent name, then the agent class.
		/// </summary>
		protected internal DefaultTableModel agentData;

		/// <summary>
		/// Order matters here: each listener is attached right after its button exists,
		/// initializeLayout needs the table and all three buttons, and updateLayout sets the column
		/// headers on agentData after it is created.
		/// </summary>
		public DefaultEIAgentLauncherGUI(DefaultEIAgentLauncher launcher)
		{
			this.launcher = launcher;
			this.launcher = launcher;
			this.properties = new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
			this.myFrame = new JFrame();
			this.myFrame.getContentPane().add(this);
			this.enter = new JButton("");
			this.addEnterListener();
			this.agentData = new DefaultTableModel(0, 2);
			this.agentTable = new JTable(this.agentData);
			// Sets the preferred size of the scroll pane's viewport around the table, not of the
			// table itself.
			Dimension dimension = new Dimension(200, 200);
			this.agentTable.setPreferredScrollableViewportSize(dimension);
			this.@add = new JButton("");
			this.addAddListener();
			this.@remove = new JButton("");
			this.addRemoveListener();
			this.initializeLayout();
			this.updateLayout();
		}

		public virtual void start()
		{
			// Rows from an earlier start are cleared before the agents are added again.
			this.agentData.setRowCount(0);
			this.loadAgents();
			this.myFrame.pack();
			this.myFrame.setVisible(true);
		}

		public virtual void stop()
		{
			this.myFrame.setVisible(false);
		}

		/// <summary>
		/// The message is the bundle text for key and a newline, followed by the full stack trace
		/// when throwable is not null; the dialog is modal over myFrame and takes its title from
		/// ERROR_TITLE.
		/// </summary>
		protected internal virtual void showErrorDialog(string key, System.Exception throwable)
		{
			string text = new StringBuilder().append(this.properties.getValue(key)).append("\n").toString();
			if (throwable != null)
			{
				java.io.StringWriter stringWriter = new java.io.StringWriter();
				Throwable.instancehelper_printStackTrace(throwable, new java.io.PrintWriter(stringWriter));
				text = new StringBuilder().append(text).append(stringWriter.toString()).toString();
			}
			JOptionPane.showMessageDialog(this.myFrame, text, this.properties.getValue("ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
		}

		protected internal virtual void showErrorDialog(string key)
		{
			this.showErrorDialog(key, null);
		}

		protected internal virtual void addEnterListener()
		{
			this.enter.addActionListener(new EnterAgentListener(this));
		}

		protected internal virtual void addAddListener()
		{
			this.@add.addActionListener(new AddAgentListener(this));
		}

		protected internal virtual void addRemoveListener()
		{
			this.@remove.addActionListener(new RemoveAgentListener(this));
		}

		/// <summary>
		/// GridBagLayout copies the constraints on each add, so one object is reused and only the
		/// fields that change are set again. The scrolled table spans columns 0 to 2 and rows 0 to
		/// 4. The buttons sit on row 6 in columns 0, 1 and 2.
		/// </summary>
		protected internal virtual void initializeLayout()
		{
			GridBagLayout gridBagLayout = new GridBagLayout();
			this.setLayout(gridBagLayout);
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
			gridBagConstraints.insets = new Insets(5, 5, 5, 5);
			gridBagConstraints.gridheight = 5;
			gridBagConstraints.gridwidth = 3;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 0;
			this.add(new JScrollPane(this.agentTable), gridBagConstraints);
			gridBagConstraints.gridheight = 1;
			gridBagConstraints.gridwidth = 1;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 6;
			this.add(this.enter, gridBagConstraints);
			gridBagConstraints.gridx = 1;
			gridBagConstraints.gridy = 6;
			this.add(this.@add, gridBagConstraints);
			gridBagConstraints.gridx = 2;
			gridBagConstraints.gridy = 6;
			this.add(this.@remove, gridBagConstraints);
		}

		/// <summary>
		/// Every visible text comes from a bundle key, so calling this again re-applies the texts.
		/// Setting the column identifiers changes only the headers and keeps the rows.
		/// </summary>
		protected internal virtual void updateLayout()
		{
			this.myFrame.setIconImage(new ImageIcon(this.properties.getResource("AGENT_LAUNCHER_ICON")).getImage());
			this.myFrame.setTitle(this.properties.getValue("AGENT_LAUNCHER_TITLE"));
			this.enter.setText(this.properties.getValue("ENTER_TITLE"));
			this.agentData.setColumnIdentifiers(new object[]
			{
				this.properties.getValue("AGENT_COLUMN_TITLE"),
				this.properties.getValue("CLASS_COLUMN_TITLE")
			});
			this.@add.setText(this.properties.getValue("ADD_TITLE"));
			this.@remove.setText(this.properties.getValue("REMOVE_TITLE"));
		}

		/// <summary>
		/// Adds one row per key of launcher.agents, in the map's iteration order, and casts both
		/// key and value to string. It does not clear earlier rows; start does that first.
		/// </summary>
		protected internal virtual void loadAgents()
		{
			Iterator iterator = this.launcher.agents.keySet().iterator();
			while (iterator.hasNext())
			{
				string agentName = (string)iterator.next();
				string agentClass = (string)this.launcher.agents.get(agentName);
				this.agentData.addRow(new object[]
				{
					agentName,
					agentClass
				});
			}
		}

		protected DefaultEIAgentLauncherGUI(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
