/*
 * Shows a transition's access scenes as editable rows of a Swing table, where each row is a
 * WayAttribute copy with a check box marking whether it is selected. The constructor builds the
 * JTable around a nested WayAttributeTableModel, then update loads the scenes from a
 * TransitionStatus and reinstalls the cell editors, and getValues hands back only the checked
 * rows. Setting the destination to "NEW" swaps a row's object for a CreateNodeWay, which changes
 * which cells are editable. Three button editors hold their cell's value between
 * getTableCellEditorComponent and getCellEditorValue, and each opens a dialog when clicked. When
 * the dialog closes, fireEditingStopped makes the table write the result back through setValueAt.
 */
using System;
namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	using WayAttribute = es.quatavan.welvinia.melbevan.ameli.content.WayAttribute;
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using CreateNodeWay = es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay;
	using View = es.quatavan.welvinia.melbevan.common.gui.View;
	using MELBEVANModelFactoriesImpl = es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl;
	using IntegerTypeImpl = es.quatavan.welvinia.melbevan.common.model.impl.IntegerTypeImpl;
	using EditorsFactory = es.quatavan.welvinia.melbevan.islander.views.EditorsFactory;
	
	/// <summary>
	/// Wraps one JTable whose model and cell editors all point back to this view, for its
	/// properties, its table and its dialog factory.
	/// </summary>
	public class WayAttributeTableView:View
	{
		public virtual javax.swing.JTable getTable()
		{
			return table;
		}
		
		public virtual WayAttribute[] getValues()
		{
			// The model returns the selected rows in row order. These are the model's own copies,
			// so edits made in the table show in the result.
			return getModel().getSelectedWays();
		}
		
		protected internal virtual WayAttributeTableModel getModel()
		{
			// The cast holds because buildComponents always installs a WayAttributeTableModel;
			// before buildComponents runs, table is null.
			return (WayAttributeTableModel) table.getModel();
		}
		
		protected internal javax.swing.JTable table;
		
		protected internal DialogFactory factory;
		
		/// <summary>
		/// buildComponents must run first, since updateProperties and update both reach the model
		/// through table.getModel().
		/// </summary>
		public WayAttributeTableView(TransitionStatus status, DialogFactory factory)
		{
			// Build views.
			buildComponents();
			// Firing a structure change makes the table re-read the column headers from the
			// properties.
			updateProperties();
			// The factory is assigned after this call; it is only read later, when an agents cell
			// button is clicked.
			update(status);
			this.factory = factory;
		}
		
		public virtual void  update(TransitionStatus transition)
		{
			// isAND sets the starting state of every row's check box, either all checked or all
			// unchecked.
			getModel().setAccessScenes(transition.getAccessScenes(), transition.isAND());
			// With Swing's default automatic column creation, a structure or data change can
			// rebuild the TableColumns and drop their editors, so the editors are installed again
			// after every reload.
			setUpRenderersAndEditors();
		}
		
		protected internal virtual void  buildComponents()
		{
			table = new javax.swing.JTable(new WayAttributeTableModel(this));
			// Asks for a scroll viewport 800 by 100 pixels, which gives a wide, short table.
			table.setPreferredScrollableViewportSize(new java.awt.Dimension(800, 100));
			setUpRenderersAndEditors();
		}
		
		protected internal override void  updateProperties()
		{
			getModel().fireTableStructureChanged();
		}
		
		/// <summary>
		/// Each call creates fresh editor instances. Columns are fetched by their position in the
		/// column model, which equals the model constants while the columns keep their order.
		/// </summary>
		protected internal virtual void  setUpRenderersAndEditors()
		{
			javax.swing.JComboBox destinationCombo = new javax.swing.JComboBox();
			destinationCombo.addItem("NEW");
			destinationCombo.addItem("ONE");
			destinationCombo.addItem("SOME");
			destinationCombo.addItem("ALL");
			// An editable combo lets the user type a destination that is not in the list. Only the
			// exact string "NEW" gets special handling in setValueAt.
			destinationCombo.setEditable(true);
			
			javax.swing.table.TableColumnModel cm = table.getColumnModel();
			javax.swing.table.TableColumn column = cm.getColumn(WayAttributeTableModel.DESTINATION_COLUMN);
			column.setCellEditor(new javax.swing.DefaultCellEditor(destinationCombo));
			
			column = cm.getColumn(WayAttributeTableModel.INSTANCES_COLUMN);
			column.setCellEditor(new IdentifiersTableColumnEditor(this));
			
			column = cm.getColumn(WayAttributeTableModel.AGENTS_COLUMN);
			column.setCellEditor(new AgentsTableColumnEditor(this));
			
			column = cm.getColumn(WayAttributeTableModel.NODE_PROPERTIES_COLUMN);
			column.setCellEditor(new NodePropertiesTableColumnEditor(this));
		}
		
		/// <summary>
		/// Keeps two parallel arrays, ways and selected, that are either both null or both the same
		/// length; the row count is their length.
		/// </summary>
		[Serializable]
		public class WayAttributeTableModel:javax.swing.table.AbstractTableModel
		{
			/// <summary> The number of the column that displays the select boxes.</summary>
			public const int SELECTED_COLUMN = 0;
			
			/// <summary> The number of the column that displays the names of the access
			/// scenes.
			/// 
			/// </summary>
			public const int NODE_NAME_COLUMN = 1;
			
			/// <summary> The number of the column that displays the node type.</summary>
			public const int NODE_TYPE_COLUMN = 2;
			
			/// <summary> The number of the column that displays the role.</summary>
			public const int ROLE_COLUMN = 3;
			
			/// <summary> The number of the column that displays the destination.</summary>
			public const int DESTINATION_COLUMN = 4;
			
			/// <summary> The number of the column that displays the instance IDs.</summary>
			public const int INSTANCES_COLUMN = 5;
			
			/// <summary> The number of the column that displays the agents that take this
			/// access scene.
			/// 
			/// </summary>
			public const int AGENTS_COLUMN = 6;
			
			/// <summary> The number of the column that displays the properties of the node.</summary>
			public const int NODE_PROPERTIES_COLUMN = 7;
			
			/// <summary>
			/// One entry per row, each a copy made by setAccessScenes; a row's object is swapped
			/// between WayAttribute and CreateNodeWay when its destination changes.
			/// </summary>
			protected internal WayAttribute[] ways;
			
			/// <summary> The true means the agent is able to take this access scene, and
			/// false otherwise.
			/// 
			/// </summary>
			protected internal bool[] selected;
			
			/// <summary>
			/// Used to look up header texts in the view's properties and to send cascading cell
			/// changes through view.table.
			/// </summary>
			internal WayAttributeTableView view;
			
			/// <summary> Constructor.</summary>
			public WayAttributeTableModel(WayAttributeTableView view)
			{
				this.view = view;
				ways = null;
				selected = null;
			}
			
			public virtual void  setAccessScenes(WayAttribute[] accessScenes, bool isSelected)
			{
				// The flag goes through an int and back to a bool; in effect each new row starts
				// with selected equal to isSelected.
				int sel = isSelected?1:0;
				if (accessScenes == null)
				{
					ways = null;
					selected = null;
				}
				else
				{
					ways = new WayAttribute[accessScenes.Length];
					for (int i = 0; i < ways.Length; i++)
					{
						if (accessScenes[i] != null)
						{
							// Edits go to the clones, and their agents are emptied so the agents
							// column starts blank.
							ways[i] = (WayAttribute) accessScenes[i].clone();
							ways[i].clearAllAgents();
						}
						else
							ways[i] = new WayAttribute();
					}
					selected = new bool[accessScenes.Length];
					// For example, three scenes with isSelected false give three unchecked rows.
					java.util.Arrays.fill(selected, sel != 0);
				}
				// Refreshes every row. When the input is null the table shows zero rows.
				fireTableDataChanged();
			}
			
			public virtual WayAttribute[] getSelectedWays()
			{
				// Never returns null: with no data or nothing checked, the result is an empty
				// array.
				java.util.ArrayList sel = new java.util.ArrayList(0);
				if (selected != null)
				{
					for (int i = 0; i < selected.Length; i++)
						if (selected[i])
							sel.add(ways[i]);
				}
				WayAttribute[] result = new WayAttribute[sel.size()];
				// toArray is only called when there is something to copy; an empty array is
				// returned as built.
				if (result.Length != 0)
					result = (WayAttribute[]) sel.toArray(result);
				return result;
			}
			
			public override int getRowCount()
			{
				return (ways == null)?0:ways.Length;
			}
			
			public override int getColumnCount()
			{
				// Eight columns, matching the constants 0 through 7.
				return 8;
			}
			
			public override System.String getColumnName(int column)
			{
				switch (column)
				{
					
					case SELECTED_COLUMN: 
						// Header texts are looked up in the view's properties by key; a column
						// number outside 0 to 7 gets a null header.
						return view.properties.getValue("WAY_TABLE_SELECTED_COLUMN");
					
					case NODE_NAME_COLUMN: 
						return view.properties.getValue("WAY_TABLE_SCENE_COLUMN");
					
					case NODE_TYPE_COLUMN: 
						return view.properties.getValue("WAY_TABLE_NODE_TYPE_COLUMN");
					
					case ROLE_COLUMN: 
						return view.properties.getValue("WAY_TABLE_ROLE_COLUMN");
					
					case DESTINATION_COLUMN: 
						return view.properties.getValue("WAY_TABLE_DESTINATION_COLUMN");
					
					case INSTANCES_COLUMN: 
						return view.properties.getValue("WAY_TABLE_INSTANCES_COLUMN");
					
					case AGENTS_COLUMN: 
						return view.properties.getValue("WAY_TABLE_AGENTS_COLUMN");
					
					case NODE_PROPERTIES_COLUMN: 
						return view.properties.getValue("WAY_TABLE_NODE_PROPERTIES_COLUMN");
					} // switch
				return null;
			}
			
			public override java.lang.Class getColumnClass(int column)
			{
				// Declaring Boolean for column 0 makes JTable's default renderer and editor show a
				// check box. The three Object columns depend on the custom editors.
				if (column == SELECTED_COLUMN)
					return typeof(java.lang.Boolean);
				else if (column == NODE_NAME_COLUMN)
					return typeof(System.String);
				else if (column == NODE_TYPE_COLUMN)
					return typeof(System.String);
				else if (column == ROLE_COLUMN)
					return typeof(System.String);
				else if (column == DESTINATION_COLUMN)
					return typeof(System.String);
				else if (column == INSTANCES_COLUMN)
					return typeof(System.Object);
				else if (column == AGENTS_COLUMN)
					return typeof(System.Object);
				else if (column == NODE_PROPERTIES_COLUMN)
					return typeof(System.Object);
				return null;
			}
			
			public override bool isCellEditable(int row, int column)
			{
				// Node type and node properties can only be edited on CreateNodeWay rows, and
				// instances only on other rows; every other column can always be edited. Rows must
				// be in range, which implies ways is not null.
				if (column == NODE_TYPE_COLUMN || column == NODE_PROPERTIES_COLUMN)
					return ways[row] is CreateNodeWay;
				else if (column == INSTANCES_COLUMN)
					return !(ways[row] is CreateNodeWay);
				return true;
			}
			
			public override System.Object getValueAt(int row, int column)
			{
				switch (column)
				{
					
					case SELECTED_COLUMN: 
						return new java.lang.Boolean(selected[row]);
					
					case NODE_NAME_COLUMN: 
						return ways[row].getSceneName();
					
					case NODE_TYPE_COLUMN: 
						if (ways[row] is CreateNodeWay)
							return ((CreateNodeWay) ways[row]).getNodeType();
						else
							return null;
					
					case ROLE_COLUMN: 
						return ways[row].getRole();
					
					case DESTINATION_COLUMN: 
						return ways[row].getDestination();
					
					case INSTANCES_COLUMN:
						
						// Builds a new list of Long on every call, which
						// IdentifiersTableColumnEditor receives as its List value.
						if (ways[row].hasConversationIds())
						{
							long[] ids = ways[row].getConversationIds();
							java.util.ArrayList l = new java.util.ArrayList(ids.Length);
							for (int i = 0; i < ids.Length; i++)
								l.add(new java.lang.Long(ids[i]));
							return l;
						}
						else
							return new java.util.ArrayList(0);
					
					case AGENTS_COLUMN:
						
						if (ways[row].hasAgents())
						{
							// Agents come back as a new ArrayList or the shared empty list, and
							// AgentsTableColumnEditor copies either into an array.
							return new java.util.ArrayList(java.util.Arrays.asList(ways[row].getAgents()));
						}
						else
							return java.util.Collections.EMPTY_LIST;
					
					case NODE_PROPERTIES_COLUMN:
						
						if (ways[row] is CreateNodeWay)
							return ((CreateNodeWay) ways[row]).getNodeProperties();
						else
							return null;

                    default:
                        return null;
				} // switch
			}
			
			/// <summary>
			/// Expected value types per column: Boolean, String, long[] for instances,
			/// AgentAttribute[] for agents, Map for node properties, matching what the editors
			/// return.
			/// </summary>
			public override void  setValueAt(System.Object value, int row, int column)
			{
				switch (column)
				{
					
					case SELECTED_COLUMN: 
						selected[row] = ((java.lang.Boolean) value).booleanValue();
						break;
					
					case NODE_NAME_COLUMN: 
						ways[row].setSceneName((System.String) value);
						break;
					
					case NODE_TYPE_COLUMN: 
						if (ways[row] is CreateNodeWay)
							((CreateNodeWay) ways[row]).setNodeType((System.String) value);
						break;
					
					case ROLE_COLUMN: 
						ways[row].setRole((System.String) value);
						break;
					
					case DESTINATION_COLUMN: 
						// "NEW" turns a plain way into a CreateNodeWay. A row that is already a
						// CreateNodeWay is left unchanged.
						if ("NEW".Equals(value))
						{
							if (!(ways[row] is CreateNodeWay))
							{
								// Clears the instances cell through the table, so that cell is
								// refreshed too, before the old object is wrapped. The
								// CreateNodeWay is then built from the object that already carries
								// the new destination.
								view.table.setValueAt(null, row, INSTANCES_COLUMN);
								ways[row].setDestination((System.String) value);
								ways[row] = new CreateNodeWay(ways[row]);
							}
						}
						else
						{
							if (ways[row] is CreateNodeWay)
							{
								// Any other destination on a CreateNodeWay row first turns it back
								// into a plain WayAttribute. The node type and properties cells
								// are then set to null through the table, and each of those writes
								// fires its own cell update for the row.
								ways[row] = new WayAttribute(ways[row]);
								view.table.setValueAt(null, row, NODE_TYPE_COLUMN);
								view.table.setValueAt(null, row, NODE_PROPERTIES_COLUMN);
								ways[row].setDestination((System.String) value);
							}
							else
								ways[row].setDestination((System.String) value);
						}
						break;
					
					case INSTANCES_COLUMN: 
						ways[row].clearAllConversationIds();
						ways[row].addConversationIds((long[]) value);
						break;
					
					case AGENTS_COLUMN: 
						ways[row].clearAllAgents();
						ways[row].addAgents((AgentAttribute[]) value);
						break;
					
					case NODE_PROPERTIES_COLUMN:
						
						if (ways[row] is CreateNodeWay)
							((CreateNodeWay) ways[row]).setNodeProperties((java.util.Map) value);
						break;
					} // switch
				// Fires for every column, even when a case changed nothing.
				fireTableCellUpdated(row, column);
			}
		}
		
		/// <summary>
		/// Edits a cell's list of conversation ids through a button that opens a list dialog. The
		/// list is kept in ids between showing the editor and handing its value back as long[].
		/// </summary>
		[Serializable]
		public class IdentifiersTableColumnEditor:javax.swing.AbstractCellEditor, javax.swing.table.TableCellEditor, java.awt.@event.ActionListener
		{
			/// <summary> The list of identifiers.</summary>
			protected internal java.util.List ids;
			internal WayAttributeTableView enclosingInstance;
			
			/// <summary> Constructor.</summary>
			public IdentifiersTableColumnEditor(WayAttributeTableView enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
				ids = null;
			}
			
			/// <summary>
			/// Returns the indices of bad entries: each element that is not a Number, plus the
			/// first later duplicate of each element. For example, [5, "x", 5, 5] gives [2, 1, 3].
			/// </summary>
			public virtual java.util.List checkIds()
			{
				java.util.ArrayList result = new java.util.ArrayList(0);
				if (ids != null && !ids.isEmpty())
				{
					System.Object elem1;
					System.Object elem2;
					// Check each element with all the ones of after it
					int size = ids.size();
					for (int i = 0; i < size; i++)
					{
						elem1 = ids.get(i);
						if (!(elem1 is java.lang.Number))
						{
							result.add(new java.lang.Integer(i));
							continue;
						}
						for (int j = i + 1; j < size; j++)
						{
							elem2 = ids.get(j);
							if (System.Object.Equals(elem1, elem2))
							{
								result.add(new java.lang.Integer(j));
								break;
							}
						}
					}
				}
				return result;
			}
			
			public virtual java.awt.Component getTableCellEditorComponent(javax.swing.JTable table, System.Object value, bool isSelected, int row, int column)
			{
				javax.swing.JButton button = new javax.swing.JButton();
				button.addActionListener(this);
				if (value is java.util.List)
				{
					// Keeps the model's list itself, so the dialog edits that list instance.
					ids = (java.util.List) value;
					button.setText(System.Convert.ToString(ids));
				}
				else if (value is long[])
				{
					// For a long[] such as {3, 7}, the button text becomes "[3, 7]" and each id is
					// appended to ids, which is created if absent.
					long[] longIds = (long[]) value;
					int size = longIds.Length;
					if (this.ids == null)
						this.ids = new java.util.ArrayList(size);
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					sb.Append("[");
					if (size > 0)
					{
						sb.Append(longIds[0]);
						this.ids.add(new java.lang.Long(longIds[0]));
						for (int i = 1; i < size; i++)
						{
							sb.Append(", ");
							sb.Append(longIds[i]);
							this.ids.add(new java.lang.Long(longIds[i]));
						}
					}
					sb.Append("]");
					button.setText(sb.ToString());
				}
				else if (ids != null)
				{
					// Any other value empties the list still held from an earlier edit.
					ids.clear();
					button.setText(System.Convert.ToString(ids));
				}
				else
					button.setText("");
				
				return button;
			}
			
			public override System.Object getCellEditorValue()
			{
				// Converts to the long[] that setValueAt expects for the instances column. Each
				// element must be a Number, which actionPerformed checks through checkIds.
				if (ids != null)
				{
					int size = ids.size();
					long[] idsArray = new long[size];
					for (int i = 0; i < size; i++)
					{
						java.lang.Number n = (java.lang.Number) ids.get(i);
						idsArray[i] = n.longValue();
					}
					return idsArray;
				}
				else
					return null;
			}
			
			public virtual void  actionPerformed(java.awt.@event.ActionEvent @event)
			{
				EditorsFactory factory = new EditorsFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
				// The list from before the click is kept so it can be restored.
				java.util.List old = ids;
				ids = factory.showEditorDialog(old, IntegerTypeImpl.getInstance());
				// Check the list for wrong identifiers.
				java.util.List wrongIds = checkIds();
				while (!(wrongIds.isEmpty()))
				{
					// Reports the bad indices using the WRONG_IDENTIFIERS message, with the button
					// as the dialog's parent, and then reopens the editor on the rejected list.
					javax.swing.JOptionPane.showMessageDialog((javax.swing.JButton) @event.getSource(), enclosingInstance.properties.getValue("WRONG_IDENTIFIERS", new System.Object[]{wrongIds}), enclosingInstance.properties.getValue("WRONG_IDENTIFIERS_TITLE"), javax.swing.JOptionPane.ERROR_MESSAGE);
					// Re-try
					java.util.List oldAux = ids;
					ids = factory.showEditorDialog(oldAux, IntegerTypeImpl.getInstance());
					// If the dialog hands back the very list it was given, the edit is abandoned:
					// ids goes back to the list from before the click and the loop ends.
					if (oldAux == ids)
					{
						ids = old;
						break;
					}
					wrongIds = checkIds();
				}
				// Stopping the edit makes the table call getCellEditorValue and store the result
				// through the model's setValueAt.
				fireEditingStopped();
			}
		}
		
		/// <summary>
		/// Edits a cell's agents through a button that opens the view's DialogFactory agent dialog,
		/// holding the agents as an array.
		/// </summary>
		[Serializable]
		public class AgentsTableColumnEditor:javax.swing.AbstractCellEditor, javax.swing.table.TableCellEditor, java.awt.@event.ActionListener
		{
			/// <summary>The agents. Use AgentAttribute [] instead of List, we do not need
			/// dynamic methods.
			/// 
			/// </summary>
			protected internal AgentAttribute[] agents;
			internal WayAttributeTableView enclosingInstance;
			
			/// <summary> Constructor.</summary>
			public AgentsTableColumnEditor(WayAttributeTableView enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
				agents = null;
			}
			
			public virtual java.awt.Component getTableCellEditorComponent(javax.swing.JTable table, System.Object value, bool isSelected, int row, int column)
			{
				javax.swing.JButton button = new javax.swing.JButton();
				button.addActionListener(this);
				if (value is java.util.List)
				{
					// Copies the list into the agents array while building button text such as
					// "[a, b]" from each agent's string form.
					java.util.List agList = (java.util.List) value;
					int size = agList.size();
					agents = new AgentAttribute[size];
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					sb.Append("[");
					if (size > 0)
					{
						AgentAttribute ag = (AgentAttribute) agList.get(0);
						agents[0] = ag;
						sb.Append(ag);
						for (int i = 1; i < size; i++)
						{
							ag = (AgentAttribute) agList.get(i);
							agents[i] = ag;
							sb.Append(", ");
							sb.Append(ag);
						}
					}
					sb.Append("]");
					button.setText(sb.ToString());
				}
				else if (value is AgentAttribute[])
				{
					// An array value is used as it is, not copied.
					agents = (AgentAttribute[]) value;
					button.setText(java.util.Arrays.asList(agents).ToString());
				}
				else
				{
					agents = null;
					button.setText("");
				}
				return button;
			}
			
			public override System.Object getCellEditorValue()
			{
				return agents;
			}
			
			public virtual void  actionPerformed(java.awt.@event.ActionEvent @event)
			{
				// Whatever the dialog returns, null included, becomes the value written back to
				// the row.
				agents = enclosingInstance.factory.showEditAgents(agents);
				fireEditingStopped();
			}
		}
		
		/// <summary>
		/// Edits a CreateNodeWay row's node properties map through a button that opens
		/// NodePropertiesInputDialog.
		/// </summary>
		[Serializable]
		public class NodePropertiesTableColumnEditor:javax.swing.AbstractCellEditor, javax.swing.table.TableCellEditor, java.awt.@event.ActionListener
		{
			/// <summary>The node properties.</summary>
			protected internal java.util.Map nodeProperties;
			internal WayAttributeTableView enclosingInstance;
			
			/// <summary> Constructor.</summary>
			public NodePropertiesTableColumnEditor(WayAttributeTableView enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
				nodeProperties = null;
			}
			
			public virtual java.awt.Component getTableCellEditorComponent(javax.swing.JTable table, System.Object value, bool isSelected, int row, int column)
			{
				javax.swing.JButton button = new javax.swing.JButton();
				button.addActionListener(this);
				if (value is java.util.Map)
				{
					// The map from the model is kept as it is, so the dialog receives that same
					// instance.
					nodeProperties = (java.util.Map) value;
					button.setText(System.Convert.ToString(nodeProperties));
				}
				else
				{
					nodeProperties = null;
					button.setText("");
				}
				return button;
			}
			
			public override System.Object getCellEditorValue()
			{
				return nodeProperties;
			}
			
			public virtual void  actionPerformed(java.awt.@event.ActionEvent @event)
			{
				NodePropertiesInputDialog npid = new NodePropertiesInputDialog();
				if (nodeProperties != null)
					nodeProperties = (java.util.Map) npid.showDialog((javax.swing.JButton) @event.getSource(), nodeProperties);
				else
				{
					// With no map yet, the dialog is offered an empty HashMap. If that same map
					// comes back, nodeProperties stays null, so the row does not get an empty map.
					java.util.Map aux = new java.util.HashMap();
					nodeProperties = (java.util.Map) npid.showDialog((javax.swing.JButton) @event.getSource(), aux);
					if (aux == nodeProperties)
						nodeProperties = null;
				}
				// Ends editing so the table stores nodeProperties into the row through setValueAt.
				fireEditingStopped();
			}
		}
	}
}
