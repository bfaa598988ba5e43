using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {

    /// <summary>
    /// A structured type with keyed elements and parent and child links. It is both Extendible and
    /// Operationable.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.NamedType", "es.quatavan.welvinia.melbevan.common.model.Describable", "es.quatavan.welvinia.melbevan.common.model.Extendible", "es.quatavan.welvinia.melbevan.common.model.Operationable"})]
    public interface DataType : NamedType, Type, Named, java.lang.Comparable, Describable, Extendible, Operationable {
        // The constructor text used to write values of this type.
        String getConstructor();
        void setConstructor(String str);
        /**
     * Returns a read-only array with the element keys in this type.
     * 
     * @return a read-only array with the element keys in this type. If there
     *         are no element keys then the array is empty.
     */
        /* readonly */ String[] getKeys();

        /**
         * Returns the DataTypeElement with the given key.
         * 
         * @param key the String with the key of the DataTypeElement to return
         * @return the DataTypeElement with the given key or null if and only if
         *          there is no element with the given key.
         */
        DataTypeElement getElement(String key);
        /**
     * Returns the parent data types
     * 
     * @return a read-only list with the parent data types of this data type
     */
        /* readonly */ java.util.List getParents();

        // The bool result tells whether the parent list changed, so a duplicate add can come back
        // false. Keep the matching child link on the other type in step.
        bool addParent(DataType dt);

        bool removeParent(DataType dt);

        // Clears only this type's own parent list.
        void removeAllParents();
        /**
     * Returns all the elements of this data type
     */
        /* readonly */ java.util.List getElements();
        /**
     * Returns the children data types
     * 
     * @return a read-only list with the children data types of this data type
     */
        /* readonly */ java.util.List getChildren();

        // Like addParent, this changes only this side of the link.
        bool addChild(DataType dt);

        bool removeChild(DataType dt);

        void removeAllChildren();
        // Tells whether a key is defined; it may cover inherited elements.
        bool isDefined(String str);
    }
}
