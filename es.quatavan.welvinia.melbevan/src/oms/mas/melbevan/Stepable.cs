/*
 * One method: step, with no arguments and no result.
 */
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan {
    public interface Stepable {
        void step();

    }
}
