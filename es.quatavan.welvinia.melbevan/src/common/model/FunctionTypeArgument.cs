using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /**
     * An artity is a type.
     * 
     * @data 14/07/2005
     * @version 1.0
     */
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Type", "es.quatavan.welvinia.melbevan.common.model.ListableType"})]
    public interface FunctionTypeArgument : Type, ListableType {
        /**
     * Sets whether this field must have a value or not.
     * 
     * @param required true if this field must have a value, false otherwise
     */
        void setRequired(bool b);

        /**
     * Returns whether this field must have a value or not.
     * 
     * @return true if this field must have a value, false otherwise
     */
        bool isRequired();

        /**
     * Returns the default value of this element.
     * 
     * @return the default value of the element
     */
        Object getDefaultValue();

        /**
     * Sets the default value for this element.
     * 
     * @param obj the new default value
     */
        void setDefaultValue(Object obj);
    }
}
