using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A named illocution pattern kept in the institution, which scene messages refer to.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.IllocutionPattern", "es.quatavan.welvinia.melbevan.common.model.EIComponent"})]
    public interface IllocutionScheme : IllocutionPattern, Pattern, EIComponent, Named, java.lang.Comparable, Describable {
    }
}
