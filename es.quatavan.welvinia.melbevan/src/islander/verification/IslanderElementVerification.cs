/*
 * One method: verify, which returns a raw java.util.List whose elements are untyped.
 */
using System.Collections.Generic;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.islander.verification {
    public interface IslanderElementVerification {
        java.util.List verify();
    }
}
