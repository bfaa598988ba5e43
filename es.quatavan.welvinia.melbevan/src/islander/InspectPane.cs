/*
 * Listens for selections in the editor and shows the inspect pane that fits the selected element.
 * Every sub-pane is built once in the constructor and reused. On each selection the element and
 * its parent are stored, selectPane picks and refills a pane by type, and show lays out that pane,
 * an editor panel from selectEditor and, for describable elements, the description pane. The
 * element fields must be set before show runs, because show reads them to choose the editor.
 */
using System;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.inspectpane;

namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// Shows the inspect pane that matches the element selected in the Islander.
	/// </summary>
	[Serializable]
	public class InspectPane : javax.swing.JPanel, IslanderListener
	{
		protected internal Islander islander;
		/// <summary>
		/// Container of the selected element, such as the graph it sits in; null when the selection
		/// came without one.
		/// </summary>
		protected internal object parentElement;
		protected internal object element;
		internal InspectElectronicInstitutionPane eInstitutionPane;
		internal InspectDialogicalFrameworkPane dialogicalFrameworkPane;
		internal InspectRolePane rolePane;
		internal InspectRoleRelationPane roleRelationPane;
		internal InspectIllocutionSchemePane illocutionSchemePane;
		internal InspectNormPane normPane;
		internal InspectInnerTransitionPane innerTransitionPane;
		internal InspectProtocolNodePanel protocolNodePanel;
		internal InspectGraphNodePane graphNodePane;
		internal InspectGraphEdgePane graphEdgePane;
		internal InspectNamedPanel namedPanel;
		internal InspectDescriptionPane descriptionPane;
		/// <summary>
		/// Editor panels are built the first time selectEditor needs them and kept for later
		/// selections; only their model is replaced.
		/// </summary>
		internal es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel sceneArcEditor, sceneStateEditor, psArcEditor, tpArcEditor, propertiesEditor;

		/// <summary>
		/// Each sub-pane gets the window and this pane, so its dataUpdated can mark the project
		/// modified.
		/// </summary>
		public InspectPane(Islander islander) : base(new java.awt.BorderLayout())
		{
			this.islander = islander;
			eInstitutionPane = new InspectElectronicInstitutionPane(islander, this);
			dialogicalFrameworkPane = new InspectDialogicalFrameworkPane(islander, this);
			rolePane = new InspectRolePane(islander, this);
			roleRelationPane = new InspectRoleRelationPane(islander, this);
			illocutionSchemePane = new InspectIllocutionSchemePane(islander, this);
			normPane = new InspectNormPane(islander, this);
			innerTransitionPane = new InspectInnerTransitionPane(islander, this);
			protocolNodePanel = new InspectProtocolNodePanel(islander, this);
			graphNodePane = new InspectGraphNodePane(islander, this);
			graphEdgePane = new InspectGraphEdgePane(islander, this);
			namedPanel = new InspectNamedPanel(islander, this);
			descriptionPane = new InspectDescriptionPane(islander, this);
		}

		/// <summary>
		/// A selection without a parent passes null, so no branch of selectPane or selectEditor
		/// that needs a graph parent can match, and the element falls through to the later
		/// branches.
		/// </summary>
		public virtual void elementSelected(Islander islander, object element)
		{
			elementSelected(islander, null, element);
		}

		public virtual void elementSelected(Islander islander, object parentElement, object element)
		{
			// These are stored before show is called, because show reads them to choose the editor
			// and the description.
			this.parentElement = parentElement;
			this.element = element;
			show(selectPane(parentElement, element));
		}

		/// <summary>The editor of the element's actions, arcs or properties, its model set (null: none).</summary>
		protected internal virtual javax.swing.JComponent selectEditor(object parent, object element)
		{
			// The first matching branch wins. The scene arc and scene state branches reach their
			// element through controllers of the open project, so a project must be set.
			views.EditorsFactory factory = islander.getEditorsFactory();
			if (element is SceneArc && parent is SceneTypeGraph)
			{
				sceneArcEditor = sceneArcEditor ?? factory.buildSceneArcEditorPanel();
				sceneArcEditor.setModel(new views.SceneArcEditorPanelModel(islander.getIslanderProject().getControllerOf((SceneTypeGraph)parent).getControllerOf((SceneArc)element)));
				return sceneArcEditor;
			}
			if (element is SceneState && parent is SceneTypeGraph)
			{
				sceneStateEditor = sceneStateEditor ?? factory.buildSceneStateEditorPanel();
				sceneStateEditor.setModel(new views.SceneStateEditorPanelModel(islander.getIslanderProject().getControllerOf((SceneTypeGraph)parent).getControllerOf((SceneState)element)));
				return sceneStateEditor;
			}
			// This type is tested before the general performative structure arc, so an element
			// that matches both gets the transition-to-protocol editor.
			if (element is TransitionToProtocolArc && parent is PerformativeStructureGraph)
			{
				tpArcEditor = tpArcEditor ?? factory.buildTransitionToProtocolArcEditorPanel();
				tpArcEditor.setModel(new views.TransitionToProtocolArcEditorPanelModel(factory, (TransitionToProtocolArc)element, (PerformativeStructureGraph)parent, islander.getIslanderProject()));
				return tpArcEditor;
			}
			if (element is PerformativeStructureArc && parent is PerformativeStructureGraph)
			{
				psArcEditor = psArcEditor ?? factory.buildPerformativeStructureArcEditorPanel();
				psArcEditor.setModel(new views.PerformativeStructureArcEditorPanelModel(factory, (PerformativeStructureArc)element, (PerformativeStructureGraph)parent, islander.getIslanderProject()));
				return psArcEditor;
			}
			if (element is World)
			{
				propertiesEditor = propertiesEditor ?? factory.buildPropertyableEditorPanel();
				// A World is passed to the generic properties editor as Propertyable.
				propertiesEditor.setModel(new views.PropertyableEditorPanelModel(factory, (Propertyable)element));
				return propertiesEditor;
			}
			return null;
		}

		/// <summary>Fills the pane that inspects the element and returns it (null: none).</summary>
		protected internal virtual AbstractInspectPane selectPane(object parent, object element)
		{
			// Order decides the pane: the specific types come first and Named comes before
			// Describable, so an element of both kinds gets the named pane here and show adds the
			// description pane below it.
			if (element is ElectronicInstitution)
			{
				eInstitutionPane.updatePane((ElectronicInstitution)element);
				return eInstitutionPane;
			}
			if (element is DialogicalFramework)
			{
				dialogicalFrameworkPane.updatePane((DialogicalFramework)element);
				return dialogicalFrameworkPane;
			}
			if (element is Role && parent is DialogicalFrameworkGraph)
			{
				rolePane.updatePane((DialogicalFrameworkGraph)parent, (Role)element);
				return rolePane;
			}
			if (element is RoleRelation)
			{
				roleRelationPane.updatePane((RoleRelation)element);
				return roleRelationPane;
			}
			if (element is IllocutionScheme)
			{
				illocutionSchemePane.updatePane((IllocutionScheme)element);
				return illocutionSchemePane;
			}
			if (element is Norm)
			{
				normPane.updatePane((Norm)element);
				return normPane;
			}
			if (element is TransitionNode && parent is PerformativeStructureGraph)
			{
				innerTransitionPane.updatePane((PerformativeStructureGraph)parent, (TransitionNode)element);
				return innerTransitionPane;
			}
			if (element is ProtocolNode && parent is PerformativeStructureGraph)
			{
				protocolNodePanel.updatePane((PerformativeStructureGraph)parent, (ProtocolNode)element);
				return protocolNodePanel;
			}
			if (element is GraphNode && parent is GraphData)
			{
				graphNodePane.updatePane((GraphData)parent, (GraphNode)element);
				return graphNodePane;
			}
			if (element is GraphEdge && parent is GraphData)
			{
				graphEdgePane.updatePane((GraphData)parent, (GraphEdge)element);
				return graphEdgePane;
			}
			if (element is Named)
			{
				namedPanel.updatePane((Named)element);
				return namedPanel;
			}
			if (element is Describable)
			{
				descriptionPane.updatePane((Describable)element);
				return descriptionPane;
			}
			return null;
		}

		/// <summary>Shows the pane, under it the element's editor and its description.</summary>
		protected internal virtual void show(AbstractInspectPane pane)
		{
			// Children are removed on each call, so only the components for the current selection
			// remain; the revalidate and repaint calls below show the new layout.
			removeAll();
			if (pane != null)
			{
				add(pane, java.awt.BorderLayout.NORTH);
			}
			javax.swing.JComponent currentEditor = selectEditor(parentElement, element);
			if (currentEditor != null)
			{
				add(currentEditor, java.awt.BorderLayout.CENTER);
			}
			// The description pane is added at the bottom only when selectPane did not already
			// pick it, so the same pane is not placed twice.
			if (pane != descriptionPane && element is Describable)
			{
				descriptionPane.updatePane((Describable)element);
				add(descriptionPane, java.awt.BorderLayout.SOUTH);
			}
			revalidate();
			repaint();
		}

		/// <summary>Refills the shown pane from the selected element (the models changed).</summary>
		public virtual void reloadModels()
		{
			// With nothing selected there is nothing to refill, and the panel keeps its content.
			if (element != null)
			{
				show(selectPane(parentElement, element));
			}
		}

		protected InspectPane(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
