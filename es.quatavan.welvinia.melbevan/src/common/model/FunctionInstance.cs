using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A call of a function type with arguments in order.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Named"})]
    public interface FunctionInstance : Named, java.lang.Comparable {
        /**
     * This method gives access to the array with the arguments of this FunctionInstance.
     * <p>
     * Notice that the array must <b>NOT</b> be changed by the client method.
     * This applies also to all the arguments inside the array.
     * 
     * @return an array with the arguments of this FunctionInstance. If there are no
     *         arguments then an empty array is returned.
     * 
     */
        /* readonly */ Object[] getArguments();

        // Equals getArguments().length.
        int getArgumentsCount();

        // Index i starts at 0 and must be below getArgumentsCount.
        Object getArgument(int i);

        void addArgument(Object obj);

        // Inserts at index i and moves the later arguments along.
        void addArgument(int i, Object obj);

        // Removes the given object and reports whether it was there.
        bool removeArgument(Object obj);

        // Removes by position and returns the removed argument.
        Object removeArgument(int i);
    }
}
