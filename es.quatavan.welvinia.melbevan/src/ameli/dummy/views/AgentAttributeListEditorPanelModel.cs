/*
 * Exposes a java.util.List of AgentAttribute as table rows with a name column (0) and a role
 * column (1). Reads and edits go straight to the list elements. addRow appends a blank
 * AgentAttribute, removeRow and moveRow use list index operations, and sortRows uses
 * Collections.sort natural ordering. The list constructor shares the caller's list, while the
 * array constructor copies the elements into a new ArrayList.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	using global::ikvm.@internal;
	using global::ikvm.lang;
	using global::java.awt;
	using global::java.awt.@event;
	using global::java.awt.image;
	using global::java.io;
	using global::java.lang;
	using global::java.text;
	using global::java.util;
	using global::javax.swing;
	using global::javax.swing.@event;
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.renvilor.gui;

	using System.Resources;

	public class AgentAttributeListEditorPanelModel : PropertiedButtonedTablePanelModel
	{
		public const int NAME_COLUMN = 0;

		public const int ROLE_COLUMN = 1;

		protected internal global::java.util.List agents;

		public virtual void setAgentsArray(AgentAttribute[] agentsArray)
		{
			// Clears first, so a null array leaves the model empty rather than keeping the old
			// rows.
			agents.clear();
			if (agentsArray != null)
			{
				for (int i = 0; i < agentsArray.Length; i++)
				{
					agents.add(agentsArray[i]);
				}
			}
		}

		public AgentAttributeListEditorPanelModel()
		{
			agents = new global::java.util.ArrayList(0);
		}

		public AgentAttributeListEditorPanelModel(AgentAttribute[] agentsArray)
		{
			agents = new global::java.util.ArrayList(0);
			setAgentsArray(agentsArray);
		}

		public AgentAttributeListEditorPanelModel(global::java.util.List agents)
		{
			if (agents == null)
			{
				throw new IllegalArgumentException("Can't create a model for a 'null' list.");
			}
			// Keeps the caller's list itself, so later row edits are visible to the caller.
			this.agents = agents;
		}

		public override int getRowCount()
		{
			return agents.size();
		}

		public override bool isCellEditable(int row, int column)
		{
			return true;
		}

		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			AgentAttribute agent = (AgentAttribute)agents.get(row);
			switch (column)
			{
				case NAME_COLUMN:
					return agent.getName();
				case ROLE_COLUMN:
					return agent.getRole();
				default:
					return null;
			}
		}

		public override void setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			AgentAttribute agent = (AgentAttribute)agents.get(row);
			switch (column)
			{
				case NAME_COLUMN:
					// Values are cast to String, and columns other than name and role are silently
					// ignored.
					agent.setName((string)value);
					break;
				case ROLE_COLUMN:
					agent.setRole((string)value);
					break;
			}
		}

		public override void addRow()
		{
			agents.add(new AgentAttribute());
		}

		public override void removeRow(int row)
		{
			checkRow(row);
			agents.remove(row);
		}

		public override void moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
			// Both indexes are checked before removal, so a target equal to the last index is
			// still valid afterwards. For example, with [A,B,C], moving 0 to 2 removes A to give
			// [B,C], then inserts at 2 to give [B,C,A].
			object agent = agents.remove(sourceRow);
			agents.add(targetRow, agent);
		}

		public override void sortRows()
		{
			Collections.sort(agents);
		}

		public virtual AgentAttribute[] getAgentsArray()
		{
			if (agents.isEmpty())
			{
				return new AgentAttribute[0];
			}
			AgentAttribute[] agentsArray = new AgentAttribute[agents.size()];
			// The array is sized exactly to the list, so toArray fills and returns it.
			return (AgentAttribute[])agents.toArray(agentsArray);
		}
	}
}
