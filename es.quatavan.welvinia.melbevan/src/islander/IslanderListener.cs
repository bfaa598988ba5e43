using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.islander {
    /**
     * This interface perform the connections in the listeners that the GUI will have.
     * 
     * @date 20/06/2004
     * @version 1.0
     */
    public interface IslanderListener {
        /// <summary>
        /// Fired when one element is selected.
        /// </summary>
        void elementSelected(Islander islander, Object element);

        /// <summary>
        /// The two-object form carries a second element for context.
        /// </summary>
        void elementSelected(Islander islander, Object parentElement, Object element);
    }
}
