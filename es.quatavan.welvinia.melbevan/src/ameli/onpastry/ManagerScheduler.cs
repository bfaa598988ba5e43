/*
 * Returns the next transition and scene nodes as untyped objects, and has created, failed and
 * added callbacks that also take untyped objects.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
	
	
	public interface ManagerScheduler
	{
		void addedRemoteNode(object i);

		object nextTransitionNode();

		void createdTransitionIn(object i);

		void failedCreateTransitionIn(object i);

		object nextSceneNode();

		void createdSceneIn(object i);

		void failedCreateSceneIn(object i);
	}
}
