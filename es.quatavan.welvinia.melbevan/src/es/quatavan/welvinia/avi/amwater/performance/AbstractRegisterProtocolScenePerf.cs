
/*
 * Defines the scene type name for the register protocol and the names of its four states, START,
 * W0, W1 and END, as constants; the class adds no behavior to ScenePerf.
 */
using java.util;
using IMap = java.util.Map;
using Iterator = java.util.Iterator;
using Set = java.util.Set;

using FunctionInstance = es.quatavan.welvinia.melbevan.common.model.FunctionInstance;

using java.lang;
using java.math;
using java.util.concurrent;

using SceneMessage = es.quatavan.welvinia.melbevan.ameli.content.SceneMessage;

using ScenePerf = es.quatavan.welvinia.melbevan.abuilder.layers.performance.ScenePerf;
using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;

namespace es.quatavan.welvinia.avi.amwater.performance
{
	public abstract class AbstractRegisterProtocolScenePerf : ScenePerf
	{
		public const string SCENE_TYPE_NAME = "RegisterProtocol";

		public const string END = "END";
		public const string START = "START";
		public const string W0 = "W0";
		public const string W1 = "W1";
	}
}
