using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// Carries a transition performance's requests (the scenes it may go to, the move to
	/// scenes) to the institution.
	/// </summary>
	public class TransitionController : PerformanceController
	{
		public TransitionController(EInstitutionController controller) : base(controller)
		{
		}

		public virtual void accessScenes(TransitionPerf performance)
		{
			if (controller != null)
			{
				controller.eInstitution.accessScenes(performance.getTransition());
			}
		}

		public virtual void goScenes(TransitionPerf performance, WayAttribute[] ways)
		{
			if (controller != null)
			{
				controller.eInstitution.moveToScenes(performance.getTransition(), ways);
			}
		}
	}
}
