using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
	/// <summary>
	/// The rest of EInstitutionManager: the environments of the execution engine for a transition
	/// and for a scene (with its timeout timer), with the transition's manager.
	/// </summary>
	public abstract partial class EInstitutionManager
	{
		partial void buildTransitionManager(ConversationAttribute transition, PerformativeStructure ps, ref TransitionManager manager)
		{
			global::es.quatavan.welvinia.melbevan.ameli.kernel.transition.DefaultTransitionEnvironment environment = new global::es.quatavan.welvinia.melbevan.ameli.kernel.transition.DefaultTransitionEnvironment(transition, ps);
			manager = createTransitionManager(environment);
			if (manager != null)
			{
				// The manager starts informed before the environment gets its properties service
				// and norm engine.
				environment.setPropertiesService(manager);
				environment.setNormEngine(normEngine);
			}
		}

		partial void buildSceneEnvironment(CreateNodeEvent @event, ConversationAttribute scene, PerformativeStructure ps, MultipleProtocolNode node, SceneType type, ref SceneEnvironment environment, ref SceneTimeoutTimer timer)
		{
			global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.DefaultSceneTimeoutTimer sceneTimer = new global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.DefaultSceneTimeoutTimer();
			environment = new global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.DefaultSceneEnvironment(scene, ps, sceneTimer, node, type, @event);
			sceneTimer.setEnvironment(environment);
			timer = sceneTimer;
		}
	}
}
