/*
 * A TransitionPerf whose launched step calls base.goScenes with ways fixed at construction: null,
 * one way by scene name, a given array, or one way by conversation id.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	public class DefaultTransitionPerf : TransitionPerf
	{
		protected internal WayAttribute[] ways;

		public DefaultTransitionPerf()
		{
			this.ways = null;
		}

		public DefaultTransitionPerf(string name)
		{
			WayAttribute wayAttribute = new WayAttribute();
			wayAttribute.setSceneName(name);
			this.ways = new WayAttribute[]
			{
				wayAttribute
			};
		}

		public DefaultTransitionPerf(WayAttribute[] ways)
		{
			this.ways = ways;
		}

		public DefaultTransitionPerf(long instance)
		{
			WayAttribute wayAttribute = new WayAttribute();
			wayAttribute.addConversationId(instance);
			this.ways = new WayAttribute[]
			{
				wayAttribute
			};
		}

		/// <summary>
		/// Passes ways unchanged, including null from the no-argument constructor.
		/// </summary>
		public override void launched()
		{
			base.goScenes(this.ways);
		}
	}
}
