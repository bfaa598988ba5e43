using sys = System;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.util;
using es.quatavan.welvinia.melbevan.islander.formatters;
using es.quatavan.welvinia.melbevan.islander.grapheditor.styler;

namespace es.quatavan.welvinia.melbevan.islander.controllers
{
	/// <summary>Controls a scene type. (Functionality specific to Islander) </summary>
	public class SceneTypeController : DefaultIslanderController, GraphEditorListener
	{
		/// <summary>The <seealso cref="SceneTypeGraph"/> controlled </summary>
		protected internal SceneTypeGraph sceneType;
		/// <summary>Controllers associated with model objects </summary>
		protected internal WeakHashMap controllers;

		/// <summary>Gets the <seealso cref="SceneStateController"/> associated with the <seealso cref="SceneState"/>.
		/// If there not exists a <seealso cref="SceneStateController"/> associated with the given
		/// <seealso cref="SceneState"/> a new <seealso cref="SceneStateController"/> associated with it will
		/// be created and returned.
		/// 
		/// </summary>
		/// <param name="state"> the SceneState to retrieve the <seealso cref="SceneStateController"/> </param>
		/// <returns> the <seealso cref="SceneStateController"/> assoaciated with the <seealso cref="SceneState"/> </returns>
		public virtual SceneStateController getControllerOf(SceneState state)
		{
			// Controllers are created lazily, one per state, and cached. The WeakHashMap lets an
			// entry go once its state is no longer referenced elsewhere.
			SceneStateController controller = (SceneStateController) controllers.get(state);
			if (controller == null)
			{
				controller = new SceneStateController(islander, sceneType, state);
				// Keys must be the same state objects the model holds, or a second controller gets
				// built for an equal state.
				controllers.put(state, controller);
			}
			return controller;
		}

		/// <summary>Gets the <seealso cref="SceneArcController"/> associated with the <seealso cref="SceneArc"/>.
		/// If there not exists a <seealso cref="SceneArcController"/> associated with the given
		/// <seealso cref="SceneArc"/> a new <seealso cref="SceneArcController"/> associated with the
		/// scene arc will be created and returned.
		/// 
		/// </summary>
		/// <param name="arc"> the SceneArc to retrieve the <seealso cref="SceneArcController"/> assoaciated
		///            with the <seealso cref="SceneArc"/> </param>
		/// <returns> the <seealso cref="SceneArcController"/> assoaciated with the
		///         <seealso cref="SceneArc"/> </returns>
		public virtual SceneArcController getControllerOf(SceneArc arc)
		{
			// Arcs share the controllers map with states, so the cast relies on the key being a
			// SceneArc.
			SceneArcController controller = (SceneArcController) controllers.get(arc);
			if (controller == null)
			{
				controller = new SceneArcController(islander, sceneType, arc);
				controllers.put(arc, controller);
			}
			return controller;
		}

		/// <summary>Creates a new SceneTypeController.
		/// 
		/// </summary>
		/// <param name="islander"> the <seealso cref="Islander"/> instance </param>
		/// <param name="sceneType"> the <seealso cref="SceneTypeGraph"/> controlled
		///  </param>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneType"/>
		/// <seealso cref= islander.project.Institution </seealso>
		public SceneTypeController(Islander islander, SceneTypeGraph sceneType) : base(islander)
		{
			// The map must exist before any getControllerOf call. It starts empty.
			controllers = new WeakHashMap();
			setSceneType(sceneType);
		}
		/// <summary>Sets the scene type. </summary>
		public virtual void setSceneType(SceneTypeGraph sceneType)
		{
			this.sceneType = sceneType;
		}

		/// <summary>Adds a new SceneState to the user (type or instance) scene type.
		/// 
		/// </summary>
		/// <returns> the new SceneState
		///  </returns>
		/// <seealso cref= islander.project.Institution </seealso>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneState">
		///  </seealso>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneType"/> </seealso>
		public virtual SceneState addNewSceneState(string prefix)
		{
			// Get or build a new valid name.
			List states = sceneType.getStates();
			// buildName takes the existing states so the generated name does not collide with
			// them.
			string name = buildName(states, prefix);
			// Build a new state with the name.
			SceneState newSceneState = getSceneTypeComponentFactory().buildSceneState(name);

			// Add the new node to the state graph.
			GraphData modelStateData = sceneType.getGraphData();
			// The node is added to the graph before the state joins the model list. A null result
			// therefore leaves the model untouched.
			GraphNode stateNode = modelStateData.addNodeOnTop(newSceneState);
			// Maximum number of nodes reached!
			if (stateNode == null)
			{
				// The graph refused a new node, so nothing was added and no event fires.
				return null;
			}
			// Style the new node.
			SceneStyler.style(stateNode);
			// Link the new node with the state.
			states.add(newSceneState);
			// Fire the stateModified event on the existing listeners.
			elementAddedTo(sceneType, newSceneState);
			// The returned state already has a styled node and listeners have been notified.
			return newSceneState;
		}

		/// <summary>Gets the <seealso cref="SceneTypeComponentFactory"/>.
		/// 
		/// </summary>
		/// <returns> the factory
		///  </returns>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneTypeComponentFactory"/>
		public virtual SceneTypeComponentFactory getSceneTypeComponentFactory()
		{
			return this.islander.getMELBEVANModelFactories().getSceneTypeComponentFactory();
		}
		
		/// <summary>Discover if a SceneState is present in a SceneArc.
		/// 
		/// </summary>
		/// <param name="sceneState"> the state to discover
		/// </param>
		/// <returns> true if SceneState is present in a SceneArc, false otherwise </returns>
		protected internal virtual bool isInASceneArc(SceneState sceneState)
		{
			// The arcs list may be null or empty, in which case the state counts as unconnected.
			List arcs = sceneType.getArcs();
			if ((arcs != null) && !arcs.isEmpty())
			{
				int arcsSize = arcs.size();
				for (int i = 0; i < arcsSize; i++)
				{
					SceneArc sceneArc = (SceneArc) arcs.get(i);
					// Matching is by reference, so only the very same state object counts as
					// connected.
					if ((sceneArc.getSourceState() == sceneState) || (sceneArc.getTargetState() == sceneState))
						return true;
				}
			}
			return false;
		}

		/// <summary>Removes a SceneArc from the user (type or instance) scene type.
		/// 
		/// </summary>
		/// <param name="sceneArc"> the SceneArc
		/// </param>
		/// <returns> true if the SceneArc was removed
		///  </returns>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneArc"/>
		/// <seealso cref= islander.project.Institution </seealso>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneType"/>
		public virtual bool removeSceneArc(SceneArc sceneArc)
		{
			if (sceneArc == null)
				return false;
			List arcs = sceneType.getArcs();
			// An arc absent from the model returns false with no side effects.
			if (!arcs.remove(sceneArc))
				return false;
			// Endpoints are cleared after the arc leaves the model so it no longer holds its
			// states.
			sceneArc.setSourceState(null);
			sceneArc.setTargetState(null);
			GraphData modelArcsData = sceneType.getGraphData();
			GraphEdge edge = modelArcsData.getEdgeByUserObject(sceneArc);
			if (edge != null)
			{
				// The edge is removed from the graph data only if it is found there. The model
				// removal stands either way.
				modelArcsData.removeEdge(edge.getId());
			}
			elementRemovedFrom(sceneType, sceneArc);
			return true;
		}
		/// <summary>Gets the scene type.
		/// 
		/// </summary>
		/// <returns> the scene type
		///  </returns>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneType"/>
		/// <seealso cref= islander.project.Institution </seealso>
		public virtual SceneTypeGraph getSceneType()
		{
			return sceneType;
		}

		/// <summary>Gets the <seealso cref="PatternFactory"/>.
		/// 
		/// </summary>
		/// <returns> the factory
		///  </returns>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.PatternFactory"/>
		public virtual PatternFactory getPatternFactory()
		{
			return this.islander.getMELBEVANModelFactories().getPatternFactory();
		}

		/// <summary>Adds a new SceneState to the user (type or instance) scene type.
		/// 
		/// </summary>
		/// <returns> the new SceneState
		/// </returns>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneState"/>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneType"/>
		/// <seealso cref= islander.project.Institution </seealso>
		public virtual SceneState addNewSceneState()
		{
			// The locale prefix is used as the base for generated state names.
			return addNewSceneState(getLocaleResources().getValue("SCENE_STATE_PREFIX"));
		}

		/// <summary>Adds a new {@code GraphNode} to the model.
		/// 
		/// </summary>
		/// <param name="node">
		///            The {@code GraphNode} to add. </param>
		/// <returns> The just added {@code GraphNode}. </returns>
		public virtual GraphNode addNode(GraphNode node)
		{
			// A null node or an unset scene type returns null and adds nothing.
			if ((node == null) || (sceneType == null))
				return null;
			string prefix = getLocaleResources().getValue("SCENE_STATE_PREFIX");
			List states = sceneType.getStates();
			string name = buildName(states, prefix);
			SceneState newState = getSceneTypeComponentFactory().buildSceneState(name);
			// The node gets its state before the state joins the model list. Unlike
			// addNewSceneState, this path does not add the node to the graph data itself.
			node.setUserObject(newState);
			states.add(newState);
			// Style the new node.
			SceneStyler.style(node);
			elementAddedTo(sceneType, newState);
			return node;
		}

		/// <summary>Removes a SceneState from the scene type.
		/// 
		/// </summary>
		/// <param name="sceneState">
		///            The SceneState to remove. </param>
		/// <returns> true if the state was removed, false otherwise </returns>
		public virtual bool removeSceneState(SceneState sceneState)
		{
		// Delete a state.
		// State does not exists? State used in a scenario arc? Return false.
		if ((sceneState == null) || isInASceneArc(sceneState))
			return false;
		// A state still used as an arc endpoint is rejected before this point, so removal never
		// leaves arcs pointing at a missing state.
		List states = sceneType.getStates();
		if (!states.remove(sceneState))
			return false;
		// The IO actions are cleared before the node is removed and listeners are notified.
		List ioActions = sceneState.getIOActions();
		if (ioActions != null)
			ioActions.clear();
		GraphData modelStateData = sceneType.getGraphData();
		GraphNode stateNode = modelStateData.getNodeByUserObject(sceneState);
		if (stateNode != null)
			modelStateData.removeNode(stateNode.getId());
		elementRemovedFrom(sceneType, sceneState);
		return true;
		}
		/// <summary>Removes a {@code GraphNode} from the model.
		/// 
		/// </summary>
		/// <param name="node">
		///            The {@code GraphNode} to remove. </param>
		/// <returns> true if node was removed, false otherwise </returns>
		public virtual bool removeNode(GraphNode node)
		{
			// The guard returns true, not false, for null input, a non-state node, or a state
			// still linked by arcs. No model change happens in those cases.
			if ((node == null) || (sceneType == null) || !(node.getUserObject() is SceneState) || isInASceneArc((SceneState) node.getUserObject()))
				return true;

			// Delete a state.
			SceneState sceneState = (SceneState) node.getUserObject();
			List states = sceneType.getStates();
			// We only perform actions on states inside the scene state data model. We do not use the scene state model.
			if (!states.remove(sceneState))
				return false;
			List ioActions = sceneState.getIOActions();
			if (ioActions != null)
				ioActions.clear();
			// The node is detached from the state. Graph removal of the node itself happens
			// outside this method.
			node.setUserObject(null);
			elementRemovedFrom(sceneType, sceneState);
			return true;
		}

		/// <summary>Adds a new {@code GraphEdge} to the model.
		/// 
		/// </summary>
		/// <param name="sourceNode"> the source {@code GraphNode} </param>
		/// <param name="targetNode"> the target {@code GraphNode} </param>
		/// <param name="edge">
		///            The {@code GraphEdge} to add. </param>
		public virtual GraphEdge addEdge(GraphNode sourceNode, GraphNode targetNode, GraphEdge edge)
		{
			// Both endpoints must carry SceneStates, otherwise no arc is created and null is
			// returned.
			if ((sourceNode == null) || (targetNode == null) || (edge == null) || !(sourceNode.getUserObject() is SceneState) || !(targetNode.getUserObject() is SceneState))
				return null;
			StringBuffer buffer = new StringBuffer();
			SceneState sourceState = (SceneState) sourceNode.getUserObject();
			SceneState targetState = (SceneState) targetNode.getUserObject();
			buffer.append(sourceState.getName());
			buffer.append(" - ");
			buffer.append(targetState.getName());
			List arcs = sceneType.getArcs();
			// The arc name is built from "source - target" and made unique among the existing arcs
			// by buildName.
			string name = buildName(arcs, buffer.ToString());
			SceneArc sceneArc = getSceneTypeComponentFactory().buildSceneArc();
			sceneArc.setName(name);
			sceneArc.setSourceState(sourceState);
			sceneArc.setTargetState(targetState);
			edge.setUserObject(sceneArc);
			// The edge is bound to the arc before the arc joins the model, so listeners notified
			// below see a complete edge.
			arcs.add(sceneArc);
			// Style the new edge.
			SceneStyler.style(edge);
			elementAddedTo(sceneType, sceneArc);
			return edge;
		}

		/// <summary>Removes a {@code GraphEdge} from the model.
		/// 
		/// </summary>
		/// <param name="edge">
		///            The {@code GraphEdge} to remove. </param>
		/// <returns> true if edge was removed, false otherwise </returns>
		public virtual bool removeEdge(GraphEdge edge)
		{
			// The guard returns true for a null edge, an unset scene type, or an edge not bound to
			// a SceneArc, without touching the model.
			if ((edge == null) || (sceneType == null) || !(edge.getUserObject() is SceneArc))
				return true;
			SceneArc sceneArc = (SceneArc) edge.getUserObject();
			// removeSceneArc fire the elementRemovedFrom event. 
			if (!removeSceneArc(sceneArc))
				return false;
			sceneArc.setSourceState(null);
			sceneArc.setTargetState(null);
			return true;
		}

		/// <summary>Gets the SceneType DialogicalFrameworks.
		/// 
		/// </summary>
		/// <returns> the SceneType DialogicalFrameworks.
		///  </returns>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.DialogicalFramework"/>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneType"/>
		/// <seealso cref= islander.project.Institution </seealso>
		public virtual DialogicalFramework getDialogicalFramework()
		{
			return sceneType.getDialogicalFramework();
		}

		/// <summary>Sets the SceneType DialogicalFramework.
		/// 
		/// </summary>
		/// <returns> the DialogicalFrameworkController.
		/// </returns>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.DialogicalFramework"/>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneType"/>
		/// <seealso cref= islander.project.Institution </seealso>
		public virtual DialogicalFrameworkController setDialogicalFramework(DialogicalFramework dialogicalFramework)
		{
			sceneType.setDialogicalFramework(dialogicalFramework);
			// The framework is stored before this check, so a non-graph framework is still set but
			// returns a null controller.
			if (dialogicalFramework is DialogicalFrameworkGraph)
			{
				DialogicalFrameworkGraph dialogicalFrameworkGraph = (DialogicalFrameworkGraph) dialogicalFramework;
				return islander.getIslanderProject().getControllerOf(dialogicalFrameworkGraph);
			}
			return null;
		}

		/// <summary>Gets the name of the scene type.
		/// 
		/// </summary>
		/// <returns> the name of the SceneType
		/// </returns>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneType"/>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.Named"/>
		public virtual string getName()
		{
			return sceneType.getName();
		}

		/// <summary>Sets the name of the scene type.
		/// 
		/// </summary>
		/// <param name="name"> the new name of the scene type
		/// </param>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneType"/>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.Named"/>
		public virtual void setName(string name)
		{
			sceneType.setName(name);
			// A scene type rename is reported against the institution that contains it, not
			// against the scene type.
			elementModified(islander.getIslanderProject().getEInstitution(), sceneType);
		}

		/// <summary>Gets the number of role constraints.
		/// 
		/// </summary>
		/// <returns> the number of role constraints </returns>
		public virtual int getRoleConstraintsCount()
		{
			List roleConstraints = sceneType.getRoleConstraints();
			return roleConstraints.size();
		}

		/// <summary>Gets a role constraint.
		/// 
		/// </summary>
		/// <param name="index"> position in the list</param>
		/// <returns> the role constraint </returns>
		public virtual RoleConstraint getRoleConstraint(int index)
		{
			List roleConstraints = sceneType.getRoleConstraints();
			if ((index < 0) || (index >= roleConstraints.size()))
				return null;
			RoleConstraint roleConstraint = (RoleConstraint)roleConstraints.get(index);
			return roleConstraint;
		}


		/// <summary>Adds a new RoleConstraint to the user (type or instance) data for the role constraints.
		/// 
		/// </summary>
		/// <returns> The new RoleConstraint. </returns>
		public virtual RoleConstraint addNewRoleConstraint()
		{
			RoleConstraint roleConstraint = getSceneTypeComponentFactory().buildRoleConstraint();
			List roleConstraints = sceneType.getRoleConstraints();
			// Role constraint changes fire no events, unlike state and arc changes.
			roleConstraints.add(roleConstraint);
			return roleConstraint;
		}

		/// <summary>Removes a role constraint from the SceneType.
		/// 
		/// </summary>
		/// <param name="index"> the index of the constraint to remove
		/// 
		/// </param>
		/// <returns> the removed role constraint
		///  </returns>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.RoleConstraint"/>
		/// @since 0.0.0.5 </seealso>
		public virtual RoleConstraint removeRoleConstraint(int index)
		{
			List roleConstraints = sceneType.getRoleConstraints();
			if ((index < 0) || (index >= roleConstraints.size()))
				return null;
			// An invalid index returns null and removes nothing.
			RoleConstraint roleConstraint = (RoleConstraint) roleConstraints.remove(index);
			return roleConstraint;
		}


		/// <summary>Try to move a role constraint from a point to other in the list of role constraint in the SceneType.
		/// 
		/// </summary>
		/// <param name="sourceIndex"> the index of the role constraint to move
		/// @param targetIndex
		///            the index of the role constraint where to copy
		/// 
		/// </param>
		/// <returns> true if the constraint was moved
		///  </returns>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.RoleConstraint"/>
		/// @since 0.0.0.5 </seealso>
		public virtual bool moveRoleConstraint(int sourceIndex, int targetIndex)
		{
			List roleConstraints = sceneType.getRoleConstraints();
			int roleConstraintsCount = roleConstraints.size();
			// Same move rule as for IO actions: both indexes must be in range and must differ.
			if ((sourceIndex < 0) || (sourceIndex >= roleConstraintsCount) || (targetIndex < 0) || (targetIndex >= roleConstraintsCount) || (sourceIndex == targetIndex))
				return false;
			// Removing first shifts the indexes, so targetIndex refers to the shortened list.
			RoleConstraint roleConstraint = (RoleConstraint) roleConstraints.remove(sourceIndex);
			roleConstraints.add(targetIndex, roleConstraint);
			return true;
		}

		/// <summary>Sort role constraints alphabetically by agent type and 
		/// cardinality.
		/// 
		/// @since 0.0.0.1
		/// </summary>
		public virtual void sortRoleConstraints()
		{
			List roleConstraints = sceneType.getRoleConstraints();
			RoleConstraintComparator comparator = new RoleConstraintComparator();
			// Sorting is in place on the model's own list and fires no event. Collections.sort is
			// stable, so constraints the comparator treats as equal keep their relative order.
			java.util.Collections.sort(roleConstraints, comparator);
		}

		/// <summary>Gets the type pattern printer.
		/// 
		/// </summary>
		/// <returns> the type pattern printer </returns>
		public virtual TypePatternToStringFormatter getTypePatternToStringFormatter()
		{
			DialogicalFramework dialogicalFramework = sceneType.getDialogicalFramework();
			// A framework whose language is 2 gets the Lisp formatter. A null framework, or any
			// other language value, gets the Prolog formatter.
			if ((dialogicalFramework != null) && (dialogicalFramework.getLanguage() == 2))
				return new TypePatternToStringLispFormatter(this.islander.getMELBEVANModelFactories().getPatternFactory(), this.islander.getMELBEVANModelFactories().getInstanceFactory());
			return new TypePatternToStringPrologFormatter(this.islander.getMELBEVANModelFactories().getPatternFactory(), this.islander.getMELBEVANModelFactories().getInstanceFactory());
		}

	}
}
