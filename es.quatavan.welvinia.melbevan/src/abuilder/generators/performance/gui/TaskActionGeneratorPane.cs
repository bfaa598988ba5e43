/*
 * Swing panel that edits a TaskActionGenerator's scene, its location and, optionally, its
 * constraint lines. Components are built lazily on the first showPanel. updateData then fills the
 * combo boxes from the project's main performative structure and selects the generator's current
 * values, with this panel's listeners detached. Changes the user makes reach the model through
 * actionPerformed, focusLost or stopEditing. Each real difference becomes an undoable edit whose
 * doEdit is called at once and which is kept in undoableEdits. Callers can undo those edits in
 * reverse order, pass them to an UndoManager or clear them, and setModel also drops them.
 */
using System;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.extensions;
using java.awt;
using java.awt.@event;
using javax.swing;
using javax.swing.undo;
using org.apache.log4j;
using List = java.util.List;
using ArrayList = java.util.ArrayList;
using Collections = java.util.Collections;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[Serializable]
	public class TaskActionGeneratorPane : JPanel, ModelEditor, ActionListener, FocusListener
	{
		protected internal DoubleResourceBundle properties;

		/// <summary>
		/// The model being edited; stopEditing and the stopEditing* methods do nothing while it is
		/// null.
		/// </summary>
		protected internal TaskActionGenerator generator;

		protected internal JLabel sceneNamesLabel;

		protected internal JComboBox sceneNames;

		protected internal JLabel locationsLabel;

		protected internal JComboBox locations;

		/// <summary>
		/// Null unless the constraints area was requested; a non-null value enables the constraints
		/// parts of layout, data loading, labels, listeners and stopEditingConstraints.
		/// </summary>
		protected internal JScrollPane constraintsScroll;

		/// <summary>
		/// Edits recorded in the order they were applied; undoAllEdits walks it backwards,
		/// addAllEdits forwards.
		/// </summary>
		protected internal List undoableEdits;

		public virtual void setModel(object model)
		{
			// Swapping the model discards edits recorded against the previous one; the combo boxes
			// are refreshed only once the components exist.
			generator = (TaskActionGenerator)model;
			undoableEdits.clear();
			if (isBuilt())
			{
				updateData();
			}
		}

		public TaskActionGeneratorPane(TaskActionGenerator generator)
		{
			this.properties = new DoubleResourceBundle(this.getClass());
			this.undoableEdits = new ArrayList();
			// Runs before any component exists, so isBuilt is false here and setModel skips
			// updateData.
			this.setModel(generator);
			this.sceneNamesLabel = null;
			this.sceneNames = null;
			this.locationsLabel = null;
			this.locations = null;
			this.constraintsScroll = null;
		}

		protected internal virtual JScrollPane getConstraintsScrollPane()
		{
			// Created lazily; the first call from the two-argument constructor is what switches
			// the constraints area on.
			if (this.constraintsScroll == null)
			{
				JTextArea jTextArea = new JTextArea();
				this.constraintsScroll = new JScrollPane(jTextArea);
			}
			return this.constraintsScroll;
		}

		protected internal virtual bool isBuilt()
		{
			// The label is created first in buildComponents, so its presence marks that the
			// components were built.
			return this.sceneNamesLabel != null;
		}

		protected internal virtual void updateData()
		{
			lock (this)
			{
				this.updateSceneNames();
				this.updateLocations();
				if (this.constraintsScroll != null)
				{
					this.upDateConstraintsData();
				}
				this.removeComponentListeners();
				this.sceneNames.setSelectedItem(this.generator.getScene());
				// Locations depend on the scene just selected, so they are rebuilt for it.
				this.updateLocations();
				this.removeComponentListeners();
				this.locations.setSelectedItem(this.generator.getLocation());
				this.addComponentListeners();
			}
		}

		protected internal virtual void build()
		{
			this.buildComponents();
			this.setLayout();
			this.updateProperties();
		}

		protected internal virtual void buildComponents()
		{
			this.sceneNamesLabel = new JLabel("");
			this.sceneNames = new JComboBox();
			Dimension dimension = this.sceneNames.getMinimumSize();
			// Only the width is fixed at 300; the height keeps the combo box's own minimum.
			this.sceneNames.setPreferredSize(new Dimension(300, (int)dimension.getHeight()));
			this.locationsLabel = new JLabel("");
			this.locations = new JComboBox();
			Dimension dimension2 = this.locations.getMinimumSize();
			this.locations.setPreferredSize(new Dimension(300, (int)dimension2.getHeight()));
		}

		protected internal virtual void setLayout()
		{
			// Calls the inherited layout-manager setter; this parameterless overload is the one
			// that places the components.
			this.setLayout(new GridBagLayout());
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			gridBagConstraints.weightx = 1f;
			gridBagConstraints.weighty = 1f;
			// Components stretch in width only.
			gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
			gridBagConstraints.insets = new Insets(5, 5, 5, 5);
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.gridwidth = 1;
			// Row 0 holds the scene label in column 0 and the combo box spanning columns 1 to 3;
			// row 1 repeats this for locations.
			this.add(this.sceneNamesLabel, gridBagConstraints);
			gridBagConstraints.gridx = 1;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.gridwidth = 3;
			this.add(this.sceneNames, gridBagConstraints);
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 1;
			gridBagConstraints.gridwidth = 1;
			this.add(this.locationsLabel, gridBagConstraints);
			gridBagConstraints.gridx = 1;
			gridBagConstraints.gridy = 1;
			gridBagConstraints.gridwidth = 3;
			this.add(this.locations, gridBagConstraints);
			if (this.constraintsScroll != null)
			{
				Dimension dimension = this.sceneNames.getMinimumSize();
				// The constraints area is 400 wide and three combo-box heights tall, and it spans
				// all four columns of rows 2 to 4.
				this.constraintsScroll.setPreferredSize(new Dimension(400, 3 * (int)dimension.getHeight()));
				gridBagConstraints.gridx = 0;
				gridBagConstraints.gridy = 2;
				gridBagConstraints.gridwidth = 4;
				gridBagConstraints.gridheight = 3;
				this.add(this.constraintsScroll, gridBagConstraints);
			}
		}

		protected internal virtual void updateProperties()
		{
			this.sceneNamesLabel.setText(this.properties.getValue("SCENE_NAME"));
			this.sceneNamesLabel.setToolTipText(this.properties.getValue("SCENE_NAME_HELP"));
			this.sceneNames.setToolTipText(this.properties.getValue("SCENE_NAME_HELP"));
			this.locationsLabel.setText(this.properties.getValue("LOCATION"));
			this.locationsLabel.setToolTipText(this.properties.getValue("LOCATION_HELP"));
			this.locations.setToolTipText(this.properties.getValue("LOCATION_HELP"));
			if (this.constraintsScroll != null)
			{
				this.upDateConstraintsProperties();
			}
		}

		protected internal virtual JTextArea getConstraintsTextArea()
		{
			// The text area is the scroll pane's viewport view, as set in
			// getConstraintsScrollPane.
			return (JTextArea)this.getConstraintsScrollPane().getViewport().getView();
		}

		protected internal virtual void upDateConstraintsProperties()
		{
			this.getConstraintsScrollPane().setBorder(BorderFactory.createCompoundBorder(BorderFactory.createTitledBorder(this.properties.getValue("CONSTRAINTS_TITLE")), BorderFactory.createLineBorder(Color.GRAY)));
			this.getConstraintsScrollPane().setToolTipText(this.properties.getValue("CONSTRAINTS_HELP"));
			this.getConstraintsTextArea().setToolTipText(this.properties.getValue("CONSTRAINTS_HELP"));
		}

		protected internal virtual void updateSceneNames()
		{
			// Listeners are detached so that emptying and refilling the box does not reach
			// actionPerformed.
			this.removeComponentListeners();
			this.sceneNames.removeAllItems();
			TaskGenerator taskGenerator = this.generator.getTask();
			if (taskGenerator != null && taskGenerator.getProject() != null && taskGenerator.getProject().getEInstitution() != null)
			{
				PerformativeStructure mainPerformativeStructure = taskGenerator.getProject().getEInstitution().getMainPerformativeStructure();
				if (mainPerformativeStructure != null)
				{
					List nodes = mainPerformativeStructure.getNodes();
					// Sorts the structure's own node list in place before listing names; only
					// ProtocolNode entries become scene names.
					Collections.sort(nodes);
					int size = nodes.size();
					for (int i = 0; i < size; i++)
					{
						object node = nodes.get(i);
						if (node is ProtocolNode)
						{
							this.sceneNames.addItem(((ProtocolNode)node).getName());
						}
					}
					// size counts every node, not just the ProtocolNode entries that were added.
					if (size != 0)
					{
						this.sceneNames.setSelectedItem(this.sceneNames.getItemAt(0));
					}
					else
					{
						this.sceneNames.setSelectedItem(null);
					}
				}
			}
			this.addComponentListeners();
		}

		protected internal virtual void updateLocations()
		{
			this.removeComponentListeners();
			this.locations.removeAllItems();
			// The location choices depend on which scene is currently selected in the scene combo
			// box.
			string text = (string)this.sceneNames.getSelectedItem();
			TaskGenerator taskGenerator = this.generator.getTask();
			if (taskGenerator != null && taskGenerator.getProject() != null && taskGenerator.getProject().getEInstitution() != null && text != null && taskGenerator.getProject().getEInstitution().getMainPerformativeStructure() != null)
			{
				PerformativeStructure mainPerformativeStructure = taskGenerator.getProject().getEInstitution().getMainPerformativeStructure();
				// A scene whose node is an InitialNode offers only EXITED_SCENE; any other scene
				// offers ENTERED_SCENE first, then EXITED_SCENE.
				if (!(mainPerformativeStructure.getNode(text) is InitialNode))
				{
					this.locations.addItem(TaskActionGeneratorXML.ENTERED_SCENE);
				}
				this.locations.addItem(TaskActionGeneratorXML.EXITED_SCENE);
			}
			else
			{
				// With no project, no institution, no main structure or no selected scene, both
				// locations are offered.
				this.locations.addItem(TaskActionGeneratorXML.ENTERED_SCENE);
				this.locations.addItem(TaskActionGeneratorXML.EXITED_SCENE);
			}
			this.addComponentListeners();
		}

		protected internal virtual void upDateConstraintsData()
		{
			JTextArea constraintsTextArea = this.getConstraintsTextArea();
			// The text area is rebuilt from the model with one constraint per line, and empty
			// strings are skipped.
			constraintsTextArea.setText("");
			List list = this.generator.getConstraints();
			if (list != null && !list.isEmpty())
			{
				lock (list)
				{
					int size = list.size();
					for (int i = 0; i < size; i++)
					{
						string text = (string)list.get(i);
						if (list != null && !"".Equals(text))
						{
							constraintsTextArea.append(text);
							constraintsTextArea.append("\n");
						}
					}
				}
			}
		}

		protected internal virtual void removeComponentListeners()
		{
			this.sceneNames.removeActionListener(this);
			this.locations.removeActionListener(this);
			if (this.constraintsScroll != null)
			{
				this.getConstraintsTextArea().removeFocusListener(this);
			}
		}

		protected internal virtual void addComponentListeners()
		{
			this.sceneNames.addActionListener(this);
			this.locations.addActionListener(this);
			if (this.constraintsScroll != null)
			{
				this.getConstraintsTextArea().addFocusListener(this);
			}
		}

		public virtual void stopEditingSceneNames()
		{
			if (this.generator != null)
			{
				string text = (string)this.sceneNames.getSelectedItem();
				// An empty selection is treated as no scene, so an empty item and a null scene in
				// the model count as equal and record nothing.
				if ("".Equals(text))
				{
					text = null;
				}
				string oldScene = this.generator.getScene();
				// Covers both values being null or the same instance, then falls back to Equals;
				// for example "A" against "A" records no edit, while "A" against null records one.
				if (text != (object)oldScene && (text == null || !text.Equals(oldScene)))
				{
					ChangeTaskActionSceneUndoableEdit changeTaskActionSceneUndoableEdit = new ChangeTaskActionSceneUndoableEdit(this.generator, text);
					changeTaskActionSceneUndoableEdit.doEdit();
					this.undoableEdits.add(changeTaskActionSceneUndoableEdit);
				}
			}
		}

		public virtual void stopEditingLocations()
		{
			if (this.generator != null)
			{
				string text = (string)this.locations.getSelectedItem();
				if ("".Equals(text))
				{
					text = null;
				}
				string oldLocation = this.generator.getLocation();
				// Same null-aware comparison as for the scene.
				if (text != (object)oldLocation && (text == null || !text.Equals(oldLocation)))
				{
					ChangeTaskActionLocationUndoableEdit changeTaskActionLocationUndoableEdit = new ChangeTaskActionLocationUndoableEdit(this.generator, text);
					changeTaskActionLocationUndoableEdit.doEdit();
					this.undoableEdits.add(changeTaskActionLocationUndoableEdit);
				}
			}
		}

		public virtual void stopEditingConstraints()
		{
			if (this.generator != null && this.constraintsScroll != null)
			{
				List constraintsOfTextArea = this.getConstraintsOfTextArea();
				List list = this.generator.getConstraints();
				// The parsed lines are compared with the model's list element by element and in
				// order, so editing only whitespace or blank lines records no edit.
				if (constraintsOfTextArea != list && (constraintsOfTextArea == null || !constraintsOfTextArea.Equals(list)))
				{
					ChangeTaskActionConstraintsUndoableEdit changeTaskActionConstraintsUndoableEdit = new ChangeTaskActionConstraintsUndoableEdit(this.generator, constraintsOfTextArea);
					changeTaskActionConstraintsUndoableEdit.doEdit();
					this.undoableEdits.add(changeTaskActionConstraintsUndoableEdit);
				}
			}
		}

		protected internal virtual List getConstraintsOfTextArea()
		{
			JTextArea constraintsTextArea = this.getConstraintsTextArea();
			string text = constraintsTextArea.getText();
			ArrayList arrayList = new ArrayList(0);
			// Splits the text into constraints at newlines, but joins two lines when the first
			// ends with "||" or "&&" or the next starts with one.
			int newline = text.IndexOf("\n", StringComparison.Ordinal);
			while (newline != -1)
			{
				string line = text.Substring(0, newline).Trim();
				string rest = text.Substring(newline + 1).Trim();
				if (line.EndsWith("||", StringComparison.Ordinal) || line.EndsWith("&&", StringComparison.Ordinal) || rest.StartsWith("||", StringComparison.Ordinal) || rest.StartsWith("&&", StringComparison.Ordinal))
				{
					text = line + " " + rest;
					// Searching from line.Length + 1 skips the joining space. For example, "a
					// &&\nb\nc" becomes "a && b\nc", the next newline is found at index 6, and the
					// result is ["a && b", "c"].
					newline = text.IndexOf("\n", line.Length + 1, StringComparison.Ordinal);
				}
				else
				{
					text = rest;
					// Lines are trimmed and blank ones dropped.
					if (!"".Equals(line))
					{
						arrayList.add(line);
					}
					newline = text.IndexOf("\n", StringComparison.Ordinal);
				}
			}
			// The text after the last newline is trimmed, but text containing no newline at all is
			// added as it stands.
			if (!"".Equals(text))
			{
				arrayList.add(text);
			}
			return arrayList;
		}

		public TaskActionGeneratorPane(TaskActionGenerator generator, bool showConstraints) : this(generator)
		{
			if (showConstraints)
			{
				// Only creates the scroll pane; it is laid out and filled later, in build and
				// updateData.
				this.getConstraintsScrollPane();
			}
		}

		public virtual object getModel()
		{
			return this.generator;
		}

		public virtual void clearEdits()
		{
			this.undoableEdits.clear();
		}

		public virtual void undoAllEdits()
		{
			int size = this.undoableEdits.size();
			// Undoes from the last edit to the first so that each undo sees the state its edit
			// left; the list itself is not emptied.
			for (int i = size - 1; i >= 0; i--)
			{
				UndoableEdit undoableEdit = (UndoableEdit)this.undoableEdits.get(i);
				undoableEdit.undo();
			}
		}

		public virtual void addAllEdits(UndoManager manager)
		{
			if (manager != null)
			{
				int size = this.undoableEdits.size();
				// Passes edits in the order they were applied, without clearing the list.
				for (int i = 0; i < size; i++)
				{
					UndoableEdit undoableEdit = (UndoableEdit)this.undoableEdits.get(i);
					manager.addEdit(undoableEdit);
				}
			}
		}

		public virtual void showPanel()
		{
			if (!this.isBuilt())
			{
				// Builds only once; every later call just reloads the data from the model.
				this.build();
			}
			this.updateData();
		}

		public virtual bool stopEditing()
		{
			if (this.generator != null)
			{
				// Scene and location are committed before constraints; each step records an edit
				// only when its value differs from the model.
				this.stopEditingSceneNames();
				this.stopEditingLocations();
				this.stopEditingConstraints();
				// Returns false only when there is no model to write to.
				return true;
			}
			return false;
		}

		public virtual void actionPerformed(ActionEvent @event)
		{
			lock (this)
			{
				object source = @event.getSource();
				if (source == this.sceneNames)
				{
					this.stopEditingSceneNames();
					// Location choices are rebuilt for the newly selected scene after the scene
					// change has been recorded.
					this.updateLocations();
				}
				else if (source == this.locations)
				{
					this.stopEditingLocations();
				}
				else
				{
					Logger logger = Logger.getLogger(this.getClass());
					if (logger.isEnabledFor(Level.WARN))
					{
						logger.warn("Unexpected event :" + @event);
					}
				}
			}
		}

		/// <summary>
		/// Nothing is committed on focus gain; constraint text is committed when focus leaves the
		/// text area.
		/// </summary>
		public virtual void focusGained(FocusEvent @event)
		{
		}

		public virtual void focusLost(FocusEvent @event)
		{
			lock (this)
			{
				object source = @event.getSource();
				// The text area is the only component this panel registers as a focus listener
				// target, so any other source is only logged.
				if (source == this.getConstraintsTextArea())
				{
					this.stopEditingConstraints();
				}
				else
				{
					Logger logger = Logger.getLogger(this.getClass());
					if (logger.isEnabledFor(Level.WARN))
					{
						logger.warn("Unexpected event :" + @event);
					}
				}
			}
		}

		public virtual void setConstraintsVisible(bool visible)
		{
			// Has no effect when the constraints area was never created.
			if (this.constraintsScroll != null)
			{
				this.constraintsScroll.setVisible(visible);
			}
		}

		[IKVM.Attributes.HideFromJava]
		protected TaskActionGeneratorPane(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
