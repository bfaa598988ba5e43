using System;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.avi.amwater.util;

namespace es.quatavan.welvinia.avi.amwater.performance
{
    /**
     * A TWRRegister class.
     */
    public class TWRRegister : DataTypeInstanceImpl, java.lang.Comparable, IComparable
    {
        /// <summary>
        /// Element keys that hold this register's id, price and TWRights.
        /// </summary>
        public const string CONSTRUCTOR_IDENTIFIER = "newTWRRegister";
        public const string ID = "id";
        public const string PRICE = "price";
        public const string TWR = "twr";


        public virtual TWRights getTwr()
        {
            // Returns a new TWRights wrapped around the stored element, not the stored instance
            // itself.
            return new TWRights((DataTypeInstance)getElementValue(TWR));
        }

        /**
        * Return the price.
        *
        * @return the price.
        */
        public virtual java.lang.Double getPrice()
        {
            return (java.lang.Double)getElementValue(PRICE);
        }



        /**
     * Set the twr.
     *
     * @param twr the twr to set.
     */
        public virtual void setTwr(TWRights twr)
        {
            setElementValue(TWR, twr);
        }

        /**
     * Constructs a new instance assigning the id, the price and the twr.
     *
     * @param id the id that uniquely identifies the instance.
     * @param price the price.
     * @param twr the twr.
     */
        public TWRRegister(string id, java.lang.Double price, TWRights twr)
            : this(null)
        {
            setId(id);
            setPrice(price);
            setTwr(twr);
        }

        /**
    * Constructs a new instance copy of another.
    *
    * @param dataType the instance to copy.
    */
        public TWRRegister(DataTypeInstance dataType)
            : base(CONSTRUCTOR_IDENTIFIER)
        {
            // With a null argument, every element stays unset; the public constructors fill them
            // in afterwards.
            if (dataType == null)
            {
            }
            else
            {
                // Ok, this is a copy.
                this.setElementValue(ID, dataType.getElementValue(ID));
                this.setElementValue(PRICE, dataType.getElementValue(PRICE));
                this.setElementValue(TWR, dataType.getElementValue(TWR));
            }
        }

        /**
     * Set the id.
     *
     * @param id the id to set.
     */
        public virtual void setId(string id)
        {
            setElementValue(ID, id);
        }

        /**
     * Set the price.
     *
     * @param price the price to set.
     */
        public virtual void setPrice(java.lang.Double price)
        {
            setElementValue(PRICE, price);
        }


        /// <summary>
        /// Shared by every instance: 0 orders registers by price and any other value orders them by
        /// water right id. Changing it affects all sorts that run later.
        /// </summary>
        public static int orderType = 0;
        /**
         * Constructs a new instance without assigning any properties.
         */
        public TWRRegister()
            : this(null)
        {
        }

        /**
     * Return the id.
     *
     * @return the id.
     */
        public virtual string getId()
        {
            return (string)getElementValue(ID);
        }

        public override int compareTo(object o)
        {
            switch (orderType)
            {
                case 0: // By prize
                    // Ascending by price; a null price throws.
                    return this.getPrice().compareTo(((TWRRegister)o).getPrice());	//ascending order  
                default:    //By Id number
                    // Water right ids must be integer strings, or int.Parse throws. "10" sorts
                    // after "9".
                    return int.Parse((this.getTwr().getWr().getId())).CompareTo(int.Parse((((TWRRegister)o).getTwr().getWr().getId())));
            }

        }

        /// <summary>
        /// Lets .NET sorting use the same ordering as the Java compareTo.
        /// </summary>
        int IComparable.CompareTo(object a)
        {
            return compareTo(a);
        }
    }
}
