using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A relation from a source role to a target role, typed by the constants below.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.DFComponent"})]
    public interface RoleRelation : DFComponent, Named, java.lang.Comparable, Describable {
        // Values for setRelationType; other ints are not defined here.
        // Kept in a nested class: an interface of this target cannot hold constants.
        public static class __Fields {
            public const int STATIC_SEPARATION_OF_DUTIES = 1;
            public const int DYNAMIC_SEPARATION_OF_DUTIES = 2;
        }

        Role getSource();

        void setSource(Role r);

        int getRelationType();

        void setRelationType(int i);

        Role getTarget();

        void setTarget(Role r);
    }

}
