using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// The world model of an electronic institution: a named, described component with properties.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.EIComponent", "es.quatavan.welvinia.melbevan.common.model.Propertyable"})]
    public interface World : EIComponent, Named, java.lang.Comparable, Describable, Propertyable {
    }
}
