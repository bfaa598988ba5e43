using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;

namespace es.quatavan.welvinia.avi.amwater.performance
{
    /// <summary>
    /// A TW rights demand. Buyer, quantity, rights destination and id are stored as named elements
    /// of the data type. The assigned quantity and the satisfied flag are plain fields outside the
    /// elements.
    /// </summary>
    public class TWRDemand : DataTypeInstanceImpl
    {

        /// <summary>
        /// The identifier
        /// </summary>
        public const string CONSTRUCTOR_IDENTIFIER = "newTWRDemand";
        /// <summary>
        /// The id
        /// </summary>
        public const string ID = "id";
        /// <summary>
        /// The buyer id
        /// </summary>
        public const string BUYER = "buyer";
        /// <summary>
        /// The quantity
        /// </summary>
        public const string QUANTITY = "quantity";
        /// <summary>
        /// The rights destination
        /// </summary>
        public const string RIGHTS_DESTINATION = "rightsDestination";


        /// <summary>
        /// Stays null after the no-argument constructor, which skips setAssigned. Only construction
        /// from a non-null DataTypeInstance starts it at 0.
        /// </summary>
        private java.lang.Double assigned;
        private bool satisfied;

        /// <summary>
        /// Sets the quantity
        /// </summary>
        public virtual void setQuantity(java.lang.Double quantity)
        {
            setElementValue(QUANTITY, quantity);
        }

        /// <summary>
        /// Sets the buyer attribute
        /// </summary>
        /// <param name="buyer">the buyer name</param>
        public virtual void setBuyer(string buyer)
        {
            setElementValue(BUYER, buyer);
        }

        /// <summary>
        /// Sets the RightsDestination
        /// </summary>
        public virtual void setRightsDestination(WRights rightsDestination)
        {
            setElementValue(RIGHTS_DESTINATION, rightsDestination);
        }

        /// <summary>
        /// Sets the quantity assigned
        /// </summary>
        public virtual void setAssigned(java.lang.Double assigned)
        {
            this.assigned = assigned;
        }

        /// <summary>
        /// Sets whether it is satisfied or not
        /// </summary>
        public virtual void setSatisfied(bool satisfied)
        {
            this.satisfied = satisfied;
        }

        /// <summary>
        /// Gets the quantity
        /// </summary>
        public virtual java.lang.Double getQuantity()
        {
            return (java.lang.Double) getElementValue(QUANTITY);
        }

        /// <summary>
        /// Gets the quantity assigned
        /// </summary>
        public virtual java.lang.Double getAssigned()
        {
            return assigned;
        }

        /// <summary>
        /// Gets whether it is satisfied or not
        /// </summary>
        public virtual bool getSatisfied()
        {
            return satisfied;
        }

        /// <summary>
        /// Gets the buyer's name
        /// </summary>
        public virtual string getBuyer()
        {
            return (string) getElementValue(BUYER);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TWRDemand() : this(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataType">The datatype that trnaslates this class into a FunctionInstance</param>
        public TWRDemand(DataTypeInstance dataType) : base(CONSTRUCTOR_IDENTIFIER)
        {

            // A null data type leaves every element unset. Only buyer, quantity and rights
            // destination are copied. The id is not copied and must be set with setId.
            if (dataType != null)
            {
                setElementValue(BUYER, dataType.getElementValue(BUYER));
                setElementValue(QUANTITY, dataType.getElementValue(QUANTITY));
                setElementValue(RIGHTS_DESTINATION, dataType.getElementValue(RIGHTS_DESTINATION));
                // A new instance always starts with 0 assigned and not satisfied. These fields are
                // not elements, so they cannot be taken from the source.
                setAssigned(new java.lang.Double(0));
                setSatisfied(false);
            }
        }

        /// <summary>
        /// Sets the id attribute
        /// </summary>
        /// <param name="id">the id name</param>
        public virtual void setId(string id)
        {
            setElementValue(ID, id);
        }

        /// <summary>
        /// Gets the id attribute
        /// </summary>
        public virtual string getId()
        {
            return (string) getElementValue(ID);
        }

        /// <summary>
        /// Gets the RightsDestination
        /// </summary>
        public virtual WRights getRightsDestination()
        {
            // Wraps the stored element in a new WRights on every call, so two calls return
            // different objects. A stored value that is not a DataTypeInstance throws
            // InvalidCastException.
            return new WRights((DataTypeInstance) getElementValue(RIGHTS_DESTINATION));
        }

    }
}
