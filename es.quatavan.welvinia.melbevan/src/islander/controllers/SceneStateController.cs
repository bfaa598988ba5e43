using sys = System;
using java.util;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.util;
using es.quatavan.welvinia.melbevan.islander.grapheditor.styler;

namespace es.quatavan.welvinia.melbevan.islander.controllers
{
	/// <summary>Controls a scene state of a scene type. (Functionality specific to Islander) </summary>
	public class SceneStateController : DefaultIslanderController
	{
		/// <summary>The <seealso cref="SceneTypeGraph"/> owner </summary>
		protected internal SceneTypeGraph sceneType;
		/// <summary>The <seealso cref="SceneState"/> controlled </summary>
		protected internal SceneState sceneState;
		/// <summary>Sets the sceneType. </summary>
		
		public virtual void setSceneType(SceneTypeGraph sceneType)
		{
			this.sceneType = sceneType;
		}
		/// <summary>Sets the sceneState. </summary>
		
		public virtual void setSceneState(SceneState sceneState)
		{
			this.sceneState = sceneState;
		}
		/// <summary>Gets the <seealso cref="SceneTypeComponentFactory"/>.
		/// 
		/// </summary>
		/// <returns> the factory
		///  </returns>
		/// <seealso cref= es.quatavan.welvinia.melbevan.common.model.SceneTypeComponentFactory </seealso>
		public virtual SceneTypeComponentFactory getSceneTypeComponentFactory()
		{
			return this.islander.getMELBEVANModelFactories().getSceneTypeComponentFactory();
		}
		
		/// <summary>
		/// Restyles the state's graph node so the view reflects the new flags or actions, then
		/// notifies listeners. The node can be absent from the graph data, in which case only the
		/// notification is sent.
		/// </summary>
		public virtual void fireStateModified()
		{
			GraphData data = sceneType.getGraphData();
			GraphNode node = data.getNodeByUserObject(sceneState);
			if (node != null)
			{
				SceneStyler.style(node);
			}
			// Listeners are told after styling, so anything they read from the node already
			// matches the state.
			elementModified(sceneType, sceneState);
		}

		/// <summary>Creates a new SceneStateController.
		/// 
		/// </summary>
		/// <param name="islander"> the <seealso cref="Islander"/> instance </param>
		/// <param name="sceneType"> the <seealso cref="SceneTypeGraph"/> owner of the scene state to be controled </param>
		/// <param name="sceneState"> the scene state to control
		///  </param>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneType"/>
		/// <seealso cref= islander.project.Institution </seealso>
		public SceneStateController(Islander islander, SceneTypeGraph sceneType, SceneState sceneState) : base(islander)
		{
			setSceneType(sceneType);
			setSceneState(sceneState);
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

		/// <summary>Gets the scene state.
		/// 
		/// </summary>
		/// <returns> the scene state
		///  </returns>
		/// <seealso cref= es.quatavan.welvinia.melbevan.common.model.SceneState </seealso>
		public virtual SceneState getSceneState()
		{
			return sceneState;
		}

		/// <summary>Gets the name of the scene state.
		/// 
		/// </summary>
		/// <returns> the the name
		///  </returns>
		/// <seealso cref="#getSceneState()"/>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.SceneState#getName()"/>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.Named"/>
		public virtual string getName()
		{
			return sceneState.getName();
		}

		/// <summary>Sets the name of the scene state.
		/// 
		/// </summary>
		/// <param name="name"> the new name of the scene state
		///  </param>
		/// <seealso cref="#getSceneState()"/>
		/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.Named"/>
		public virtual void setName(string name)
		{
			sceneState.setName(name);
			// Renaming notifies listeners but does not restyle the node, unlike the other setters,
			// which go through fireStateModified.
			elementModified(sceneType, sceneState);
		}

		/// <summary>Gets the number of SceneIOActions.
		/// 
		/// </summary>
		/// <returns> the number of SceneIOActions </returns>
		public virtual int getSceneIOActionsCount()
		{
			List actions = sceneState.getIOActions();
			return actions.size();
		}

		/// <summary>Gets a scene IO action.
		/// 
		/// </summary>
		/// <param name="index"> position in the list</param>
		/// <returns> the scene IO action </returns>
		public virtual SceneIOAction getSceneIOAction(int index)
		{
			List actions = sceneState.getIOActions();
			// An out-of-range index, including any index on an empty list, yields null instead of
			// an exception.
			if ((index < 0) || (index >= actions.size()))
				return null;
			SceneIOAction newIOAction = (SceneIOAction)actions.get(index);
			return newIOAction;
		}


		/// <summary>Adds a new SceneIOAction to the SceneState in the scene type.
		/// 
		/// </summary>
		/// <returns> The new SceneIOAction. </returns>
		public virtual SceneIOAction addNewSceneIOAction()
		{
			SceneIOAction newIOAction = getSceneTypeComponentFactory().buildSceneIOAction();
			List actions = sceneState.getIOActions();
			// New actions are always appended at the end of the state's action list.
			actions.add(newIOAction);
			fireStateModified();
			return newIOAction;
		}

		/// <summary>Removes a SceneIOAction from the SceneState.
		/// 
		/// </summary>
		/// <param name="index"> the index of the action to remove
		/// 
		/// </param>
		/// <returns> the removed IO action
		///  </returns>
		/// <seealso cref= es.quatavan.welvinia.melbevan.common.model.SceneIOAction
		/// @since 0.0.0.1 </seealso>
		public virtual SceneIOAction removeSceneIOAction(int index)
		{
			List actions = sceneState.getIOActions();
			// An invalid index returns null and fires no event, so listeners only hear of real
			// removals.
			if ((index < 0) || (index >= actions.size()))
				return null;
			SceneIOAction action = (SceneIOAction) actions.remove(index);
			fireStateModified();
			return action;
		}

		/// <summary>Try to move a SceneIOAction from a point to other in the list of SceneIOActions in the SceneState.
		/// 
		/// </summary>
		/// <param name="sourceIndex"> the index of the SceneIOAction to move
		/// @param targetIndex
		///            the index of the SceneIOAction where to copy
		/// 
		/// </param>
		/// <returns> true if the SceneIOAction was moved
		///  </returns>
		/// <seealso cref= es.quatavan.welvinia.melbevan.common.model.SceneIOAction
		/// @since 0.0.0.1 </seealso>
		public virtual bool moveSceneIOAction(int sourceIndex, int targetIndex)
		{
			List actions = sceneState.getIOActions();
			int actionsCount = actions.size();
			// Moving an item onto its own index counts as no move and returns false without firing
			// an event.
			if ((sourceIndex < 0) || (sourceIndex >= actionsCount) || (targetIndex < 0) || (targetIndex >= actionsCount) || (sourceIndex == targetIndex))
				return false;
			// The item is removed first, so targetIndex refers to the shortened list. Moving index
			// 0 to 2 in [A,B,C] gives [B,C,A].
			SceneIOAction sceneIOAction = (SceneIOAction) actions.remove(sourceIndex);
			actions.add(targetIndex, sceneIOAction);
			fireStateModified();
			return true;
		}
		/// <summary>Gets isInitialState from scene state.
		/// 
		/// </summary>
		/// <returns> true if scene state is initial state, false otherwise
		/// @since 1.1.1 </returns>
		public virtual bool isInitialState()
		{
			return sceneState.isInitialState();
		}

		/// <summary>Sets isInitialState. </summary>
		public virtual void setInitialState(bool isInitial)
		{
			// The flag goes through an int and back, so the value stored is exactly isInitial.
			int @in = (isInitial?1:0);
			sceneState.setInitialState(@in != 0);
			// Restyling runs here because the initial flag changes how SceneStyler draws the node.
			fireStateModified();
		}
		/// <summary>Gets isFinalState from scene state.
		/// 
		/// </summary>
		/// <returns> true if scene state is final state, false otherwise
		/// @since 1.1.1 </returns>
		public virtual bool isFinalState()
		{
			return sceneState.isFinalState();
		}

		/// <summary>Sets isFinalState. </summary>
		public virtual void setFinalState(bool isFinal)
		{
			int @in = (isFinal?1:0);
			sceneState.setFinalState(@in != 0);
			// Restyling runs here because the final flag changes how SceneStyler draws the node.
			fireStateModified();
		}
		/// <summary>Gets the DialogicalFramework controller of the dialogical framework of the scene type.
		/// 
		/// </summary>
		/// <returns> the dialogical framework controller
		///  </returns>
		/// <seealso cref= islander.controllers.DialogicalFrameworkController </seealso>
		public virtual DialogicalFrameworkController getDialogicalFrameworkController()
		{
			DialogicalFramework dialogicalFramework = sceneType.getDialogicalFramework();
			// Only a DialogicalFrameworkGraph has a project controller. Any other framework, or a
			// null one, yields null.
			if (dialogicalFramework is DialogicalFrameworkGraph)
			{
				DialogicalFrameworkGraph dialogicalFrameworkGraph = (DialogicalFrameworkGraph) dialogicalFramework;
				return islander.getIslanderProject().getControllerOf(dialogicalFrameworkGraph);
			}
			return null;
		}
	}
}
