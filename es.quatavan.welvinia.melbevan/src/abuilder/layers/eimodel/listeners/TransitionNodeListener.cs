/*
 * Extends PSNodeListener with callbacks for a TransitionNodeModel: scenes becoming available,
 * moves into a SceneModel or a sub PSModel, exit, and a failed move that carries WayAttribute
 * values and a Reason.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.listeners
{
	public interface TransitionNodeListener : 
		PSNodeListener
	{
			void accessScenesAvailable(TransitionNodeModel tnm);
			
			void movedToScene(TransitionNodeModel tnm, SceneModel sm);

			void movedToSubPS(TransitionNodeModel tnm, PSModel psm);
			
			void exited(TransitionNodeModel tnm);
			
			void moveToScenesFailed(TransitionNodeModel tnm, WayAttribute[] waarr, Reason r);
	}
}
