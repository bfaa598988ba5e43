using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Base of every pattern: agent, illocution and type patterns.
    /// </summary>
    public interface Pattern {
    }
}
