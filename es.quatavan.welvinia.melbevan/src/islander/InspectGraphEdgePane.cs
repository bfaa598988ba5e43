/*
 * Shows and edits one graph edge: which output port of the source node and which input port of the
 * target node it joins, whether it is drawn as a Bezier curve, and its two control points.
 * updatePane stores the graph and edge, fills the widgets from the edge, and only then attaches
 * changeListener to them. updateData copies the widget values back onto the same edge object and
 * asks the graph's editor tab to redraw it. The listener is detached while the widgets are being
 * filled, so loading an edge does not look like a user edit.
 */
using IKVM.Runtime;
namespace es.quatavan.welvinia.melbevan.islander
{
	internal sealed class InspectGraphEdgePane : global::es.quatavan.welvinia.melbevan.islander.AbstractInspectPane
	{
		/// <summary>
		/// Graph that holds gEdge. It is used to look up node shapes when loading and to find the
		/// editor tab that shows this graph when saving.
		/// </summary>
		private global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphData gData;
		/// <summary>
		/// Edge being edited; updateGraphData writes straight into this object.
		/// </summary>
		private global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge gEdge;
		private global::javax.swing.JTextField xCtrl1Field;
		private global::javax.swing.JTextField yCtrl1Field;
		private global::javax.swing.JTextField xCtrl2Field;
		private global::javax.swing.JTextField yCtrl2Field;
		/// <summary>
		/// Items are the strings "0" to "n-1", so an item's text equals its index and can be parsed
		/// back as a port number.
		/// </summary>
		private global::javax.swing.JComboBox sourcePortCombo;
		private global::javax.swing.JComboBox targetPortCombo;
		private global::javax.swing.JCheckBox bezierCurveCB;
		
		private void initGUI()
		{
			setBorder(global::es.quatavan.welvinia.melbevan.islander.GUIConstants.PANE_BORDER);
			// Axis 1 is BoxLayout.Y_AXIS. The main panel sits above a vertical glue, which keeps
			// it at the top when the pane is taller.
			setLayout(new global::javax.swing.BoxLayout(this, 1));
			global::javax.swing.JLabel sourcePortLabel = new global::javax.swing.JLabel("Source port:");
			sourcePortLabel.setAlignmentX(0.0f);
			sourcePortCombo = new global::javax.swing.JComboBox();
			sourcePortCombo.setAlignmentX(0.0f);
			// Capping the maximum at the preferred size stops BoxLayout from stretching the combo
			// across the column. The preferred size is taken while the combo is still empty.
			sourcePortCombo.setMaximumSize(sourcePortCombo.getPreferredSize());
			sourcePortCombo.setMinimumSize(sourcePortCombo.getPreferredSize());
			global::javax.swing.JLabel targetPortLabel = new global::javax.swing.JLabel("Target port:");
			targetPortLabel.setAlignmentX(0.0f);
			targetPortCombo = new global::javax.swing.JComboBox();
			targetPortCombo.setAlignmentX(0.0f);
			targetPortCombo.setMaximumSize(targetPortCombo.getPreferredSize());
			targetPortCombo.setMinimumSize(targetPortCombo.getPreferredSize());
			bezierCurveCB = new global::javax.swing.JCheckBox("Bezier curve");
			global::javax.swing.JPanel portsPanel = new global::javax.swing.JPanel();
			portsPanel.setLayout(new global::javax.swing.BoxLayout(portsPanel, 1));
			portsPanel.setAlignmentY(0.0f);
			portsPanel.add(sourcePortLabel);
			portsPanel.add(sourcePortCombo);
			portsPanel.add(global::javax.swing.Box.createRigidArea(global::es.quatavan.welvinia.melbevan.islander.GUIConstants.VERTICAL_SPACE));
			portsPanel.add(targetPortLabel);
			portsPanel.add(targetPortCombo);
			portsPanel.add(global::javax.swing.Box.createRigidArea(global::es.quatavan.welvinia.melbevan.islander.GUIConstants.VERTICAL_SPACE));
			portsPanel.add(bezierCurveCB);
			global::javax.swing.JLabel ctrlPoint1Label = new global::javax.swing.JLabel("Ctrl Point 1:");
			ctrlPoint1Label.setAlignmentX(0.0f);
			global::javax.swing.JPanel ctrlPoint1Panel = new global::javax.swing.JPanel();
			// Axis 0 is BoxLayout.X_AXIS, so the X and Y fields for one control point sit on a
			// single row.
			ctrlPoint1Panel.setLayout(new global::javax.swing.BoxLayout(ctrlPoint1Panel, 0));
			ctrlPoint1Panel.setAlignmentX(0.0f);
			global::javax.swing.JLabel x1Label = new global::javax.swing.JLabel("X:");
			x1Label.setAlignmentX(0.0f);
			// Five columns wide. The maximum size is pinned to the preferred size so the row does
			// not widen the field.
			xCtrl1Field = new global::javax.swing.JTextField(5);
			xCtrl1Field.setMaximumSize(xCtrl1Field.getPreferredSize());
			xCtrl1Field.setAlignmentX(0.0f);
			global::javax.swing.JLabel y1Label = new global::javax.swing.JLabel("Y:");
			y1Label.setAlignmentX(0.0f);
			yCtrl1Field = new global::javax.swing.JTextField(5);
			yCtrl1Field.setMaximumSize(yCtrl1Field.getPreferredSize());
			yCtrl1Field.setAlignmentX(0.0f);
			ctrlPoint1Panel.add(x1Label);
			ctrlPoint1Panel.add(xCtrl1Field);
			ctrlPoint1Panel.add(global::javax.swing.Box.createRigidArea(global::es.quatavan.welvinia.melbevan.islander.GUIConstants.HORIZONTAL_SPACE));
			ctrlPoint1Panel.add(y1Label);
			ctrlPoint1Panel.add(yCtrl1Field);
			global::javax.swing.JLabel ctrlPoint2Label = new global::javax.swing.JLabel("Ctrl Point 2:");
			ctrlPoint2Label.setAlignmentX(0.0f);
			global::javax.swing.JPanel ctrlPoint2Panel = new global::javax.swing.JPanel();
			ctrlPoint2Panel.setLayout(new global::javax.swing.BoxLayout(ctrlPoint2Panel, 0));
			ctrlPoint2Panel.setAlignmentX(0.0f);
			global::javax.swing.JLabel x2Label = new global::javax.swing.JLabel("X:");
			x2Label.setAlignmentX(0.0f);
			xCtrl2Field = new global::javax.swing.JTextField(5);
			xCtrl2Field.setMaximumSize(xCtrl2Field.getPreferredSize());
			xCtrl2Field.setAlignmentX(0.0f);
			global::javax.swing.JLabel y2Label = new global::javax.swing.JLabel("Y:");
			y2Label.setAlignmentX(0.0f);
			yCtrl2Field = new global::javax.swing.JTextField(5);
			yCtrl2Field.setMaximumSize(yCtrl2Field.getPreferredSize());
			yCtrl2Field.setAlignmentX(0.0f);
			ctrlPoint2Panel.add(x2Label);
			ctrlPoint2Panel.add(xCtrl2Field);
			ctrlPoint2Panel.add(global::javax.swing.Box.createRigidArea(global::es.quatavan.welvinia.melbevan.islander.GUIConstants.HORIZONTAL_SPACE));
			ctrlPoint2Panel.add(y2Label);
			ctrlPoint2Panel.add(yCtrl2Field);
			global::javax.swing.JPanel ctrlPointsPanel = new global::javax.swing.JPanel();
			ctrlPointsPanel.setLayout(new global::javax.swing.BoxLayout(ctrlPointsPanel, 1));
			ctrlPointsPanel.setAlignmentY(0.0f);
			ctrlPointsPanel.add(ctrlPoint1Label);
			ctrlPointsPanel.add(ctrlPoint1Panel);
			ctrlPointsPanel.add(global::javax.swing.Box.createRigidArea(global::es.quatavan.welvinia.melbevan.islander.GUIConstants.VERTICAL_SPACE));
			ctrlPointsPanel.add(ctrlPoint2Label);
			ctrlPointsPanel.add(ctrlPoint2Panel);
			global::javax.swing.JPanel mainPanel = new global::javax.swing.JPanel();
			// Places the ports column and the control-point column side by side. Both set
			// alignmentY 0, so their tops line up.
			mainPanel.setLayout(new global::javax.swing.BoxLayout(mainPanel, 0));
			mainPanel.add(portsPanel);
			mainPanel.add(global::javax.swing.Box.createRigidArea(global::es.quatavan.welvinia.melbevan.islander.GUIConstants.HORIZONTAL_SPACE));
			mainPanel.add(ctrlPointsPanel);
			add(mainPanel);
			add(global::javax.swing.Box.createVerticalGlue());
		}
		
		/// <summary>
		/// Must detach exactly what addListenersToComponents attaches, field by field, so the two
		/// stay in step. The combo casts assume the editor is a BasicComboBoxEditor that wraps a
		/// JTextField.
		/// </summary>
		private void removeListenersToComponents()
		{
			xCtrl1Field.removeActionListener(changeListener);
			xCtrl1Field.getDocument().removeDocumentListener(changeListener);
			yCtrl1Field.removeActionListener(changeListener);
			yCtrl1Field.getDocument().removeDocumentListener(changeListener);
			xCtrl2Field.removeActionListener(changeListener);
			xCtrl2Field.getDocument().removeDocumentListener(changeListener);
			yCtrl2Field.removeActionListener(changeListener);
			yCtrl2Field.getDocument().removeDocumentListener(changeListener);
			sourcePortCombo.removeActionListener(changeListener);
			((global::javax.swing.JTextField)((global::javax.swing.plaf.basic.BasicComboBoxEditor)sourcePortCombo.getEditor()).getEditorComponent()).getDocument().removeDocumentListener(changeListener);
			targetPortCombo.removeActionListener(changeListener);
			((global::javax.swing.JTextField)((global::javax.swing.plaf.basic.BasicComboBoxEditor)targetPortCombo.getEditor()).getEditorComponent()).getDocument().removeDocumentListener(changeListener);
			bezierCurveCB.removeActionListener(changeListener);
		}
		
		/// <summary>
		/// Each text field gets an action listener (Enter) and a document listener (every insert or
		/// removal), so changeListener hears each keystroke as well as each commit.
		/// </summary>
		private void addListenersToComponents()
		{
			xCtrl1Field.addActionListener(changeListener);
			xCtrl1Field.getDocument().addDocumentListener(changeListener);
			yCtrl1Field.addActionListener(changeListener);
			yCtrl1Field.getDocument().addDocumentListener(changeListener);
			xCtrl2Field.addActionListener(changeListener);
			xCtrl2Field.getDocument().addDocumentListener(changeListener);
			yCtrl2Field.addActionListener(changeListener);
			yCtrl2Field.getDocument().addDocumentListener(changeListener);
			sourcePortCombo.addActionListener(changeListener);
			((global::javax.swing.JTextField)((global::javax.swing.plaf.basic.BasicComboBoxEditor)sourcePortCombo.getEditor()).getEditorComponent()).getDocument().addDocumentListener(changeListener);
			targetPortCombo.addActionListener(changeListener);
			((global::javax.swing.JTextField)((global::javax.swing.plaf.basic.BasicComboBoxEditor)targetPortCombo.getEditor()).getEditorComponent()).getDocument().addDocumentListener(changeListener);
			bezierCurveCB.addActionListener(changeListener);
		}
		
		public void updateGraphData()
		{
			// This guard is needed because updatePane, when given a null graph or edge, stores the
			// nulls but leaves the previous listeners attached, so edits can still arrive here.
			if (gData == null || gEdge == null)
			{
				return;
			}
			// The four parses run in order, and the first bad one ends the block. With X1 "40" and
			// Y1 "abc", X1 becomes 40 while Y1, X2 and Y2 keep their old values. The port and
			// curve settings below are applied either way.
			try
			{
				gEdge.setCtrlX1(global::java.lang.Integer.parseInt(xCtrl1Field.getText()));
				gEdge.setCtrlY1(global::java.lang.Integer.parseInt(yCtrl1Field.getText()));
				gEdge.setCtrlX2(global::java.lang.Integer.parseInt(xCtrl2Field.getText()));
				gEdge.setCtrlY2(global::java.lang.Integer.parseInt(yCtrl2Field.getText()));
			}
			catch (global::java.lang.NumberFormatException)
			{
			}
			// The selected item is the port number as text; for example, item "2" sets port index
			// 2.
			gEdge.setSourcePortIndex(global::java.lang.Integer.parseInt((string)sourcePortCombo.getSelectedItem()));
			gEdge.setTargetPortIndex(global::java.lang.Integer.parseInt((string)targetPortCombo.getSelectedItem()));
			gEdge.setIsBezierCurve(bezierCurveCB.isSelected());
			// If no tab shows this graph, the edge object is still changed but no editor is told
			// to redraw it.
			global::es.quatavan.welvinia.melbevan.islander.GraphPane.TabExtraInfo tabInfo = islander.graphPane.getTabExtraInfoByGraphData(gData);
			if (tabInfo == null)
			{
				return;
			}
			global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphEditor gEditor = tabInfo.gEditor;
			gEditor.updateEdge(gEdge);
		}
		
		internal InspectGraphEdgePane(global::es.quatavan.welvinia.melbevan.islander.Islander i, global::es.quatavan.welvinia.melbevan.islander.InspectPane inspectPane)
			: base(i, inspectPane)
		{
			initGUI();
		}
		
		public void updatePane(global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphData d, global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge e)
		{
			// The fields are stored before the null check, so a null call clears the target and
			// makes later updateGraphData calls return at once.
			gData = d;
			gEdge = e;
			if (d == null || e == null)
			{
				return;
			}
			// Listeners come off first because the combo and text-field updates below raise action
			// or document events.
			removeListenersToComponents();
			global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode sourceNode = d.getNodeById(e.getSourceNodeId());
			global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode targetNode = d.getNodeById(e.getTargetNodeId());
			// Source ports are the output ports of the source node's shape; a shape with 3 output
			// ports gives the items "0", "1" and "2".
			global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape nodeShape = global::es.quatavan.welvinia.melbevan.islander.IslanderGraphConstants.getNodeShape(sourceNode.getShapeId());
			sourcePortCombo.removeAllItems();
			for (int i = 0; i < nodeShape.numOutputPorts; i++)
			{
				sourcePortCombo.addItem(global::java.lang.Integer.toString(i));
			}
			// The edge's stored port index must be below the port count just listed, since
			// JComboBox rejects an index outside its items.
			sourcePortCombo.setSelectedIndex(e.getSourcePortIndex());
			// Target ports, by contrast, come from the target node's input port count.
			nodeShape = global::es.quatavan.welvinia.melbevan.islander.IslanderGraphConstants.getNodeShape(targetNode.getShapeId());
			targetPortCombo.removeAllItems();
			for (int j = 0; j < nodeShape.numInputPorts; j++)
			{
				targetPortCombo.addItem(global::java.lang.Integer.toString(j));
			}
			targetPortCombo.setSelectedIndex(e.getTargetPortIndex());
			bezierCurveCB.setSelected(e.isBezierCurve());
			// ByteCodeHelper.f2i drops the fractional part. A control point at 12.7 shows as "12"
			// and is saved back as 12 on the next update.
			xCtrl1Field.setText(global::java.lang.Integer.toString(ByteCodeHelper.f2i(e.getCtrlX1())));
			yCtrl1Field.setText(global::java.lang.Integer.toString(ByteCodeHelper.f2i(e.getCtrlY1())));
			xCtrl2Field.setText(global::java.lang.Integer.toString(ByteCodeHelper.f2i(e.getCtrlX2())));
			yCtrl2Field.setText(global::java.lang.Integer.toString(ByteCodeHelper.f2i(e.getCtrlY2())));
			addListenersToComponents();
		}
		
		/// <summary>
		/// Saves the widgets into the edge and the editor first, then calls the base pane's
		/// dataUpdated.
		/// </summary>
		public override void updateData()
		{
			updateGraphData();
			dataUpdated();
		}
	}
}
