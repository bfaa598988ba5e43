/*
 * A single String text description that implementers expose through a getter and a setter.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    public interface Describable {
        String getTextDescription();

        void setTextDescription(String str);
    }
}
