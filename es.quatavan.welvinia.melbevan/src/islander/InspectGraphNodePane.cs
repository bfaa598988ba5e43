/*
 * Shows and edits one graph node's position and rotation. updatePane fills the X and Y fields and
 * a degree spinner from the node with changeListener detached, then reattaches it. updateData
 * writes the values back onto the same node, turning degrees into radians, and asks the graph's
 * editor tab to redraw the node.
 */
using IKVM.Runtime;
namespace es.quatavan.welvinia.melbevan.islander
{
	internal sealed class InspectGraphNodePane : global::es.quatavan.welvinia.melbevan.islander.AbstractInspectPane
	{
		private global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphData gData;
		private global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode gNode;
		private global::javax.swing.JTextField xField;
		private global::javax.swing.JTextField yField;
		private global::javax.swing.JSpinner rotationSpinner;
        
		private void initGUI()
		{
			setBorder(global::es.quatavan.welvinia.melbevan.islander.GUIConstants.PANE_BORDER);
			setLayout(new global::javax.swing.BoxLayout(this, 1));
			global::javax.swing.JLabel xLabel = new global::javax.swing.JLabel("X:");
			xLabel.setAlignmentX(0.0f);
			// Fifty columns wide, with the maximum size pinned to the preferred size so BoxLayout
			// does not stretch it further.
			xField = new global::javax.swing.JTextField(50);
			xField.setMaximumSize(xField.getPreferredSize());
			xField.setAlignmentX(0.0f);
			xField.setActionCommand("xField");
			global::javax.swing.JLabel yLabel = new global::javax.swing.JLabel("Y:");
			yLabel.setAlignmentX(0.0f);
			yField = new global::javax.swing.JTextField(50);
			yField.setMaximumSize(yField.getPreferredSize());
			yField.setAlignmentX(0.0f);
			yField.setActionCommand("yField");
			global::javax.swing.JLabel rotationLabel = new global::javax.swing.JLabel("Rotation:");
			rotationLabel.setAlignmentX(0.0f);
			// Starts at 0 with a range of 0 to 360; the arrows move in 15-degree steps.
			global::javax.swing.SpinnerNumberModel spinnerModel = new global::javax.swing.SpinnerNumberModel(0, 0, 360, 15);
			rotationSpinner = new global::javax.swing.JSpinner(spinnerModel);
			rotationSpinner.setAlignmentX(0.0f);
			rotationSpinner.setMaximumSize(rotationSpinner.getPreferredSize());
			add(xLabel);
			add(xField);
			add(global::javax.swing.Box.createRigidArea(global::es.quatavan.welvinia.melbevan.islander.GUIConstants.VERTICAL_SPACE));
			add(yLabel);
			add(yField);
			add(global::javax.swing.Box.createRigidArea(global::es.quatavan.welvinia.melbevan.islander.GUIConstants.VERTICAL_SPACE));
			add(rotationLabel);
			add(rotationSpinner);
			add(global::javax.swing.Box.createVerticalGlue());
		}
		
		/// <summary>
		/// Listeners sit on the spinner's editor text field rather than on the spinner itself, so
		/// the casts assume a JSpinner.DefaultEditor.
		/// </summary>
		private void removeListenersToComponents()
		{
			xField.removeActionListener(changeListener);
			xField.getDocument().removeDocumentListener(changeListener);
			yField.removeActionListener(changeListener);
			yField.getDocument().removeDocumentListener(changeListener);
			((global::javax.swing.JSpinner.DefaultEditor)rotationSpinner.getEditor()).getTextField().getDocument().removeDocumentListener(changeListener);
			((global::javax.swing.JSpinner.DefaultEditor)rotationSpinner.getEditor()).getTextField().removeActionListener(changeListener);
		}
		
		private void addListenersToComponents()
		{
			xField.addActionListener(changeListener);
			xField.getDocument().addDocumentListener(changeListener);
			yField.addActionListener(changeListener);
			yField.getDocument().addDocumentListener(changeListener);
			((global::javax.swing.JSpinner.DefaultEditor)rotationSpinner.getEditor()).getTextField().getDocument().addDocumentListener(changeListener);
			((global::javax.swing.JSpinner.DefaultEditor)rotationSpinner.getEditor()).getTextField().addActionListener(changeListener);
		}
		
		public void updateGraphData()
		{
			// A null graph or node stored by updatePane makes this method return at once.
			if (gData == null || gNode == null)
			{
				return;
			}
			try
			{
				// Both arguments are parsed before setLocation runs. If either field is not an
				// integer, the node keeps both old coordinates: X "10" with Y "" changes nothing.
				gNode.setLocation(global::java.lang.Integer.parseInt(xField.getText()), global::java.lang.Integer.parseInt(yField.getText()));
			}
			catch (global::java.lang.NumberFormatException)
			{
			}
			try
			{
				// The spinner model holds degrees. For example, 90 becomes 90 * pi / 180, about
				// 1.5708 radians, which is what the node stores.
				float rotation = ((global::javax.swing.SpinnerNumberModel)rotationSpinner.getModel()).getNumber().floatValue();
				rotation = (float)((double)rotation * 3.1415926535897931 / 180.0);
				gNode.setRotation(rotation);
			}
			catch (global::java.lang.NumberFormatException)
			{
			}
			// The node is changed even if no editor tab shows the graph; only the redraw is
			// skipped.
			global::es.quatavan.welvinia.melbevan.islander.GraphPane.TabExtraInfo tabInfo = islander.graphPane.getTabExtraInfoByGraphData(gData);
			if (tabInfo != null)
			{
				tabInfo.gEditor.updateNode(gNode);
			}
		}
		
		internal InspectGraphNodePane(global::es.quatavan.welvinia.melbevan.islander.Islander i, global::es.quatavan.welvinia.melbevan.islander.InspectPane inspectPane)
			: base(i, inspectPane)
		{
			initGUI();
		}
		
		public void updatePane(global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphData d, global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode i)
		{
			gData = d;
			gNode = i;
			if (d == null || i == null)
			{
				return;
			}
			// Detached so that the setText and setValue calls below do not reach changeListener as
			// edits.
			removeListenersToComponents();
			// Fractional coordinates are dropped, so 99.9 shows as "99".
			xField.setText(global::java.lang.Integer.toString(ByteCodeHelper.f2i(i.getX())));
			yField.setText(global::java.lang.Integer.toString(ByteCodeHelper.f2i(i.getY())));
			// Converts the stored radians back to degrees, rounded to the nearest whole degree.
			// 1.0 radian is about 57.3 degrees and shows as 57, so saving stores 57 degrees rather
			// than exactly 1.0 radian.
			float degrees = (float)((float)(i.getRotation() * 180f) / 3.1415926535897931);
			rotationSpinner.setValue(global::java.lang.Integer.valueOf(global::java.lang.Math.round(degrees)));
			addListenersToComponents();
		}
		
		public override void updateData()
		{
			// The node and the editor are updated before the base pane's dataUpdated is called.
			updateGraphData();
			dataUpdated();
		}
	}
}
