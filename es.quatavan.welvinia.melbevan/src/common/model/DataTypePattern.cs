using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Matches data type values one element at a time. Each key maps to its own TypePattern.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.TypePattern"})]
    public interface DataTypePattern : TypePattern, Pattern {
        String getConstructor();
        /**
     * By default, the constructor is "[ ]".
     * 
     * @param constructor the pttern of the constructor
     */
        void setConstructor(String str);
        /**
     * Returns an array with the keys of the elements of this DataTypePattern.
     * 
     * @return an array with the keys of the elements.
     */
        /* readonly */ String[] getElementKeys();

        // Gives null for a key that has no pattern.
        TypePattern getElementPattern(String key);

        void setElementPattern(String key, TypePattern pattern);

        // Returns the pattern that was removed.
        TypePattern removeElement(String key);
    }
}
