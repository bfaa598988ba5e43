/*
 * One method: setLocale, which takes a java.util.Locale and returns a bool.
 */
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.islander {
    public interface IslanderComponent {
        bool setLocale(java.util.Locale l);
    }
}
