/*
 * Turns mouse actions on the scene actions flowchart into editing dialogs and a context menu. A
 * left double-click opens the editor for the selected node or edge. A popup trigger builds a menu
 * from whatever lies under the cursor, followed by general items for formatting and image export.
 * Everything goes through the controller given at construction: its view supplies the graph
 * editor, locale, resource bundle and dialog parent, and it also supplies the scene type and role
 * for the table models. The list editors work on a copy and write it back only on OK, and each
 * menu item passes this object and its target element to a listener object.
 */
using java.awt.@event;
using java.util;
using javax.swing;
using File = java.io.File;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers
{
	using MouseAdapter = java.awt.@event.MouseAdapter;

	/// <summary>
	/// This class controls the mouse events on the actions' define view graph.
	/// </summary>
	/// <seealso cref="MouseAdapter"/>
	public class SceneActionsGraphMouseController : MouseAdapter
	{
		/// <summary>
		/// The controller passed here is the only source of view, scene type and role for every
		/// other method, so it must be non-null before any mouse event arrives.
		/// </summary>
		public SceneActionsGraphMouseController(SceneActionsGraphController controller)
		{
			this.controller = controller;
		}

		protected internal virtual void saveViewAsImage()
		{
			// The bundle supplies both the filter descriptions and the error dialog title.
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle doubleResourceBundle = controller.getView().getProperties();
			// The chooser takes its locale from the view, so its buttons match the language of the
			// rest of the editor.
			JFileChooser jFileChooser = new JFileChooser();
			jFileChooser.setLocale(controller.getView().getLocale());
			// With the accept-all filter turned off, the chooser's current filter is always one of
			// the three extension filters added below, which is what lets the cast after approval
			// succeed.
			jFileChooser.setAcceptAllFileFilterUsed(false);
			jFileChooser.addChoosableFileFilter(new es.quatavan.welvinia.renvilor.gui.FileFilterByExtension("jpg", doubleResourceBundle.getValue("JPG_FILE_FORMAT_HELP")));
			jFileChooser.addChoosableFileFilter(new es.quatavan.welvinia.renvilor.gui.FileFilterByExtension("png", doubleResourceBundle.getValue("PNG_FILE_FORMAT_HELP")));
			jFileChooser.addChoosableFileFilter(new es.quatavan.welvinia.renvilor.gui.FileFilterByExtension("svg", doubleResourceBundle.getValue("SVG_FILE_FORMAT_HELP")));
			// The view is the dialog parent, so the chooser is modal over it.
			int answer = jFileChooser.showSaveDialog(controller.getView());
			// Cancelling or closing the chooser saves nothing.
			if (answer == JFileChooser.APPROVE_OPTION)
			{
				File file = jFileChooser.getSelectedFile();
				// The selected filter, not the typed name, decides the image format.
				es.quatavan.welvinia.renvilor.gui.FileFilterByExtension fileFilterByExtension = (es.quatavan.welvinia.renvilor.gui.FileFilterByExtension)jFileChooser.getFileFilter();
				// A name that the chosen filter does not accept gets that filter's extension
				// through appendExtension; a name that already passes the filter is kept
				// unchanged.
				if (!fileFilterByExtension.accept(file))
				{
					file = fileFilterByExtension.appendExtension(file);
				}
				try
				{
					// The graph editor writes the image itself; this method only picks the target
					// file.
					es.quatavan.welvinia.melbevan.common.grapheditor.GraphEditor graphEditor = controller.getView().getGraphEditor();
					graphEditor.storeImage(file);
				}
				catch (System.Exception ex)
				{
					// Any failure while storing is caught here and is not rethrown. It is printed
					// to the error stream and then shown to the user as an error dialog carrying
					// the exception's message.
					java.lang.Throwable.instancehelper_printStackTrace(ex);
					JOptionPane.showMessageDialog(controller.getView(), java.lang.Throwable.instancehelper_getMessage(ex), doubleResourceBundle.getValue("SAVE_IMAGE_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
				}
			}
		}

		/// <summary>
		/// Edits the constraints for an status constraints edge.
		/// </summary>
		/// <param name="edge">the edge to be edited.</param>
		public virtual void editStatusConstraintsEdge(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge edge)
		{
			// A null edge does nothing and opens no dialog.
			if (edge != null)
			{
				// The constraints are copied into a new synchronized list, so additions and
				// removals made in the table change only the copy until OK is pressed. A null list
				// becomes an empty copy, so confirming on an edge with no constraints stores an
				// empty list rather than null.
				List list = edge.getConstraints();
				if (list != null)
				{
					list = Collections.synchronizedList(new ArrayList(list));
				}
				else
				{
					list = Collections.synchronizedList(new ArrayList(0));
				}
				// The table model is built over the copy, with the scene type and the view's
				// locale, and the panel wraps that model with its buttons.
				es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel buttonedTablePanel = new es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(new es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.AgentStatusConstraintsEditorPanelModel(list, controller.getSceneType(), controller.getView().getLocale()));
				es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle doubleResourceBundle = controller.getView().getProperties();
				// Only OK stores the edited list.
				int answer = JOptionPane.showConfirmDialog(controller.getView(), buttonedTablePanel, doubleResourceBundle.getValue("STATUS_CONSTRAINTS_EDITOR_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE);
				// stopEditing runs after the dialog closes, on both OK and cancel, and before the
				// list is stored.
				buttonedTablePanel.stopEditing();
				if (answer == JOptionPane.OK_OPTION)
				{
					edge.setConstraints(list);
				}
			}
		}

		public virtual void editEventConstraintsEdge(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge edge)
		{
			// A null edge is ignored.
			if (edge != null)
			{
				es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.EventConstraintEditor eventConstraintEditor = new es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.EventConstraintEditor(controller);
				// Whatever the editor returns is written straight back to the edge, with no check
				// of the dialog's outcome in this method; the editor starts from the edge's
				// current constraint.
				edge.setEventConstraint(eventConstraintEditor.showEditorDialogFor(edge.getEventConstraint()));
			}
		}

		public virtual void editActionSequenceNode(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode node)
		{
			// A null node is ignored.
			if (node != null)
			{
				// As with status constraints, the table edits a synchronized copy of the node's
				// actions. A null list becomes an empty one.
				List list = node.getSceneActions();
				if (list != null)
				{
					list = Collections.synchronizedList(new ArrayList(list));
				}
				else
				{
					list = Collections.synchronizedList(new ArrayList(0));
				}
				// The model receives the full locale, together with the scene type and the role
				// from the controller.
				Locale locale = controller.getView().getLocale();
				es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel buttonedTablePanel = new es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(new es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ReactiveActionsEditorPanelModel(list, controller.getSceneType(), controller.getRole(), locale));
				// The panel's own locale keeps only the language. For example, a locale with
				// language es and a country part becomes plain es. A null locale leaves the
				// panel's locale unchanged.
				if (locale != null)
				{
					buttonedTablePanel.setLocale(new Locale(locale.getLanguage()));
				}
				es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle doubleResourceBundle = controller.getView().getProperties();
				// Same OK/Cancel dialog as for status constraints: the edited copy is stored only
				// on OK.
				int answer = JOptionPane.showConfirmDialog(controller.getView(), buttonedTablePanel, doubleResourceBundle.getValue("ACTION_SEQUENCE_EDITOR_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE);
				// Editing is stopped before the answer is tested, the same order as in the status
				// constraints editor.
				buttonedTablePanel.stopEditing();
				if (answer == JOptionPane.OK_OPTION)
				{
					node.setSceneActions(list);
				}
			}
		}

		public virtual void editExceptionNode(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExceptionNode node)
		{
			// A null node is ignored.
			if (node != null)
			{
				es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle doubleResourceBundle = controller.getView().getProperties();
				// The current message is offered as the starting text.
				string text = (string)JOptionPane.showInputDialog(controller.getView(), doubleResourceBundle.getValue("EXCEPTION_MESSAGE_QUESTION"), doubleResourceBundle.getValue("EXCEPTION_MESSAGE_QUESTION_TITLE"), JOptionPane.QUESTION_MESSAGE, null, null, node.getMessage());
				// Swing returns null when the input dialog is cancelled or closed, and then the
				// message is left as it was.
				if (text != null)
				{
					// Surrounding spaces are dropped, so "  timeout " is stored as "timeout".
					text = java.lang.String.instancehelper_trim(text);
					// An answer that is empty after trimming, such as "   ", clears the message to
					// null instead of storing an empty string.
					if ("".Equals(text))
					{
						node.setMessage(null);
					}
					else
					{
						node.setMessage(text);
					}
				}
			}
		}

		/// <summary>
		/// Shows a popup menu according to the place where the mouse event has occurred.
		/// 
		/// </summary>
		/// <param name="event">the mouse event that has just happened.
		/// </param>
		protected internal virtual void showPopupMenu(MouseEvent @event)
		{
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle doubleResourceBundle = controller.getView().getProperties();
			JPopupMenu jPopupMenu = new JPopupMenu();
			es.quatavan.welvinia.melbevan.common.grapheditor.GraphEditor graphEditor = controller.getView().getGraphEditor();
			// The lookup uses the event's coordinates, so the menu is built for the point that was
			// clicked, not for the current selection.
			es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode firstNodeAt = graphEditor.getFirstNodeAt(@event.getX(), @event.getY());
			// A node takes priority: edges are searched only when no node lies at the point.
			if (firstNodeAt != null)
			{
				object userObject = firstNodeAt.getUserObject();
				// Action sequence and exception nodes get their own edit item; every node, of any
				// type, gets the format item after it.
				if (userObject is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode)
				{
					es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode node = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode)userObject;
					jPopupMenu.add(buildEditActionSequenceNodeMenuItem(doubleResourceBundle, node));
				}
				else if (userObject is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExceptionNode)
				{
					es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExceptionNode node2 = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExceptionNode)userObject;
					jPopupMenu.add(buildEditExceptionNodeMenuItem(doubleResourceBundle, node2));
				}
				jPopupMenu.add(buildFormatNodeMenuItem(doubleResourceBundle, firstNodeAt));
			}
			else
			{
				// A point with neither a node nor an edge gets only the two general items added at
				// the end.
				es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge firstEdgeAt = graphEditor.getFirstEdgeAt(@event.getX(), @event.getY());
				if (firstEdgeAt != null)
				{
					object userObject2 = firstEdgeAt.getUserObject();
					// Status and event constraint edges get a matching edit item first; every edge
					// then gets the label item and the shape items.
					if (userObject2 is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge)
					{
						es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge edge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge)userObject2;
						jPopupMenu.add(buildEditStatusConstraintsEdgeMenuItem(doubleResourceBundle, edge));
					}
					else if (userObject2 is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)
					{
						es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge edge2 = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)userObject2;
						jPopupMenu.add(buildEditEventConstraintsEdgeMenuItem(doubleResourceBundle, edge2));
					}
					jPopupMenu.add(buildSetEdgeLabelMenuItem(doubleResourceBundle, firstEdgeAt));
					// A Bezier edge gets two items, to straighten it or to turn it into a line.
					// Any other edge gets a single item to make it a Bezier curve.
					if (firstEdgeAt.isBezierCurve())
					{
						jPopupMenu.add(buildStraightEdgeMenuItem(doubleResourceBundle, firstEdgeAt));
						jPopupMenu.add(buildSetEdgeAsLineMenuItem(doubleResourceBundle, firstEdgeAt));
					}
					else
					{
						jPopupMenu.add(buildSetEdgeAsBezierMenuItem(doubleResourceBundle, firstEdgeAt));
					}
				}
			}
			// These two items appear in every menu, whatever was hit.
			jPopupMenu.add(buildFormatAllNodesMenuItem(doubleResourceBundle));
			jPopupMenu.add(buildSaveImageAsMenuItem(doubleResourceBundle));
			// The menu opens on the event's component at the click position.
			jPopupMenu.show(@event.getComponent(), @event.getX(), @event.getY());
		}

		/// <summary>
		/// Every build method follows the same pattern: the label comes from a resource key, the
		/// tooltip from that key with _HELP appended, and the listener is created with this object
		/// and, where there is one, the target element.
		/// </summary>
		protected internal virtual JMenuItem buildEditActionSequenceNodeMenuItem(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties, es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode node)
		{
			JMenuItem jMenuItem = new JMenuItem(properties.getValue("EDIT_ACTION_SEQUENCE_NODE_MENU"));
			jMenuItem.setToolTipText(properties.getValue("EDIT_ACTION_SEQUENCE_NODE_MENU_HELP"));
			jMenuItem.addActionListener(new EditActionSequenceNodeActionListener(this, node));
			return jMenuItem;
		}

		protected internal virtual JMenuItem buildEditExceptionNodeMenuItem(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties, es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExceptionNode node)
		{
			JMenuItem jMenuItem = new JMenuItem(properties.getValue("EDIT_EXCEPTION_NODE_MENU"));
			jMenuItem.setToolTipText(properties.getValue("EDIT_EXCEPTION_NODE_MENU_HELP"));
			jMenuItem.addActionListener(new EditExceptionNodeActionListener(this, node));
			return jMenuItem;
		}

		protected internal virtual JMenuItem buildFormatNodeMenuItem(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties, es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode node)
		{
			JMenuItem jMenuItem = new JMenuItem(properties.getValue("FORMAT_NODE_MENU"));
			jMenuItem.setToolTipText(properties.getValue("FORMAT_NODE_MENU_HELP"));
			// The format listener also receives the bundle, besides this object and the graph
			// node.
			jMenuItem.addActionListener(new FormatNodeActionListener(this, node, properties));
			return jMenuItem;
		}

		protected internal virtual JMenuItem buildEditStatusConstraintsEdgeMenuItem(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties, es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge edge)
		{
			JMenuItem jMenuItem = new JMenuItem(properties.getValue("EDIT_STATUS_CONSTRAINTS_EDGE_MENU"));
			jMenuItem.setToolTipText(properties.getValue("EDIT_STATUS_CONSTRAINTS_EDGE_MENU_HELP"));
			jMenuItem.addActionListener(new EditStatusConstraintsEdgeActionListener(this, edge));
			return jMenuItem;
		}

		protected internal virtual JMenuItem buildEditEventConstraintsEdgeMenuItem(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties, es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge edge)
		{
			JMenuItem jMenuItem = new JMenuItem(properties.getValue("EDIT_EVENT_CONSTRAINTS_EDGE_MENU"));
			jMenuItem.setToolTipText(properties.getValue("EDIT_EVENT_CONSTRAINTS_EDGE_MENU_HELP"));
			jMenuItem.addActionListener(new EditEventConstraintsEdgeActionListener(this, edge));
			return jMenuItem;
		}

		protected internal virtual JMenuItem buildSetEdgeLabelMenuItem(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties, es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge edge)
		{
			JMenuItem jMenuItem = new JMenuItem(properties.getValue("SET_EDGE_LABEL_MENU"));
			jMenuItem.setToolTipText(properties.getValue("SET_EDGE_LABEL_MENU_HELP"));
			// The label listener also receives the bundle, besides this object and the graph edge.
			jMenuItem.addActionListener(new SetEdgeLabelActionListener(this, properties, edge));
			return jMenuItem;
		}

		/// <summary>
		/// This and the next builder are used only for Bezier edges, as chosen in showPopupMenu.
		/// </summary>
		protected internal virtual JMenuItem buildStraightEdgeMenuItem(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties, es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge edge)
		{
			JMenuItem jMenuItem = new JMenuItem(properties.getValue("STRAIGHT_EDGE_MENU"));
			jMenuItem.setToolTipText(properties.getValue("STRAIGHT_EDGE_MENU_HELP"));
			jMenuItem.addActionListener(new StraightEdgeActionListener(this, edge));
			return jMenuItem;
		}

		protected internal virtual JMenuItem buildSetEdgeAsLineMenuItem(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties, es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge edge)
		{
			JMenuItem jMenuItem = new JMenuItem(properties.getValue("SET_EDGE_AS_LINE_MENU"));
			jMenuItem.setToolTipText(properties.getValue("SET_EDGE_AS_LINE_MENU_HELP"));
			jMenuItem.addActionListener(new SetEdgeAsLineActionListener(this, edge));
			return jMenuItem;
		}

		protected internal virtual JMenuItem buildSetEdgeAsBezierMenuItem(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties, es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdge edge)
		{
			JMenuItem jMenuItem = new JMenuItem(properties.getValue("SET_EDGE_AS_BEZIER_MENU"));
			jMenuItem.setToolTipText(properties.getValue("SET_EDGE_AS_BEZIER_MENU_HELP"));
			jMenuItem.addActionListener(new SetEdgeAsBezierActionListener(this, edge));
			return jMenuItem;
		}

		/// <summary>
		/// This listener and the save image listener receive only this object, with no element.
		/// </summary>
		protected internal virtual JMenuItem buildFormatAllNodesMenuItem(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties)
		{
			JMenuItem jMenuItem = new JMenuItem(properties.getValue("FORMAT_ALL_NODES_MENU"));
			jMenuItem.setToolTipText(properties.getValue("FORMAT_ALL_NODES_MENU_HELP"));
			jMenuItem.addActionListener(new FormatAllNodesActionListener(this));
			return jMenuItem;
		}

		protected internal virtual JMenuItem buildSaveImageAsMenuItem(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties)
		{
			JMenuItem jMenuItem = new JMenuItem(properties.getValue("SAVE_IMAGE_AS_MENU"));
			jMenuItem.setToolTipText(properties.getValue("SAVE_IMAGE_AS_MENU_HELP"));
			jMenuItem.addActionListener(new SaveImageAsActionListener(this));
			return jMenuItem;
		}

		public override void mouseClicked(MouseEvent @event)
		{
			// Only a double-click of button 1, the primary button in AWT numbering, is handled. A
			// null event and all other clicks are ignored.
			if (@event != null && @event.getButton() == 1 && @event.getClickCount() == 2)
			{
				es.quatavan.welvinia.melbevan.common.grapheditor.GraphEditor graphEditor = controller.getView().getGraphEditor();
				// Unlike the popup menu, a double-click acts on the current selection rather than
				// on the element under the cursor.
				object selectedNodeUserObject = graphEditor.getSelectedNodeUserObject();
				// Nodes are checked first. The selected edge is examined only when the selected
				// node object is neither an action sequence nor an exception node.
				if (selectedNodeUserObject is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode)
				{
					editActionSequenceNode((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode)selectedNodeUserObject);
				}
				else if (selectedNodeUserObject is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExceptionNode)
				{
					editExceptionNode((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExceptionNode)selectedNodeUserObject);
				}
				else
				{
					object selectedEdgeUserObject = graphEditor.getSelectedEdgeUserObject();
					// A selected edge of any other type is ignored.
					if (selectedEdgeUserObject is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge)
					{
						editStatusConstraintsEdge((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge)selectedEdgeUserObject);
					}
					else if (selectedEdgeUserObject is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)
					{
						editEventConstraintsEdge((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)selectedEdgeUserObject);
					}
				}
			}
		}

		/// <seealso cref="MouseAdapter.mousePressed(MouseEvent)"/>
		public override void mousePressed(MouseEvent @event)
		{
			// Popup triggers come on press on some platforms and on release on others. This method
			// and mouseReleased therefore run the same check, so the menu opens on either.
			if (!@event.isPopupTrigger())
			{
				return;
			}
			es.quatavan.welvinia.melbevan.common.grapheditor.GraphEditor graphEditor = controller.getView().getGraphEditor();
			// An editor with no graph elements shows no menu at all, not even the general items.
			if (graphEditor.hasGraphElements())
			{
				showPopupMenu(@event);
			}
		}

		/// <seealso cref="MouseAdapter.mouseReleased(MouseEvent)"/>
		public override void mouseReleased(MouseEvent @event)
		{
			// The release counterpart of mousePressed, with the same test for an empty graph.
			if (!@event.isPopupTrigger())
			{
				return;
			}
			es.quatavan.welvinia.melbevan.common.grapheditor.GraphEditor graphEditor = controller.getView().getGraphEditor();
			if (graphEditor.hasGraphElements())
			{
				showPopupMenu(@event);
			}
		}

		/// <summary>
		/// The constructor assigns this field, and every method reads the view and model data
		/// through it.
		/// </summary>
		protected internal SceneActionsGraphController controller = null;
	}
}
