/*
 * Declares an abstract scene performance for the comm protocol. It carries its scene type name and
 * the START, END and W0 string labels.
 */
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;

namespace es.quatavan.welvinia.avi.assistance.performance
{
	public abstract class AbstractCommProtocolScenePerf : ScenePerf
	{
		
		public const string SCENE_TYPE_NAME = "CommProtocol";

		
		public const string END = "END";

		
		public const string START = "START";

		
		public const string W0 = "W0";
		
		
		public AbstractCommProtocolScenePerf()
		{
		}
	}
}
