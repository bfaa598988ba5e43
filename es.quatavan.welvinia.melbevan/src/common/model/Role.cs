using System; 
using System.Collections.Generic; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A role in a dialogical framework. It takes part in the parent and child hierarchy and
    /// carries properties.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.DFComponent", "es.quatavan.welvinia.melbevan.common.model.Propertyable", "es.quatavan.welvinia.melbevan.common.model.Extendible"})]
    public interface Role : DFComponent, Named, java.lang.Comparable, Describable, Propertyable, Extendible {
        /**
     * Returns a read-only list with the parent roles of this role. If the
     * list is empty this role is then considered as an external role.
     * 
     * @return a read-only list with the parent roles of this role
     * @see es.quatavan.welvinia.melbevan.common.model.Role#isExternal()
     */
        /* readonly */ java.util.List getParents();

        // A role check by name, which may take the hierarchy into account.
        bool isRole(String str);

        // The comment above links this to an empty parent list, but the setter can also set it
        // directly, so the two can disagree.
        bool isExternal();

        void setExternal(bool b);

        // The bool result tells whether the list changed. Keep the matching child link on the
        // parent in step.
        bool addParent(Role r);

        bool removeParent(Role r);

        void removeAllParents();

        /**
     * Returns a read-only list with the children roles of this role.
     * 
     * @return a read-only list with the children roles of this role
     */
        /* readonly */ java.util.List getChildren();

        // Like addParent, this updates only this side.
        bool addChild(Role r);

        bool removeChild(Role r);

        void removeAllChildren();

        // A role check by object, alongside the check by name.
        bool isRole(Role r);
    }

}
