/*
 * An EIComponent, also Named, Comparable and Describable, that adds two String fields, a language
 * and a code, each with its own getter and setter.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.EIComponent"})]
    public interface Norm : EIComponent, Named, java.lang.Comparable, Describable {
        String getLanguage();

        String getCode();

        void setLanguage(String str);

        void setCode(String str);
    }
}
