/*
 * Wraps a data type instance created with the newArea constructor identifier. It holds a single
 * element, the area id, which getId and setId read and write.
 */
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model.impl;

namespace es.quatavan.welvinia.avi.amwater.performance
{   /// <summary>
    /// Area
    /// </summary>
    public class Area : DataTypeInstanceImpl
    {
        public const string CONSTRUCTOR_IDENTIFIER = "newArea";
        public const string ID = "id";

        /// <summary>
        /// Set the id
        /// </summary>
        ///  @param id the id to set.
        public virtual void setId(string id)
        {
            setElementValue(ID, id);
        }

        public Area()
            : this(null)
        {
        }

        /// <summary>
        /// Passing null yields an instance with no id set. Otherwise only the ID element is copied
        /// from the given instance.
        /// </summary>
        public Area(DataTypeInstance dataType)
            : base(CONSTRUCTOR_IDENTIFIER)
        {
            if (dataType == null)
            {
            }
            else
            {
                // Ok, this is a copy.
                this.setElementValue(ID, dataType.getElementValue(ID));
            }
        }

        public virtual string getId()
        {
            return (string)getElementValue(ID);
        }
    }
}
