/*
 * Declares an abstract scene performance for the assistance protocol. It fixes the scene type name
 * and the START, END, W0 and W1 string labels that subclasses inherit.
 */
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;

namespace es.quatavan.welvinia.avi.assistance.performance
{
	public abstract class AbstractAssistanceProtocolScenePerf : ScenePerf
	{
		
		public const string SCENE_TYPE_NAME = "AssistanceProtocol";

		
		public const string END = "END";

		
		public const string START = "START";

		
		public const string W0 = "W0";

		
		public const string W1 = "W1";
		
		
		public AbstractAssistanceProtocolScenePerf()
		{
		}
	}
}
