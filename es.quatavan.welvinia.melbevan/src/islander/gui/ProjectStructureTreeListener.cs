/*
 * Drives a project-structure JTree. Right-clicks become a context menu for the clicked node, a
 * released Delete key removes the selected element, and selection changes tell the Islander object
 * what is selected. The menu depends on the user object behind the node: EIGraphComponent objects
 * get a view or hide entry, ontologies get new-type entries, and data types and roles under an
 * ontology or DialogicalFrameworkGraph get parent and child entries; every menu but the one
 * refused for EInstitutionTreeNode ends with a remove entry. Each entry carries a small nested
 * ActionListener that captures, at build time, the controller, element or TreePath it needs, and
 * calls the project's controllers, the graph pane or removeElement when chosen. Menu texts come
 * from a DoubleResourceBundle built for the Islander's locale when the listener is constructed.
 */
using System;

using java.lang;
using java.util;
using java.awt;
using java.awt.@event;
using javax.swing;
using javax.swing.@event;
using javax.swing.tree;
using ikvm.extensions;
using org.apache.log4j;
using Object = java.lang.Object;
using Exception = java.lang.Exception;

using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.renvilor.i18n;

using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.action;
using es.quatavan.welvinia.melbevan.islander.controllers;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	public class ProjectStructureTreeListener
		: MouseAdapter
		, TreeSelectionListener
		, KeyListener
		, Localable
	{
		/// <summary>
		/// Shared with every nested listener through its outerInstance reference; it supplies the
		/// locale, the project and its controllers, the graph pane, the editors factory and the
		/// exception handler.
		/// </summary>
		internal Islander islander;
		private JTree tree;
		/// <summary>
		/// Source of every menu text and tooltip, looked up by key; built once in the constructor,
		/// and afterwards only its locale changes, through setLocale.
		/// </summary>
		protected internal DoubleResourceBundle properties;


		/// <summary>
		/// Expects a non-null Islander, since getLocalization reads its locale during construction.
		/// </summary>
		public ProjectStructureTreeListener(Islander islander, JTree tree)
		{
			this.islander = islander;
			// Must follow the islander assignment, because getLocalization calls
			// this.islander.getLocale() and would fail on a null field.
			this.properties = this.getLocalization();
			this.tree = tree;
			// With single selection the tree holds at most one selection path, which is what
			// keyReleased passes to removeElement and what valueChanged reads as the lead path.
			this.tree.getSelectionModel().setSelectionMode(TreeSelectionModel.__Fields.SINGLE_TREE_SELECTION);
			// Only the mouse callbacks are registered here; valueChanged and keyReleased run only
			// once the caller also adds this object as the tree's selection and key listener.
			this.tree.addMouseListener(this);
		}

		/// <summary>
		/// Removes the element behind the last node of path. The removal call is chosen from the
		/// element's own type first and, failing that, from the type of the graph or ontology that
		/// owns it. Called from the Delete key and from the remove menu entry, so path may be null,
		/// or may describe the tree as it was when the menu was built.
		/// </summary>
		protected internal virtual void removeElement(TreePath path)
		{
			// Both stay null for a null path, and since "is" is false for null, no branch below
			// matches and nothing is removed.
			object cell = null;
			object parent = null;

			if (path != null)
			{
				object lastComponent = path.getLastPathComponent();
				// Unwrapping lets the same type tests work whether the path holds ProjectTreeNode
				// wrappers or the model objects themselves.
				if (lastComponent is ProjectTreeNode)
				{
					cell = ((ProjectTreeNode)lastComponent).getUserObject();
				}
				else
				{
					cell = lastComponent;
				}

				// Walks up the path until the last node holds an EIComponent or only the root
				// remains. For a four-node path whose third node holds an EIComponent, one step
				// leaves three nodes and stops with that object as parent. If no ancestor holds
				// one, the loop ends at the root and parent is the root's object; a one-node path
				// never enters the loop, so parent stays null.
				while (path.getPathCount() > 1 &&
				       !(parent is EIComponent))
				{
					path = path.getParentPath();
					object ancestorComponent = path.getLastPathComponent();
					if (ancestorComponent is ProjectTreeNode)
					{
						parent = ((ProjectTreeNode)ancestorComponent).getUserObject();
					}
					else
					{
						parent = ancestorComponent;
					}
				}
			}

			// The cell's own type is tested before the parent's, so a project-level element such
			// as a Norm or an Ontology is removed from the project directly, whatever path led to
			// it.
			if (cell is ElectronicInstitution)
			{
			}
			else if (cell is PerformativeStructure)
			{
				islander.getIslanderProject()
				        .removePerformativeStructure((PerformativeStructure) cell);
			}
			else if (cell is Norm)
			{
				islander.getIslanderProject()
				        .removeNorm((Norm) cell);
			}
			else if (cell is Ontology)
			{
				islander.getIslanderProject()
				        .removeOntology((Ontology) cell);
			}
			else if (cell is PerformativeStructure)
			{
				islander.getIslanderProject()
				        .removePerformativeStructure((PerformativeStructure) cell);
			}
			else if (cell is DialogicalFramework)
			{
				islander.getIslanderProject()
				        .removeDialogicalFramework((DialogicalFramework) cell);
			}
			else if (cell is SceneType)
			{
				islander.getIslanderProject()
				        .removeSceneType((SceneType) cell);
			}
			else if (cell is IllocutionScheme)
			{
				islander.getIslanderProject()
				        .removeIllocutionScheme((IllocutionScheme) cell);
			}
			else if (parent is PerformativeStructureGraph)
			{
				PerformativeStructureController controller
					= islander.getIslanderProject()
					          .getControllerOf((PerformativeStructureGraph) parent);
				if (cell is PerformativeStructureNode)
				{
					controller.removeNode((PerformativeStructureNode) cell);
				}
				else if (cell is PerformativeStructureArc)
				{
					controller.removeArc((PerformativeStructureArc) cell);
				}
			}
			else if (parent is SceneTypeGraph)
			{
				SceneTypeController controller
					= this.islander.getIslanderProject()
					    .getControllerOf((SceneTypeGraph) parent);
				if (cell is SceneState)
				{
					controller.removeSceneState((SceneState) cell);
				}
				else if (cell is SceneArc)
				{
					controller.removeSceneArc((SceneArc) cell);
				}
			}
			else if (parent is DialogicalFrameworkGraph)
			{
				DialogicalFrameworkController controller
					= this.islander.getIslanderProject()
					    .getControllerOf((DialogicalFrameworkGraph) parent);
				if (cell is Role)
				{
					controller.removeRole((Role) cell);
				}
				else if (cell is RoleRelation)
				{
					controller.removeRoleRelation((RoleRelation) cell);
				}
			}
			else if (parent is Ontology)
			{
				// Under an ontology only NamedType cells are removed, through the ontology's
				// controller.
				OntologyController controller = this.islander.getIslanderProject()
					    .getControllerOf((Ontology) parent);
				if (cell is NamedType)
				{
					controller.removeType((NamedType) cell);
				}
			}
			else if (cell is World)
			{
				this.islander.getIslanderProject()
				    .removeWorld((World) cell);
			}
		}


		/// <summary>
		/// Builds the bundle for this object's runtime class in the Islander's current locale. When
		/// that locale has no resources, MissingResourceException is caught, a warning is logged
		/// and the bundle for the class without a locale is returned, so a missing translation does
		/// not abort construction.
		/// </summary>
		protected internal virtual DoubleResourceBundle getLocalization()
		{
			Locale locale = this.islander.getLocale();

			try
			{
				return new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this), locale);
			}
			catch (MissingResourceException e)
			{
				// The logger is named after the runtime class, so a subclass logs under its own
				// name; the level check skips building the message when warnings are off.
				Logger log = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
				if (log.isEnabledFor(Level.WARN))
				{
					log.warn("The '" + java.lang.Object.instancehelper_getClass(this).getName() +
					         "' could not be localized to '" + locale + "'.");
				}

				return new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
			}
		}


		/// <summary>
		/// True when the bundle's locale and the argument are the same reference, including both
		/// being null, or when they compare equal. A null bundle locale against a non-null argument
		/// gives false, as does a non-null bundle locale against null.
		/// </summary>
		public virtual bool equalsLocale(Locale locale)
		{
			return this.properties.getLocale() == locale ||
			       (this.properties.getLocale() != null &&
			        this.properties.getLocale().Equals(locale));
		}


		/// <summary>
		/// Shows the context menu for the row under the mouse. Both mousePressed and mouseReleased
		/// call it because Swing reports the popup trigger on press on some platforms and on
		/// release on others; isPopupTrigger filters out the other event and ordinary left clicks.
		/// </summary>
		private void maybeShowPopup(MouseEvent e)
		{
			// getRowForLocation gives -1, and getPathForLocation null, when the point is not on
			// any row; in that case no menu is shown.
			int selectionRow = this.tree.getRowForLocation(e.getX(), e.getY());
			TreePath selPath = this.tree.getPathForLocation(e.getX(), e.getY());

            if (!(selectionRow == -1 || selPath == null) && e.isPopupTrigger())
            {
                JPopupMenu popup = this.buildPopUpFor(selPath);

                // A null menu is how buildPopUpFor refuses a node, and an empty menu is not shown
                // either.
                if (popup != null && popup.getComponentCount() > 0)
                {
                    popup.show(this.tree, e.getX(), e.getY());
                }
            }
		}


		/// <summary>
		/// Builds the context menu for the node at the end of path, or returns null for an
		/// EInstitutionTreeNode. Type-specific entries come first, then a separator if any were
		/// added, then the remove entry, so any non-null result has at least one item.
		/// </summary>
		protected internal virtual JPopupMenu buildPopUpFor(TreePath path)
		{
			object selectedElement = path.getLastPathComponent();
			object userObject = selectedElement;

			if (selectedElement is ProjectTreeNode)
			{
				userObject = ((ProjectTreeNode)selectedElement).getUserObject();
			}

			// This test is on the tree node itself, not its user object, so it applies whatever
			// that node wraps.
			if (selectedElement is EInstitutionTreeNode)
			{
				return null;
			}

			JPopupMenu popup = new JPopupMenu();

			// Exactly one of hide or view is offered, chosen from the graph pane's visibility at
			// the moment the menu is built.
			if (userObject is EIGraphComponent)
			{
				EIGraphComponent element
					= (EIGraphComponent) userObject;

				if (this.islander.getGraphPane().isGraphVisible(element))
				{
					popup.add(this.buildHideGraphItem(element));
				}
                else
				{
					popup.add(this.buildViewGraphItem(element));
				}

				// Only these two graph kinds get extra entries after a separator; other graph
				// components get just the view or hide entry before the remove entry.
				if (userObject is DialogicalFrameworkGraph)
				{
					popup.addSeparator();

					popup.add(this.buildAddNewRoleItem(
						(DialogicalFrameworkGraph) userObject));
				}
				else if (userObject is SceneTypeGraph)
				{
					SceneTypeGraph sceneType
						= (SceneTypeGraph) userObject;

					// The action is fetched from the Islander by its type rather than created
					// here, and the scene type is set on it before it is added, so it carries the
					// scene type this menu was built for when the entry is chosen.
					FileExportLCCAction exportLCCAction
						= (FileExportLCCAction) this.islander
							.getIslanderAction(typeof(FileExportLCCAction));
					exportLCCAction.setSelectedSceneType(sceneType);

					popup.addSeparator();

					popup.add(exportLCCAction);
				}
			}
			else if (userObject is Ontology)
			{
				// Each of the four entries opens an editor dialog for one kind of type in this
				// ontology.
				Ontology ontology = (Ontology) userObject;

				popup.add(this.buildAddNewDataTypeItem(ontology));
				popup.add(this.buildAddNewFunctionTypeItem(ontology));
				popup.add(this.buildAddNewEnumerationTypeItem(ontology));
				popup.add(this.buildAddNewExtendedTypeItem(ontology));
			}
			else if (userObject is DataType)
			{
				DataType dataType = (DataType) userObject;
				Ontology ontology = null;

				// Searches from the data type's parent node toward the root and keeps the nearest
				// ProjectTreeNode holding an Ontology. For a path of root, folder, ontology and
				// type, i starts at 2 and stops at the ontology node at once; nodes that are not
				// ProjectTreeNode are skipped.
				object[] t = path.getPath();
				for (int i = t.Length - 2; i >= 0; i--)
				{
					if (t[i] is ProjectTreeNode)
					{
						ProjectTreeNode projectNode
							= (ProjectTreeNode) t[i];
						if (projectNode.getUserObject() is Ontology)
						{
							ontology = (Ontology) projectNode.getUserObject();
							break;
						}
					}
				}

				// Without an owning ontology no parent or child entries are built, and the menu
				// ends up holding only the remove entry.
				if (ontology != null)
				{
					popup.add(this.buildAddNewParentItem(ontology, dataType));
					popup.add(this.buildAddParentItem(ontology, dataType));
					// Remove entries are offered only when there is something to remove; the add
					// entries are always present.
					if (!dataType.getParents().isEmpty())
					{
						popup.add(this.buildRemoveParentItem(ontology, dataType));
					}

					popup.addSeparator();

					popup.add(this.buildAddNewChildItem(ontology, dataType));
					popup.add(this.buildAddChildItem(ontology, dataType));
					if (!dataType.getChildren().isEmpty())
					{
						popup.add(this.buildRemoveChildItem(ontology, dataType));
					}
				}
			}
			else if (userObject is Role)
			{
				Role role = (Role) userObject;
				DialogicalFrameworkGraph dialogicalFramework = null;

				// Same upward search as for data types, here for the nearest
				// DialogicalFrameworkGraph; without one the role gets only the remove entry.
				object[] t = path.getPath();
				for (int i = t.Length - 2; i >= 0; i--)
				{
					if (t[i] is ProjectTreeNode)
					{
						ProjectTreeNode projectNode
							= (ProjectTreeNode) t[i];
						if (projectNode.getUserObject() is DialogicalFrameworkGraph)
						{
							dialogicalFramework = (DialogicalFrameworkGraph) projectNode.getUserObject();
							break;
						}
					}
				}

				if (dialogicalFramework != null)
				{
					popup.add(this.buildAddNewParentItem(dialogicalFramework, role));
					popup.add(this.buildAddParentItem(dialogicalFramework, role));
					if (!role.getParents().isEmpty())
					{
						popup.add(this.buildRemoveParentItem(dialogicalFramework, role));
					}

					popup.addSeparator();

					popup.add(this.buildAddNewChildItem(dialogicalFramework, role));
					popup.add(this.buildAddChildItem(dialogicalFramework, role));
					if (!role.getChildren().isEmpty())
					{
						popup.add(this.buildRemoveChildItem(dialogicalFramework, role));
					}
				}
			}

			// The separator goes in only after other entries, so a menu for a plain element starts
			// directly with the remove entry.
			if (popup.getComponentCount() != 0)
			{
				popup.addSeparator();
			}

			// userObject serves only for the entry's label; the removal itself works again from
			// path.
			popup.add(this.buildRemoveElementItem(path, userObject));

			return popup;
		}


		/// <summary>
		/// Builds the entry that hides element's graph in the graph pane; element is captured now,
		/// so the entry acts on the clicked node even if the selection changes before it is chosen.
		/// </summary>
		protected internal virtual JMenuItem buildHideGraphItem(
			EIGraphComponent element)
		{
			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("HIDE_GRAPH"));
			result.setToolTipText(this.properties.getValue("HIDE_GRAPH_HELP"));
			result.addActionListener(new HideGraphItemListener(this, element));

			return result;
		}

		/// <summary>
		/// Each nested listener keeps the outer listener only to reach its islander field at action
		/// time, plus the references it acts on, set once in its constructor.
		/// </summary>
		private class HideGraphItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private EIGraphComponent element;

			public HideGraphItemListener(ProjectStructureTreeListener outerInstance, EIGraphComponent element)
			{
				this.outerInstance = outerInstance;
				this.element = element;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				outerInstance.islander.getGraphPane().hideGraph(element);
			}
		}


		/// <summary>
		/// Counterpart of buildHideGraphItem, offered when the graph is not visible; it asks the
		/// graph pane to show element's graph.
		/// </summary>
		protected internal virtual JMenuItem buildViewGraphItem(
			EIGraphComponent element)
		{
			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("VIEW_GRAPH"));
			result.setToolTipText(this.properties.getValue("VIEW_GRAPH_HELP"));
			result.addActionListener(new ViewGraphItemListener(this, element));

			return result;
		}

		private class ViewGraphItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private EIGraphComponent element;

			public ViewGraphItemListener(ProjectStructureTreeListener outerInstance, EIGraphComponent element)
			{
				this.outerInstance = outerInstance;
				this.element = element;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				outerInstance.islander.getGraphPane().showGraph(element);
			}
		}


		/// <summary>
		/// The controller is looked up when the menu is built and held by the listener, so the new
		/// role goes to the framework the menu was opened on.
		/// </summary>
		protected internal virtual JMenuItem buildAddNewRoleItem(
			DialogicalFrameworkGraph dialogicalFramework)
		{
			DialogicalFrameworkController controller
				= this.islander.getIslanderProject()
				    .getControllerOf(dialogicalFramework);

			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_ROLE"));
			result.setToolTipText(this.properties.getValue("ADD_ROLE_HELP"));
			result.addActionListener(new AddNewRoleItemListener(this, controller));

			return result;
		}

		private class AddNewRoleItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private DialogicalFrameworkController controller;

			public AddNewRoleItemListener(ProjectStructureTreeListener outerInstance, DialogicalFrameworkController controller)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
			}

			/// <summary>
			/// Delegates entirely to the captured controller, with no dialog lookup or exception
			/// handling here.
			/// </summary>
			public virtual void actionPerformed(ActionEvent e)
			{
				controller.addNewRole();
			}
		}


		/// <summary>
		/// Builds the entry that creates a data type in ontology; the name offered in the dialog
		/// comes from controller.buildTypeName called with DATA_TYPE_PREFIX.
		/// </summary>
		protected internal virtual JMenuItem buildAddNewDataTypeItem(
			Ontology ontology)
		{
			OntologyController controller
				= this.islander.getIslanderProject()
				    .getControllerOf(ontology);

			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_DATA_TYPE"));
			result.setToolTipText(this.properties.getValue("ADD_DATA_TYPE_HELP"));
			result.addActionListener(new AddNewDataTypeItemListener(this, controller));

			return result;
		}

		private class AddNewDataTypeItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private OntologyController controller;

			public AddNewDataTypeItemListener(ProjectStructureTreeListener outerInstance, OntologyController controller)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				// The new type is edited in its dialog and joins the ontology when accepted; the
				// following helpers differ only in the kind of type.
				controller.addType(outerInstance.islander.getEditorsFactory().showDataTypeEditorDialog(controller.buildTypeName("DATA_TYPE_PREFIX"), controller.getOntology()));
			}
		}


		/// <summary>
		/// As buildAddNewDataTypeItem, with FUNCTION_TYPE_PREFIX passed to buildTypeName and the
		/// function-type bundle keys.
		/// </summary>
		protected internal virtual JMenuItem buildAddNewFunctionTypeItem(
			Ontology ontology)
		{
			OntologyController controller = this.islander.getIslanderProject().getControllerOf(ontology);
            JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_FUNCTION_TYPE"));
			result.setToolTipText(this.properties.getValue("ADD_FUNCTION_TYPE_HELP"));
			result.addActionListener(new AddNewFunctionTypeItemListener(this, controller));

			return result;
		}

		private class AddNewFunctionTypeItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private OntologyController controller;

			public AddNewFunctionTypeItemListener(ProjectStructureTreeListener outerInstance, OntologyController controller)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				controller.addType(outerInstance.islander.getEditorsFactory().showFunctionTypeEditorDialog(controller.buildTypeName("FUNCTION_TYPE_PREFIX"), controller.getOntology()));
			}
		}


		protected internal virtual JMenuItem buildAddNewEnumerationTypeItem(Ontology ontology)
		{
			OntologyController controller = this.islander.getIslanderProject().getControllerOf(ontology);
		    JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_ENUMERATION_TYPE"));
			result.setToolTipText(this.properties.getValue("ADD_ENUMERATION_TYPE_HELP"));
			result.addActionListener(new AddNewEnumerationTypeItemListener(this, controller));

			return result;
		}

		private class AddNewEnumerationTypeItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private OntologyController controller;

			public AddNewEnumerationTypeItemListener(ProjectStructureTreeListener outerInstance, OntologyController controller)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				controller.addType(outerInstance.islander.getEditorsFactory().showEnumerationTypeEditorDialog(controller.buildTypeName("ENUMERATION_TYPE_PREFIX"), controller.getOntology()));
			}
		}


		protected internal virtual JMenuItem buildAddNewExtendedTypeItem(
			Ontology ontology)
		{
			OntologyController controller = this.islander.getIslanderProject().getControllerOf(ontology);
			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_EXTENDED_TYPE"));
			result.setToolTipText(this.properties.getValue("ADD_EXTENDED_TYPE_HELP"));
			result.addActionListener(new AddNewExtendedTypeItemListener(this, controller));

			return result;
		}

		private class AddNewExtendedTypeItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private OntologyController controller;

			public AddNewExtendedTypeItemListener(ProjectStructureTreeListener outerInstance, OntologyController controller)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				controller.addType(outerInstance.islander.getEditorsFactory().showExtendedTypeEditorDialog(controller.buildTypeName("EXTENDED_TYPE_PREFIX"), controller.getOntology()));
			}
		}


		/// <summary>
		/// Builds the entry that creates a new parent for the data type child. It needs no window
		/// and catches nothing, so an exception from addNewParentTo leaves actionPerformed and
		/// reaches Swing's event dispatch.
		/// </summary>
		protected internal virtual JMenuItem buildAddNewParentItem(
			Ontology ontology, DataType child)
		{
			OntologyController controller = this.islander.getIslanderProject().getControllerOf(ontology);
		    JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_NEW_PARENT"));
			result.setToolTipText(this.properties.getValue("ADD_NEW_PARENT_HELP"));
			result.addActionListener(new AddNewParentDataTypeItemListener(this, controller, child));

			return result;
		}

		private class AddNewParentDataTypeItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private OntologyController controller;

			private DataType child;

			public AddNewParentDataTypeItemListener(ProjectStructureTreeListener outerInstance, OntologyController controller, DataType child)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
				this.child = child;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				controller.addNewParentTo(child);
			}
		}


		/// <summary>
		/// The menu item itself is handed to its listener, so the listener can find the component
		/// that holds it and pass it to controller.showAddParentDataTypeFor.
		/// </summary>
		protected internal virtual JMenuItem buildAddParentItem(
			Ontology ontology, DataType child)
		{
			OntologyController controller = this.islander.getIslanderProject().getControllerOf(ontology);
			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_PARENT"));
			result.setToolTipText(this.properties.getValue("ADD_PARENT_HELP"));
			result.addActionListener(new AddParentDataTypeItemListener(this, controller, result, child));

			return result;
		}

		private class AddParentDataTypeItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private OntologyController controller;
			private JMenuItem result;
			private DataType child;

			public AddParentDataTypeItemListener(ProjectStructureTreeListener outerInstance, OntologyController controller, JMenuItem result, DataType child)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
				this.result = result;
				this.child = child;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				// getRoot climbs the item's parent chain to its top-level component at the time of
				// the click. Exception here is java.lang.Exception through the using alias; such
				// exceptions from the lookup or the controller go to islander.handleException
				// instead of escaping the action.
				try
				{
					Component parent = SwingUtilities.getRoot(result);
					controller.showAddParentDataTypeFor(parent, child);
				}
				catch (Exception t)
				{
					outerInstance.islander.handleException(t);
				}
			}
		}


		/// <summary>
		/// Offered only when child already has parents; which parent goes is left to
		/// controller.showRemoveParentDataTypeFrom.
		/// </summary>
		protected internal virtual JMenuItem buildRemoveParentItem(
			Ontology ontology, DataType child)
		{
			OntologyController controller = this.islander.getIslanderProject().getControllerOf(ontology);
			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("REMOVE_PARENT"));
			result.setToolTipText(this.properties.getValue("REMOVE_PARENT_HELP"));
			result.addActionListener(new RemoveParentDataTypeItemListener(this, controller, result, child));

			return result;
		}

		private class RemoveParentDataTypeItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private OntologyController controller;
			private JMenuItem result;
			private DataType child;

			public RemoveParentDataTypeItemListener(ProjectStructureTreeListener outerInstance, OntologyController controller, JMenuItem result, DataType child)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
				this.result = result;
				this.child = child;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				try
				{
					Component parent = SwingUtilities.getRoot(result);
					controller.showRemoveParentDataTypeFrom(parent, child);
				}
				catch (Exception t)
				{
					outerInstance.islander.handleException(t);
				}
			}
		}


		/// <summary>
		/// Mirrors buildAddNewParentItem in the other direction: the clicked data type is the
		/// parent, and the controller adds a new child to it.
		/// </summary>
		protected internal virtual JMenuItem buildAddNewChildItem(Ontology ontology,
                                                                  DataType parent)
		{
			OntologyController controller = this.islander.getIslanderProject().getControllerOf(ontology);
            JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_NEW_CHILD"));
			result.setToolTipText(this.properties.getValue("ADD_NEW_CHILD_HELP"));
			result.addActionListener(new AddNewChildDataTypeItemListener(this, controller, parent));

			return result;
		}

		private class AddNewChildDataTypeItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private OntologyController controller;

			private DataType parent;

			public AddNewChildDataTypeItemListener(ProjectStructureTreeListener outerInstance, OntologyController controller, DataType parent)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
				this.parent = parent;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				controller.addNewChildTo(parent);
			}
		}


		/// <summary>
		/// Like buildAddParentItem, the item itself is passed along, so the listener can find its
		/// window for showAddChildDataTypeFor.
		/// </summary>
		protected internal virtual JMenuItem buildAddChildItem(
			Ontology ontology, DataType parent)
		{
			OntologyController controller = this.islander.getIslanderProject().getControllerOf(ontology);
		    JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_CHILD"));
			result.setToolTipText(this.properties.getValue("ADD_CHILD_HELP"));
			result.addActionListener(new AddChildDataTypeItemListener(this, controller, result, parent));

			return result;
		}

		private class AddChildDataTypeItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private OntologyController controller;
			private JMenuItem result;
			private DataType parent;

			public AddChildDataTypeItemListener(ProjectStructureTreeListener outerInstance, OntologyController controller, JMenuItem result, DataType parent)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
				this.result = result;
				this.parent = parent;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				try
				{
					Component c = SwingUtilities.getRoot(result);
					controller.showAddChildDataTypeFor(c, parent);
				}
				catch (Exception t)
				{
					outerInstance.islander.handleException(t);
				}
			}
		}


		/// <summary>
		/// Offered only when parent already has children.
		/// </summary>
		protected internal virtual JMenuItem buildRemoveChildItem(
			Ontology ontology, DataType parent)
		{
			OntologyController controller = this.islander.getIslanderProject().getControllerOf(ontology);
			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("REMOVE_CHILD"));
			result.setToolTipText(this.properties.getValue("REMOVE_CHILD_HELP"));
			result.addActionListener(new RemoveChildDataTypeItemListener(this, controller, result, parent));

			return result;
		}

		private class RemoveChildDataTypeItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private OntologyController controller;
			private JMenuItem result;
			private DataType parent;

			public RemoveChildDataTypeItemListener(ProjectStructureTreeListener outerInstance, OntologyController controller, JMenuItem result, DataType parent)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
				this.result = result;
				this.parent = parent;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				try
				{
					Component c = SwingUtilities.getRoot(result);
					controller.showRemoveChildDataTypeFrom(c, parent);
				}
				catch (Exception t)
				{
					outerInstance.islander.handleException(t);
				}
			}
		}


		/// <summary>
		/// The role overloads from here on repeat the six data-type entries with a
		/// DialogicalFrameworkGraph's controller and role-specific bundle keys; the compiler picks
		/// them by the static type of the first argument.
		/// </summary>
		protected internal virtual JMenuItem buildAddNewParentItem(
			DialogicalFrameworkGraph dialogicalFramework,
			Role child)
		{
			DialogicalFrameworkController controller
				= this.islander.getIslanderProject()
				    .getControllerOf(dialogicalFramework);

			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_NEW_ROLE_PARENT"));
			result.setToolTipText(this.properties.getValue("ADD_NEW_ROLE_PARENT_HELP"));
			result.addActionListener(new AddNewParentRoleItemListener(this, controller, child));

			return result;
		}

		private class AddNewParentRoleItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private DialogicalFrameworkController controller;

			private Role child;

			public AddNewParentRoleItemListener(ProjectStructureTreeListener outerInstance, DialogicalFrameworkController controller, Role child)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
				this.child = child;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				controller.addNewParentTo(child);
			}
		}


		/// <summary>
		/// Its listener uses the same window lookup and exception routing as the data-type
		/// listeners.
		/// </summary>
		protected internal virtual JMenuItem buildAddParentItem(
			DialogicalFrameworkGraph dialogicalFramework,
			Role child)
		{
			DialogicalFrameworkController controller
				= this.islander.getIslanderProject()
				    .getControllerOf(dialogicalFramework);

			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_ROLE_PARENT"));
			result.setToolTipText(this.properties.getValue("ADD_ROLE_PARENT_HELP"));
			result.addActionListener(new AddParentRoleItemListener(this, controller, result, child));

			return result;
		}

		private class AddParentRoleItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private DialogicalFrameworkController controller;
			private JMenuItem result;
			private Role child;

			public AddParentRoleItemListener(ProjectStructureTreeListener outerInstance, DialogicalFrameworkController controller, JMenuItem result, Role child)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
				this.result = result;
				this.child = child;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				try
				{
					Component parent = SwingUtilities.getRoot(result);
					controller.showAddParentRoleFor(parent, child);
				}
				catch (Exception t)
				{
					outerInstance.islander.handleException(t);
				}
			}
		}


		/// <summary>
		/// Offered only when child already has parents.
		/// </summary>
		protected internal virtual JMenuItem buildRemoveParentItem(
			DialogicalFrameworkGraph dialogicalFramework,
			Role child)
		{
			DialogicalFrameworkController controller
				= this.islander.getIslanderProject()
				    .getControllerOf(dialogicalFramework);

			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("REMOVE_ROLE_PARENT"));
			result.setToolTipText(this.properties.getValue("REMOVE_ROLE_PARENT_HELP"));
			result.addActionListener(new RemoveParentRoleItemListener(this, controller, result, child));

			return result;
		}

		private class RemoveParentRoleItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private DialogicalFrameworkController controller;
			private JMenuItem result;
			private Role child;

			public RemoveParentRoleItemListener(ProjectStructureTreeListener outerInstance, DialogicalFrameworkController controller, JMenuItem result, Role child)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
				this.result = result;
				this.child = child;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				try
				{
					Component parent = SwingUtilities.getRoot(result);
					controller.showRemoveParentRoleFrom(parent, child);
				}
				catch (Exception t)
				{
					outerInstance.islander.handleException(t);
				}
			}
		}


		/// <summary>
		/// The clicked role is the parent, and the controller adds a new child role to it.
		/// </summary>
		protected internal virtual JMenuItem buildAddNewChildItem(
			DialogicalFrameworkGraph dialogicalFramework,
			Role parent)
		{
			DialogicalFrameworkController controller
				= this.islander.getIslanderProject()
				    .getControllerOf(dialogicalFramework);

			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_NEW_ROLE_CHILD"));
			result.setToolTipText(this.properties.getValue("ADD_NEW_ROLE_CHILD_HELP"));
			result.addActionListener(new AddNewChildRoleItemListener(this, controller, parent));

			return result;
		}

		private class AddNewChildRoleItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private DialogicalFrameworkController controller;

			private Role parent;

			public AddNewChildRoleItemListener(ProjectStructureTreeListener outerInstance, DialogicalFrameworkController controller, Role parent)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
				this.parent = parent;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				controller.addNewChildTo(parent);
			}
		}


		protected internal virtual JMenuItem buildAddChildItem(
			DialogicalFrameworkGraph dialogicalFramework,
			Role parent)
		{
			DialogicalFrameworkController controller
				= this.islander.getIslanderProject()
				    .getControllerOf(dialogicalFramework);

			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("ADD_ROLE_CHILD"));
			result.setToolTipText(this.properties.getValue("ADD_ROLE_CHILD_HELP"));
			result.addActionListener(new AddChildRoleItemListener(this, controller, result, parent));

			return result;
		}

		private class AddChildRoleItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private DialogicalFrameworkController controller;
			private JMenuItem result;
			private Role parent;

			public AddChildRoleItemListener(ProjectStructureTreeListener outerInstance, DialogicalFrameworkController controller, JMenuItem result, Role parent)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
				this.result = result;
				this.parent = parent;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				try
				{
					Component c = SwingUtilities.getRoot(result);
					controller.showAddChildRoleFor(c, parent);
				}
				catch (Exception t)
				{
					outerInstance.islander.handleException(t);
				}
			}
		}


		/// <summary>
		/// Offered only when parent already has children.
		/// </summary>
		protected internal virtual JMenuItem buildRemoveChildItem(
			DialogicalFrameworkGraph dialogicalFramework,
			Role parent)
		{
			DialogicalFrameworkController controller
				= this.islander.getIslanderProject()
				    .getControllerOf(dialogicalFramework);

			JMenuItem result = new JMenuItem();
			result.setText(this.properties.getValue("REMOVE_ROLE_CHILD"));
			result.setToolTipText(this.properties.getValue("REMOVE_ROLE_CHILD_HELP"));
			result.addActionListener(new RemoveChildRoleItemListener(this, controller, result, parent));

			return result;
		}

		private class RemoveChildRoleItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private DialogicalFrameworkController controller;
			private JMenuItem result;
			private Role parent;

			public RemoveChildRoleItemListener(ProjectStructureTreeListener outerInstance, DialogicalFrameworkController controller, JMenuItem result, Role parent)
			{
				this.outerInstance = outerInstance;
				this.controller = controller;
				this.result = result;
				this.parent = parent;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				try
				{
					Component c = SwingUtilities.getRoot(result);
					controller.showRemoveChildRoleFrom(c, parent);
				}
				catch (Exception t)
				{
					outerInstance.islander.handleException(t);
				}
			}
		}


		/// <summary>
		/// Builds the remove entry, whose label is REMOVE_ELEMENT given the element's name as its
		/// single argument; elements that are not Named pass null.
		/// </summary>
		protected internal virtual JMenuItem buildRemoveElementItem(
			TreePath path, object element)
		{
			JMenuItem result = new JMenuItem();
			string name = null;
			if (element is Named)
			{
				name = ((Named)element).getName();
			}
			result.setText(this.properties.getValue("REMOVE_ELEMENT", new object[]{name}));
			result.setToolTipText(this.properties.getValue("REMOVE_ELEMENT_HELP"));
			// The path, not the element, is captured, so removeElement works out the cell and its
			// owning graph from the path when the entry is chosen.
			result.addActionListener(new RemoveElementItemListener(this, path));

			return result;
		}

		private class RemoveElementItemListener : ActionListener
		{
			private readonly ProjectStructureTreeListener outerInstance;

			private TreePath path;

			public RemoveElementItemListener(ProjectStructureTreeListener outerInstance, TreePath path)
			{
				this.outerInstance = outerInstance;
				this.path = path;
			}

			public virtual void actionPerformed(ActionEvent e)
			{
				outerInstance.removeElement(path);
			}
		}


		/// <summary>
		/// Changes the bundle's locale only when equalsLocale says it differs, so repeated calls
		/// with the same locale leave the bundle untouched.
		/// </summary>
		public virtual void setLocale(Locale locale)
		{
			if (!this.equalsLocale(locale))
			{
				this.properties.setLocale(locale);
			}
		}


		public virtual Locale getLocale()
		{
			return this.properties.getLocale();
		}


		/// <summary>
		/// Maps the new lead selection onto islander.setSelectedElement by path depth. Every path
		/// component read here is cast to ProjectTreeNode, so the tree model must be built from
		/// that type. For root, folder, ontology and type it passes the folder's and the type's
		/// objects; for root and folder, the root's and the folder's.
		/// </summary>
		public virtual void valueChanged(TreeSelectionEvent @event)
		{
			// A null lead path means the selection was cleared; no selection call is made then,
			// though focus is still requested below.
			if (@event.getNewLeadSelectionPath() != null)
			{
				TreePath selectedPath = @event.getNewLeadSelectionPath();

				int pathLength = selectedPath.getPathCount();
				// A one-node path is the root alone, and its object is passed as the single
				// selected element.
				if (pathLength == 1)
				{
					ProjectTreeNode node
						= (ProjectTreeNode) selectedPath.getLastPathComponent();
					this.islander.setSelectedElement(node.getUserObject());
				}
				else if (pathLength == 2)
				{
					ProjectTreeNode projectNode
						= (ProjectTreeNode) selectedPath.getPathComponent(0);
					ProjectTreeNode miscNode
						= (ProjectTreeNode) selectedPath.getPathComponent(1);
					this.islander.setSelectedElement(
						projectNode.getUserObject(), miscNode.getUserObject());
				}
				else if (pathLength >= 3)
				{
					// At depth three or more, the levels between component 1 and the last node are
					// not passed on.
					ProjectTreeNode miscNode
						= (ProjectTreeNode) selectedPath.getPathComponent(1);
					ProjectTreeNode node
						= (ProjectTreeNode) selectedPath.getLastPathComponent();
					this.islander.setSelectedElement(
						miscNode.getUserObject(), node.getUserObject());
				}
				else
				{
					this.islander.setSelectedElement(null);
				}
			}	
			
			// Runs for every selection event, including one that clears the selection.
			this.islander.requestFocusInTree();
		}


		/// <summary>
		/// Only key releases are acted on; press and typed events are ignored.
		/// </summary>
		public virtual void keyPressed(KeyEvent e)
		{
		}


		public virtual void keyTyped(KeyEvent e)
		{
		}


		/// <summary>
		/// Deletes on release of the Delete key. With no selection, getSelectionPath returns null
		/// and removeElement does nothing.
		/// </summary>
		public virtual void keyReleased(KeyEvent e)
		{
			if (e.getKeyCode() == KeyEvent.VK_DELETE)
			{
				this.removeElement(this.tree.getSelectionPath());
			}
		}


		/// <summary>
		/// Handled only for the popup trigger; see maybeShowPopup.
		/// </summary>
		public override void mousePressed(MouseEvent @event)
		{
			this.maybeShowPopup(@event);
		}


		/// <summary>
		/// The release half of the popup handling, needed on platforms that report the trigger on
		/// release.
		/// </summary>
		public override void mouseReleased(MouseEvent @event)
		{
			this.maybeShowPopup(@event);
		}
	}
}
