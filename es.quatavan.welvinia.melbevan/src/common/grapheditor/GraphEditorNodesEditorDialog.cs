/*
 * Shows a modal table of every node in a graph editor, where the user edits each node's label, X,
 * Y and rotation, and each edit goes straight into the live graph. On cancel, the nodes and edges
 * are put back as they were. The constructor saves the editor's mode and selection and clears the
 * selection. It then builds a scroll-pane table backed by NodesTableModel, plus OK and Cancel
 * buttons, which the getters find as content pane components 0, 1 and 2. NodesTableModel snapshots
 * node and edge geometry when built; doCancel copies those snapshots back by position, and
 * restoreGraphEditorStatus reinstates the saved mode and selection. Texts come from a resource
 * bundle chosen by locale and are reloaded when setLocale changes it.
 */
using System;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.@internal;
using java.awt;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.table;
using javax.swing.@event;

namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	[Serializable]
	public class GraphEditorNodesEditorDialog : JDialog
	{
		/// <summary>
		/// These values match the content pane indices of the scroll pane and the two buttons in
		/// the order buildComponents adds them; the getters use the same indices as literals.
		/// </summary>
		public const int NODES_TABLE_SCROLL = 0;

		public const int OK_BUTTON = 1;

		public const int CANCEL_BUTTON = 2;

		/// <summary>
		/// The three fields below are saved by the constructor before it clears the selection, and
		/// are put back by restoreGraphEditorStatus.
		/// </summary>
		protected internal GraphNode originalSelectedNode;

		protected internal GraphEdge originalSelectedEdge;

		protected internal int originalEditorMode;

		/// <summary>
		/// The dialog is modal, so setVisible(true) blocks, and this method returns only after the
		/// dialog has been hidden by OK, Cancel or close.
		/// </summary>
		public static void showEditorDialogFor(GraphEditor graphEditor, Locale locale)
		{
			GraphEditorNodesEditorDialog graphEditorNodesEditorDialog = new GraphEditorNodesEditorDialog(graphEditor, locale);
			graphEditorNodesEditorDialog.pack();
			graphEditorNodesEditorDialog.setVisible(true);
		}

		/// <summary>
		/// Copies the saved text, position and rotation back onto each node by row index. The model
		/// constructor filled nodes and originalNodes in the same order, so index i of one matches
		/// index i of the other.
		/// </summary>
		protected internal virtual void doCancel()
		{
			GraphEditorNodesEditorDialog.NodesTableModel nodesTableModel = this.getNodesTableModel();
			// The list is synchronized, but a loop of get calls still needs the list's own lock to
			// be held across the whole walk.
			lock (nodesTableModel.nodes)
			{
				int size = nodesTableModel.nodes.size();
				for (int i = 0; i < size; i++)
				{
					GraphNode graphNode = (GraphNode)nodesTableModel.nodes.get(i);
					GraphNode graphNode2 = (GraphNode)nodesTableModel.originalNodes.get(i);
					graphNode.setText(graphNode2.getText());
					graphNode.setX(graphNode2.getX());
					graphNode.setY(graphNode2.getY());
					graphNode.setRotation(graphNode2.getRotation());
				}
			}
			// Edges are restored by position in the edge table's enumeration, so this relies on
			// the table enumerating in the same order as when the model filled originalEdges.
			int edgeIndex = 0;
			Hashtable edgeTable = nodesTableModel.graphEditor.getGraphData().getEdgeTable();
			Enumeration enumeration = edgeTable.elements();
			while (enumeration.hasMoreElements())
			{
				GraphEdge graphEdge = (GraphEdge)enumeration.nextElement();
				GraphEdge graphEdge2 = (GraphEdge)nodesTableModel.originalEdges.get(edgeIndex);
				graphEdge.setSourceX(graphEdge2.getSourceX());
				graphEdge.setSourceY(graphEdge2.getSourceY());
				graphEdge.setSourcePortIndex(graphEdge2.getSourcePortIndex());
				graphEdge.setTargetX(graphEdge2.getTargetX());
				graphEdge.setTargetY(graphEdge2.getTargetY());
				graphEdge.setTargetPortIndex(graphEdge2.getTargetPortIndex());
				edgeIndex++;
			}
			// Positions have changed, so both bounding-box tables are rebuilt before the repaint,
			// and the saved mode and selection are restored last.
			nodesTableModel.graphEditor.buildBoundingBoxEdgeTable();
			nodesTableModel.graphEditor.buildBoundingBoxNodeTable();
			nodesTableModel.graphEditor.repaint();
			this.restoreGraphEditorStatus();
		}

		/// <summary>
		/// Commits a cell edit still in progress so that the last entered value reaches the model;
		/// component 0 is the scroll pane that buildComponents adds first.
		/// </summary>
		public virtual void stopEditing()
		{
			JScrollPane jScrollPane = (JScrollPane)this.getContentPane().getComponent(0);
			JTable jTable = (JTable)jScrollPane.getViewport().getView();
			TableCellEditor cellEditor = jTable.getCellEditor();
			if (cellEditor != null)
			{
				cellEditor.stopCellEditing();
			}
		}

		/// <summary>
		/// Sets the saved mode back, then swaps the saved node and edge back in as the selection.
		/// The item selected during editing is repainted when it differs, and the restored one is
		/// repainted in every case.
		/// </summary>
		protected internal virtual void restoreGraphEditorStatus()
		{
			GraphEditor graphEditor = this.getNodesTableModel().graphEditor;
			graphEditor.setEditorMode(this.originalEditorMode);
			GraphNode selectedNode = graphEditor.selectedNode;
			graphEditor.selectedNode = this.originalSelectedNode;
			if (selectedNode != this.originalSelectedNode)
			{
				graphEditor.repaintNode(selectedNode);
			}
			graphEditor.repaintNode(this.originalSelectedNode);
			GraphEdge selectedEdge = graphEditor.selectedEdge;
			graphEditor.selectedEdge = this.originalSelectedEdge;
			if (selectedEdge != this.originalSelectedEdge)
			{
				graphEditor.repaintEdge(selectedEdge);
			}
			graphEditor.repaintEdge(this.originalSelectedEdge);
		}

		protected internal virtual void buildComponents(GraphEditor graphEditor)
		{
			Container contentPane = this.getContentPane();
			contentPane.setLayout(new GridBagLayout());
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			// The table spans the full row and takes all extra space.
			gridBagConstraints.fill = GridBagConstraints.BOTH;
			gridBagConstraints.insets = new Insets(5, 5, 5, 5);
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.gridwidth = GridBagConstraints.REMAINDER;
			gridBagConstraints.weightx = 1f;
			gridBagConstraints.weighty = 1f;
			// The model also serves as the selection listener, so picking a row selects that node
			// in the graph editor.
			GraphEditorNodesEditorDialog.NodesTableModel nodesTableModel = new GraphEditorNodesEditorDialog.NodesTableModel(this, graphEditor);
			JTable jTable = new JTable(nodesTableModel);
			jTable.setSelectionMode(ListSelectionModel.__Fields.SINGLE_SELECTION);
			jTable.getSelectionModel().addListSelectionListener(nodesTableModel);
			// Column 3 is the rotation column; it gets the spinner editor in place of the default
			// editor for its Integer class.
			TableColumn column = jTable.getColumnModel().getColumn(3);
			column.setCellEditor(new GraphEditorNodesEditorDialog.RotationColumnEditor(this));
			JScrollPane jScrollPane = new JScrollPane(jTable);
			// Adding the scroll pane first makes it component 0, which getNodesTableModel,
			// stopEditing and upDatedLocale look up by index.
			contentPane.add(jScrollPane, gridBagConstraints);
			// OK hugs the right of column 0 and Cancel the left
			// of column 1, so the buttons meet in the middle.
			gridBagConstraints.fill = GridBagConstraints.NONE;
			gridBagConstraints.anchor = GridBagConstraints.EAST;
			gridBagConstraints.weighty = 0f;
			gridBagConstraints.gridwidth = 1;
			gridBagConstraints.gridy++;
			// OK and then Cancel become components 1 and 2, the indices getOkButton and
			// getCancelButton read.
			contentPane.add(this.buildOkButton(), gridBagConstraints);
			gridBagConstraints.anchor = GridBagConstraints.WEST;
			gridBagConstraints.gridx++;
			contentPane.add(this.buildCancelButton(), gridBagConstraints);
		}

		/// <summary>
		/// Reloads all visible texts for the current locale. fireTableStructureChanged makes the
		/// table re-read the column names, and because the table builds its columns from the model
		/// it replaces the column objects. That drops the rotation editor, so the editor is
		/// installed again right after.
		/// </summary>
		protected internal virtual void upDatedLocale()
		{
			DoubleResourceBundle properties = this.getProperties();
			this.setTitle(properties.getValue("DIALOG_TITLE"));
			this.getNodesTableModel().fireTableStructureChanged();
			JScrollPane jScrollPane = (JScrollPane)this.getContentPane().getComponent(0);
			JTable jTable = (JTable)jScrollPane.getViewport().getView();
			TableColumn column = jTable.getColumnModel().getColumn(3);
			column.setCellEditor(new GraphEditorNodesEditorDialog.RotationColumnEditor(this));
			JButton jButton = this.getOkButton();
			jButton.setText(properties.getValue("OK_BUTTON_TEXT"));
			jButton.setToolTipText(properties.getValue("OK_BUTTON_TOOL_TIP_TEXT"));
			jButton = this.getCancelButton();
			jButton.setText(properties.getValue("CANCEL_BUTTON_TEXT"));
			jButton.setToolTipText(properties.getValue("CANCEL_BUTTON_TOOL_TIP_TEXT"));
		}

		protected internal GraphEditorNodesEditorDialog(GraphEditor graphEditor, Locale locale)
		{
			// The window listener gets the close, so
			// closing is handled there instead of disposing outright.
			this.setModal(true);
			base.setDefaultCloseOperation(WindowConstants.__Fields.HIDE_ON_CLOSE);
			this.addWindowListener(new NodesEditorDialog_windowAdapter(this));
			// The editor state is saved before anything below changes it.
			this.originalEditorMode = graphEditor.getEditorMode();
			this.originalSelectedNode = graphEditor.getSelectedGraphNode();
			this.originalSelectedEdge = graphEditor.getSelectedGraphEdge();
			// Puts the editor in mode 0 while the dialog is open; restoreGraphEditorStatus later
			// sets the saved mode back.
			if (this.originalEditorMode != 0)
			{
				graphEditor.setEditorMode(0);
			}
			// Clears the selection and repaints the old item so it is drawn unselected while the
			// table is in use.
			if (this.originalSelectedNode != null)
			{
				graphEditor.selectedNode = null;
				graphEditor.repaintNode(this.originalSelectedNode);
			}
			if (this.originalSelectedEdge != null)
			{
				graphEditor.selectedEdge = null;
				graphEditor.repaintEdge(this.originalSelectedEdge);
			}
			// base.setLocale skips the override, whose upDatedLocale would look up component 0
			// before buildComponents has added it; upDatedLocale runs once the components exist.
			base.setLocale(locale);
			this.buildComponents(graphEditor);
			this.upDatedLocale();
		}

		/// <summary>
		/// Both buttons start with no text; upDatedLocale fills in their text and tool tips.
		/// </summary>
		protected internal virtual JButton buildOkButton()
		{
			JButton jButton = new JButton();
			jButton.addActionListener(new NodesEditorDialog_buildOkButton_actionAdapter(this));
			return jButton;
		}

		protected internal virtual JButton buildCancelButton()
		{
			JButton jButton = new JButton();
			jButton.addActionListener(new NodesEditorDialog_buildCancelButton_actionAdapter(this));
			return jButton;
		}

		/// <summary>
		/// A null locale or English uses the default bundle. Any other language loads a
		/// language-only locale, dropping country and variant, so French as used in Canada loads
		/// the bundle for plain French.
		/// </summary>
		protected internal virtual DoubleResourceBundle getProperties()
		{
			Locale locale = this.getLocale();
			if (locale == null || "en".Equals(locale.getLanguage()))
			{
				return new DoubleResourceBundle(ClassLiteral<GraphEditorNodesEditorDialog>.Value);
			}
			DoubleResourceBundle result;
			try
			{
				Class value = ClassLiteral<GraphEditorNodesEditorDialog>.Value;
				result = new DoubleResourceBundle(value, new Locale(locale.getLanguage()));
			}
			catch (MissingResourceException)
			{
				// With no bundle for that language, the locale is cleared through base.setLocale
				// so that the override does not start another upDatedLocale. A message naming the
				// language goes to standard error, and the default bundle is used.
				base.setLocale(null);
				DoubleResourceBundle doubleResourceBundle = new DoubleResourceBundle(ClassLiteral<GraphEditorNodesEditorDialog>.Value);
				java.lang.System.err.println(doubleResourceBundle.getValue("UNDEFINED_LOCALE", new object[1]
				{
					locale.getLanguage()
				}));
				return doubleResourceBundle;
			}
			return result;
		}

		/// <summary>
		/// Reaches the model through component 0 and its viewport's table, so it only works after
		/// buildComponents has run.
		/// </summary>
		protected internal virtual GraphEditorNodesEditorDialog.NodesTableModel getNodesTableModel()
		{
			JScrollPane jScrollPane = (JScrollPane)this.getContentPane().getComponent(0);
			JTable jTable = (JTable)jScrollPane.getViewport().getView();
			return (GraphEditorNodesEditorDialog.NodesTableModel)jTable.getModel();
		}

		protected internal virtual JButton getOkButton()
		{
			return (JButton)this.getContentPane().getComponent(1);
		}

		protected internal virtual JButton getCancelButton()
		{
			return (JButton)this.getContentPane().getComponent(2);
		}

		public static void showEditorDialogFor(GraphEditor graphEditor)
		{
			GraphEditorNodesEditorDialog.showEditorDialogFor(graphEditor, Locale.getDefault());
		}

		/// <summary>
		/// Reloads the texts unless the new locale is the very same object as the current one. The
		/// first test already succeeds for any two distinct objects, so an equal but separate
		/// Locale still triggers upDatedLocale.
		/// </summary>
		public override void setLocale(Locale locale)
		{
			Locale locale2 = this.getLocale();
			if (locale2 != locale || (locale2 != null && !locale2.equals(locale)))
			{
				base.setLocale(locale);
				this.upDatedLocale();
			}
		}

		/// <summary>
		/// Orders nodes by label with String.compareTo, which is case-sensitive by character code,
		/// so "Z" sorts before "a". A null label compares as an empty string, placing it ahead of
		/// any non-empty label.
		/// </summary>
		public class NodeLabelComparartor : java.lang.Object, Comparator
		{
			internal GraphEditorNodesEditorDialog dialog;

			protected internal NodeLabelComparartor(GraphEditorNodesEditorDialog dialog)
			{
				this.dialog = dialog;
			}

			public virtual int compare(object first, object second)
			{
				string firstText = ((GraphNode)first).getText();
				if (firstText == null)
				{
					firstText = "";
				}
				string secondText = ((GraphNode)second).getText();
				if (secondText == null)
				{
					secondText = "";
				}
				return java.lang.String.instancehelper_compareTo(firstText, secondText);
			}
		}

		/// <summary>
		/// Shows one row per node, sorted by label, and writes edits straight into the live
		/// GraphNode objects. The copies in originalNodes and originalEdges are what doCancel
		/// restores.
		/// </summary>
		[Serializable]
		public class NodesTableModel : AbstractTableModel, ListSelectionListener, EventListener
		{
			/// <summary>
			/// These column indices match the cases of the switch statements below.
			/// </summary>
			public const int LABEL_COLUMN = 0;

			public const int X_COLUMN = 1;

			public const int Y_COLUMN = 2;

			public const int ROTATION_COLUMN = 3;

			protected internal GraphEditor graphEditor;

			protected internal List nodes;

			protected internal List originalNodes;

			protected internal List originalEdges;

			internal GraphEditorNodesEditorDialog dialog;

			public NodesTableModel(GraphEditorNodesEditorDialog dialog, GraphEditor graphEditor)
			{
				this.dialog = dialog;
				this.graphEditor = graphEditor;
				// Takes every node from the graph's node table into a synchronized list, then
				// sorts it by label, which fixes the row order for the life of the model.
				nodes = Collections.synchronizedList(Collections.list(this.graphEditor.getGraphData().getNodeTable().elements()));
				Collections.sort(nodes, new GraphEditorNodesEditorDialog.NodeLabelComparartor(dialog));
				int size = nodes.size();
				// Fresh GraphNode objects receive only text, position and rotation, in the same
				// order as nodes; these are the fields the table can change and doCancel puts
				// back.
				originalNodes = new ArrayList(size);
				for (int i = 0; i < size; i++)
				{
					GraphNode graphNode = (GraphNode)nodes.get(i);
					GraphNode graphNode2 = new GraphNode();
					graphNode2.setText(graphNode.getText());
					graphNode2.setX(graphNode.getX());
					graphNode2.setY(graphNode.getY());
					graphNode2.setRotation(graphNode.getRotation());
					originalNodes.add(graphNode2);
				}
				// Edge copies keep both endpoints and both port indices, in the edge table's
				// enumeration order, which is the order doCancel walks.
				Hashtable edgeTable = this.graphEditor.getGraphData().getEdgeTable();
				originalEdges = new ArrayList(edgeTable.size());
				Enumeration enumeration = edgeTable.elements();
				while (enumeration.hasMoreElements())
				{
					GraphEdge graphEdge = (GraphEdge)enumeration.nextElement();
					GraphEdge graphEdge2 = new GraphEdge();
					graphEdge2.setSourceX(graphEdge.getSourceX());
					graphEdge2.setSourceY(graphEdge.getSourceY());
					graphEdge2.setSourcePortIndex(graphEdge.getSourcePortIndex());
					graphEdge2.setTargetX(graphEdge.getTargetX());
					graphEdge2.setTargetY(graphEdge.getTargetY());
					graphEdge2.setTargetPortIndex(graphEdge.getTargetPortIndex());
					originalEdges.add(graphEdge2);
				}
			}

			public override int getRowCount()
			{
				return nodes.size();
			}

			public override int getColumnCount()
			{
				return 4;
			}

			/// <summary>
			/// Column 3 reports Integer to match getValueAt, though its editing goes through the
			/// spinner set in buildComponents.
			/// </summary>
			public override Class getColumnClass(int column)
			{
				Class result;
				switch (column)
				{
				case 0:
					result = ClassLiteral<string>.Value;
					break;
				case 1:
				case 2:
					result = ClassLiteral<Float>.Value;
					break;
				case 3:
					result = ClassLiteral<Integer>.Value;
					break;
				default:
					throw new IllegalArgumentException(new java.lang.StringBuilder().append("No class defined for the column '").append(column).append("'.")
						.toString());
				}
				return result;
			}

			/// <summary>
			/// Names are read from the bundle on every call, so a structure change after a locale
			/// switch shows the new headers.
			/// </summary>
			public override string getColumnName(int column)
			{
				DoubleResourceBundle properties = this.dialog.getProperties();
				string value;
				switch (column)
				{
				case 0:
					value = properties.getValue("LABEL_COLUMN_NAME");
					break;
				case 1:
					value = properties.getValue("X_COLUMN_NAME");
					break;
				case 2:
					value = properties.getValue("Y_COLUMN_NAME");
					break;
				case 3:
					value = properties.getValue("ROTATION_COLUMN_NAME");
					break;
				default:
					throw new IllegalArgumentException(new java.lang.StringBuilder().append("No name defined for the column '").append(column).append("'.")
						.toString());
				}
				return value;
			}

			/// <summary>
			/// Every cell within range is editable, the label included.
			/// </summary>
			public override bool isCellEditable(int row, int column)
			{
				return row >= 0 && row < getRowCount() && column >= 0 && column < getColumnCount();
			}

			public override object getValueAt(int row, int column)
			{
				GraphNode graphNode = (GraphNode)nodes.get(row);
				object result;
				switch (column)
				{
				case 0:
					result = graphNode.getText();
					break;
				case 1:
					result = new Float(graphNode.getX());
					break;
				case 2:
					result = new Float(graphNode.getY());
					break;
				case 3:
				{
					// Rotation is stored in radians and shown as whole degrees; the remainder
					// keeps the sign and d2i truncates toward zero. For example, 7 radians is
					// about 401.07 degrees, which becomes 41.07 after the remainder and is shown
					// as 41; -1 radian is shown as -57.
					double degrees = java.lang.Math.toDegrees((double)graphNode.getRotation());
					degrees %= 360.0;
					result = new Integer(IKVM.Runtime.ByteCodeHelper.d2i(degrees));
					break;
				}
				default:
					throw new IllegalArgumentException(new java.lang.StringBuilder().append("No value defined for the column '").append(column).append("'.")
						.toString());
				}
				return result;
			}

			public override void setValueAt(object value, int row, int column)
			{
				GraphNode graphNode = (GraphNode)nodes.get(row);
				switch (column)
				{
				case 0:
					// Labels are trimmed and a blank label is stored as null, so "  A " becomes
					// "A" and "   " clears the label.
					string text = (string)value;
					if (text != null)
					{
						text = java.lang.String.instancehelper_trim(text);
						if ("".Equals(text))
						{
							text = null;
						}
					}
					// Two nulls or two equal strings count as no change, so the graph repaints
					// only on a real edit.
					if (text != graphNode.getText() && (text == null || !text.Equals(graphNode.getText())))
					{
						graphNode.setText(text);
						graphEditor.repaint();
					}
					break;
				case 1:
				{
					// Moving a node calls upDatePortsToTheLessDistance before repainting, whereas
					// a rotation change below calls upDatePortsToTheNearest.
					float x = ((Number)value).floatValue();
					if (graphNode.getX() != x)
					{
						graphNode.setX(x);
						graphEditor.upDatePortsToTheLessDistance(graphNode);
						graphEditor.repaint();
					}
					break;
				}
				case 2:
				{
					float y = ((Number)value).floatValue();
					if (graphNode.getY() != y)
					{
						graphNode.setY(y);
						graphEditor.upDatePortsToTheLessDistance(graphNode);
						graphEditor.repaint();
					}
					break;
				}
				case 3:
				{
					// Degrees are reduced by the remainder before conversion, so 370 becomes 10,
					// and -450 becomes -90, which is about -1.5708 radians.
					double degrees = ((Number)value).doubleValue();
					degrees %= 360.0;
					float radians = (float)java.lang.Math.toRadians(degrees);
					if (graphNode.getRotation() != radians)
					{
						graphNode.setRotation(radians);
						graphEditor.upDatePortsToTheNearest(graphNode);
						graphEditor.repaint();
					}
					break;
				}
				default:
					throw new IllegalArgumentException(new java.lang.StringBuilder().append("No cell defined for the column '").append(column).append("'.")
						.toString());
				}
			}

			/// <summary>
			/// Ignores events while the selection is still adjusting and when nothing is selected;
			/// under single selection the minimum index is the one selected row.
			/// </summary>
			public virtual void valueChanged(ListSelectionEvent @event)
			{
				if (@event.getValueIsAdjusting())
				{
					return;
				}
				ListSelectionModel listSelectionModel = (ListSelectionModel)@event.getSource();
				if (listSelectionModel.isSelectionEmpty())
				{
					return;
				}
				int minSelectionIndex = listSelectionModel.getMinSelectionIndex();
				GraphNode graphNode = (GraphNode)nodes.get(minSelectionIndex);
				// Moves the editor's selection to the row's node and repaints both the old and the
				// new node so the highlight moves; picking the node that is already selected does
				// nothing.
				GraphNode selectedGraphNode = graphEditor.getSelectedGraphNode();
				if (selectedGraphNode == graphNode)
				{
					return;
				}
				graphEditor.selectedNode = graphNode;
				graphEditor.repaintNode(selectedGraphNode);
				graphEditor.repaintNode(graphNode);
			}
		}

		/// <summary>
		/// Edits rotation with a spinner and applies each spinner change to the node at once, not
		/// only when editing stops, so the graph turns as the user steps the value.
		/// </summary>
		[Serializable]
		public class RotationColumnEditor : AbstractCellEditor, TableCellEditor, CellEditor, ChangeListener, EventListener
		{
			protected internal JSpinner spinner;

			protected internal int row;

			internal GraphEditorNodesEditorDialog dialog;

			public RotationColumnEditor(GraphEditorNodesEditorDialog dialog)
			{
				this.dialog = dialog;
				// The spinner runs from -360 to 360 in steps of 10, starting at 0. getValueAt
				// always yields values strictly inside that range, and row stays -1 until the
				// table first starts an edit.
				spinner = new JSpinner(new SpinnerNumberModel(0, -360, 360, 10));
				row = -1;
				spinner.addChangeListener(this);
			}

			public virtual Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
			{
				// The row is stored before setValue because a changed value fires stateChanged,
				// which reads this row to find the node to rotate.
				this.row = row;
				spinner.setValue(value);
				return spinner;
			}

			public override object getCellEditorValue()
			{
				return spinner.getValue();
			}

			public virtual void stateChanged(ChangeEvent @event)
			{
				object source = @event.getSource();
				if (source == spinner)
				{
					// A spinner value of 360 reduces to 0, so stepping up to the top limit brings
					// the node back to zero rotation.
					double degrees = ((Number)spinner.getValue()).doubleValue();
					degrees %= 360.0;
					float radians = (float)java.lang.Math.toRadians(degrees);
					GraphEditorNodesEditorDialog.NodesTableModel nodesTableModel = this.dialog.getNodesTableModel();
					GraphNode graphNode = (GraphNode)nodesTableModel.nodes.get(row);
					if (graphNode.getRotation() != radians)
					{
						graphNode.setRotation(radians);
						nodesTableModel.graphEditor.upDatePortsToTheNearest(graphNode);
						nodesTableModel.graphEditor.repaint();
					}
					return;
				}
				// Only the spinner registered in the constructor is accepted as an event source.
				throw new IllegalArgumentException(new java.lang.StringBuilder().append("Editor not registered for the event:").append(@event).toString());
			}

			/// <summary>
			/// These explicit interface members forward to the implementations inherited from
			/// AbstractCellEditor.
			/// </summary>
			bool CellEditor.stopCellEditing()
			{
				return stopCellEditing();
			}

			void CellEditor.removeCellEditorListener(CellEditorListener l)
			{
				removeCellEditorListener(l);
			}

			void CellEditor.addCellEditorListener(CellEditorListener l)
			{
				addCellEditorListener(l);
			}

			void CellEditor.cancelCellEditing()
			{
				cancelCellEditing();
			}

			bool CellEditor.isCellEditable(EventObject anEvent)
			{
				return isCellEditable(anEvent);
			}

			bool CellEditor.shouldSelectCell(EventObject anEvent)
			{
				return shouldSelectCell(anEvent);
			}
		}
	}
}
