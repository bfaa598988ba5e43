using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A named operation with arguments and a list of actions.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Named", "es.quatavan.welvinia.melbevan.common.model.Describable"})]
    public interface Operation : Named, java.lang.Comparable, Describable {
        /**
     * Returns a reference to a read-only list of operation arguments.
     *  
     * @return a read only list with the operation argumens
     */
        /* readonly */ java.util.List getArguments();

        /**
     * Returns a reference to the read-only list of actions to be executed when
     * this operation is invoked. By default a void Action.
     *
     * @return a read-only list with the actions defined in this operation
     */
        /* readonly */ java.util.List getActions();
    }
}
