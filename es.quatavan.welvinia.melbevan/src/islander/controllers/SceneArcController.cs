/*
 * Edits one arc of a scene type: its name and its ordered list of actions. Every change to the
 * actions goes through fireArcModified. That call restyles the arc's graph edge, if drawn, so its
 * label shows the new action names, and then tells views. A rename only tells views. The scene
 * type controller and formatter are looked up through the project at each call.
 */
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.formatters;
using es.quatavan.welvinia.melbevan.islander.grapheditor.styler;

namespace es.quatavan.welvinia.melbevan.islander.controllers
{
	/// <summary>
	/// Controller of one arc of a scene protocol: its name and its list of message and time-out
	/// actions (pattern: SceneStateController).
	/// </summary>
	public class SceneArcController : DefaultIslanderController
	{
		protected internal SceneTypeGraph sceneType;
		protected internal SceneArc sceneArc;

		public SceneArcController(Islander islander, SceneTypeGraph sceneType, SceneArc sceneArc) : base(islander)
		{
			this.sceneType = sceneType;
			this.sceneArc = sceneArc;
		}

		public virtual SceneTypeGraph getSceneType()
		{
			return sceneType;
		}

		public virtual SceneTypeComponentFactory getSceneTypeComponentFactory()
		{
			return islander.getMELBEVANModelFactories().getSceneTypeComponentFactory();
		}

		public virtual SceneTypeController getSceneTypeController()
		{
			return islander.getIslanderProject().getControllerOf(sceneType);
		}

		public virtual EInstitutionController getEInstitutionController()
		{
			return islander.getIslanderProject();
		}

		public virtual TypePatternToStringFormatter getTypePatternToStringFormatter()
		{
			return getSceneTypeController().getTypePatternToStringFormatter();
		}

		public virtual void fireArcModified()
		{
			// The edge is found by its user object. An arc not drawn in the graph is only reported
			// to views.
			GraphEdge edge = sceneType.getGraphData().getEdgeByUserObject(sceneArc);
			if (edge != null)
			{
				SceneStyler.style(edge);
			}
			elementModified(sceneType, sceneArc);
		}

		public virtual string getName()
		{
			return sceneArc.getName();
		}

		public virtual void setName(string name)
		{
			sceneArc.setName(name);
			elementModified(sceneType, sceneArc);
		}

		public virtual int getSceneArcActionsCount()
		{
			return sceneArc.getArcActions().size();
		}

		public virtual SceneArcAction getSceneArcAction(int index)
		{
			java.util.List actions = sceneArc.getArcActions();
			// An out-of-range index gives null rather than throwing; removeSceneArcAction does the
			// same.
			if (index < 0 || index >= actions.size())
			{
				return null;
			}
			return (SceneArcAction)actions.get(index);
		}

		public virtual SceneMessageAction addNewSceneMessageAction()
		{
			SceneMessageAction action = getSceneTypeComponentFactory().buildSceneMessageAction();
			sceneArc.getArcActions().add(action);
			fireArcModified();
			return action;
		}

		public virtual SceneTimeOutAction addNewSceneTimeOutAction()
		{
			SceneTimeOutAction action = getSceneTypeComponentFactory().buildSceneTimeOutAction();
			sceneArc.getArcActions().add(action);
			fireArcModified();
			return action;
		}

		public virtual SceneArcAction removeSceneArcAction(int index)
		{
			java.util.List actions = sceneArc.getArcActions();
			if (index < 0 || index >= actions.size())
			{
				return null;
			}
			SceneArcAction action = (SceneArcAction)actions.remove(index);
			fireArcModified();
			return action;
		}

		public virtual bool moveSceneArcAction(int sourceIndex, int targetIndex)
		{
			java.util.List actions = sceneArc.getArcActions();
			int count = actions.size();
			// Both indexes must be in range and different. For [a,b,c], moving 0 to 2 removes a,
			// giving [b,c], then inserts it at 2, giving [b,c,a]. Moving 2 to 0 gives [c,a,b].
			if (sourceIndex < 0 || sourceIndex >= count || targetIndex < 0 || targetIndex >= count || sourceIndex == targetIndex)
			{
				return false;
			}
			actions.add(targetIndex, actions.remove(sourceIndex));
			fireArcModified();
			return true;
		}

		public virtual void sortSceneArcActions()
		{
			// Sorts the actions in their natural order, so every action must be comparable with
			// the others or Collections.sort throws ClassCastException.
			java.util.Collections.sort(sceneArc.getArcActions());
			fireArcModified();
		}
	}
}
