/*
 * Holds the constant scene type name and four state labels for the waiting protocol scene, which
 * subclasses such as the buyer wait and info class inherit.
 */
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.ameli.content;

using java.lang;

namespace es.quatavan.welvinia.avi.amwater.performance {
    public abstract class AbstractWaitingProtocolScenePerf : ScenePerf {

        public const string SCENE_TYPE_NAME = "WaitingProtocol";

        public const string END = "END";
        public const string START = "START";
        public const string W0 = "W0";
        public const string W1 = "W1";
    
    }

}
