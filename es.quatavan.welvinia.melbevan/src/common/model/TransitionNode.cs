using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A synchronisation point between protocol nodes; the transition type sets how the incoming
    /// arcs are combined.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode"})]
    public interface TransitionNode : PerformativeStructureNode, PSComponent, Named, java.lang.Comparable, Describable {
        // Values for setTransitionType; other ints are not defined here.
        // Kept in a nested class: an interface of this target cannot hold constants.
        public static class __Fields {
            public const int OR = 1;
            public const int AND = 2;
            public const int ORX = 3;
        }
        int getTransitionType();

        void setTransitionType(int i);
    }
}
