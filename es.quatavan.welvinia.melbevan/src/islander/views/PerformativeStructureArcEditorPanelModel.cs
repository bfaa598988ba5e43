/*
 * Maps each table row to the agent conjunction at the same index of the arc's list, and each of
 * the three columns to one of that conjunction's lists. Reads return the conjunction's own lists,
 * and writes replace their contents in place. Adding, removing and moving rows change the arc's
 * list directly. The agent variables editor is tied to the controller of the structure's
 * dialogical framework when the project can supply one.
 */
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.controllers;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;
using javax.swing.table;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	/// <summary>
	/// Table model of the agent conjunctions of a performative structure arc: per row the agent
	/// variables, constraints and actions of one conjunction.
	/// </summary>
	public class PerformativeStructureArcEditorPanelModel : PropertiedButtonedTablePanelModel
	{
		public const int AGENT_VARIABLES_COLUMN = 0;
		public const int CONSTRAINTS_COLUMN = 1;
		public const int ACTIONS_COLUMN = 2;
		protected internal EditorsFactory factory;
		protected internal PerformativeStructureArc arc;
		protected internal PerformativeStructure performativeStructure;
		protected internal IslanderProject project;
		/// <summary>
		/// Depends on the framework controller, so it is built in the constructor rather than with
		/// the other two editors.
		/// </summary>
		protected internal AgentVariablesCellEditor agentVariablesEditor;
		protected internal ConstraintsCellEditor constraintsEditor = new ConstraintsCellEditor();
		protected internal ActionsCellEditor actionsEditor = new ActionsCellEditor();

		public PerformativeStructureArcEditorPanelModel(EditorsFactory factory, PerformativeStructureArc arc, PerformativeStructure performativeStructure, IslanderProject project)
		{
			this.factory = factory;
			this.properties.setGrandParent(new DoubleResourceBundle(typeof(PropertiedButtonedTablePanelModel)));
			this.arc = arc;
			this.performativeStructure = performativeStructure;
			this.project = project;
			DialogicalFrameworkController dfController = null;
			// A controller is looked up only when both project and structure are given and the
			// structure's framework is a graph. Otherwise the agent variables editor gets null.
			if (project != null && performativeStructure != null && performativeStructure.getDialogicalFramework() is DialogicalFrameworkGraph)
			{
				dfController = project.getControllerOf((DialogicalFrameworkGraph)performativeStructure.getDialogicalFramework());
			}
			this.agentVariablesEditor = new AgentVariablesCellEditor(dfController);
		}

		protected internal virtual AgentConjunction getConjunction(int row)
		{
			return (AgentConjunction)arc.getAgentConjunctions().get(row);
		}

		public override int getRowCount()
		{
			return arc.getAgentConjunctions().size();
		}

		public override TableCellEditor getColumnEditor(int column)
		{
			switch (column)
			{
				case AGENT_VARIABLES_COLUMN:
					return agentVariablesEditor;
				case CONSTRAINTS_COLUMN:
					return constraintsEditor;
				case ACTIONS_COLUMN:
					return actionsEditor;
				default:
					return base.getColumnEditor(column);
			}
		}

		public override bool isCellEditable(int row, int column)
		{
			checkCell(row, column);
			// Every checked cell is editable, since each of the three columns has its own editor.
			return true;
		}

		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			AgentConjunction conjunction = getConjunction(row);
			switch (column)
			{
				case AGENT_VARIABLES_COLUMN:
					return conjunction.getAgentVariables();
				case CONSTRAINTS_COLUMN:
					return conjunction.getConstraints();
				case ACTIONS_COLUMN:
					return conjunction.getActions();
			}
			return null;
		}

		public override void setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			AgentConjunction conjunction = getConjunction(row);
			// The cell's current list is the target, so the conjunction keeps the same list object
			// after the write.
			java.util.List target = (java.util.List)getCellValue(row, column);
			// If the editor hands back the very list already in the cell, clearing it first would
			// empty the source before addAll copies it, so the write is skipped. A null value
			// leaves the list empty.
			if (target != value)
			{
				target.clear();
				if (value != null)
				{
					target.addAll((java.util.List)value);
				}
			}
		}

		public override string getCellText(int row, int column)
		{
			checkRow(row);
			if (column == AGENT_VARIABLES_COLUMN)
			{
				// Agent variables are shown through the editor's formatter; the other columns use
				// the base text.
				return agentVariablesEditor.formatAgentVariables(getConjunction(row).getAgentVariables());
			}
			return base.getCellText(row, column);
		}

		public override void addRow()
		{
			// New conjunctions are built by the component factory and appended as the last row.
			arc.getAgentConjunctions().add(factory.getFactories().getPSComponentFactory().buildAgentConjunction());
		}

		public override void removeRow(int row)
		{
			checkRow(row);
			arc.getAgentConjunctions().remove(row);
		}

		public override void moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
			// Removes the row first, then inserts it at targetRow of the shortened list. With rows
			// A, B, C, moving 0 to 2 gives B, C, A.
			arc.getAgentConjunctions().add(targetRow, arc.getAgentConjunctions().remove(sourceRow));
		}
	}
}
