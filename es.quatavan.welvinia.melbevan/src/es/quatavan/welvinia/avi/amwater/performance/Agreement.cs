/*
 * Wraps an agreement as a named data type instance whose six fields live in the base element store
 * under fixed keys. Typed setters and getters read and write those keys. The copy constructor
 * lifts the same keys from any DataTypeInstance, and every constructor registers the instance
 * under the "newAgreement" identifier.
 */
using System;

using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.common.model;

using java.lang;

namespace es.quatavan.welvinia.avi.amwater.performance {


    public class Agreement : DataTypeInstanceImpl {

        public const string CONSTRUCTOR_IDENTIFIER = "newAgreement";

        public const string ID    = "id";
        public const string PRICE = "price";
        public const string QUANTITY = "quantity";
        public const string RIGHTS_DESTINATION = "rightsDestination";
        public const string TR  = "tr";
        public const string WINNER  = "winner";


        /// <summary>
        /// Chains to the copy constructor with null first, so the base identifier is set before the
        /// six setters store their values.
        /// </summary>
        public Agreement(string id, java.lang.Double price, java.lang.Double quantity, WRights rightsDestination, TWRights tr, string winner) 
            : this(null) {
            setId(id);
            setPrice(price);
            setQuantity(quantity);
            setRightsDestination(rightsDestination);
            setTr(tr);
            setWinner(winner);
        }

        /// <summary>
        /// A null source leaves every element unset. Otherwise each of the six keys is copied as it
        /// is, with no type check, so a wrongly typed value only fails later in a getter cast.
        /// </summary>
        public Agreement(DataTypeInstance dataType) : base(CONSTRUCTOR_IDENTIFIER) {
            if (dataType != null) {
                
                setElementValue(ID, dataType.getElementValue(ID));
                setElementValue(PRICE, dataType.getElementValue(PRICE));
                setElementValue(QUANTITY, dataType.getElementValue(QUANTITY));
                setElementValue(RIGHTS_DESTINATION, dataType.getElementValue(RIGHTS_DESTINATION));
                setElementValue(TR, dataType.getElementValue(TR));
                setElementValue(WINNER, dataType.getElementValue(WINNER));
                    
            }
        }

        /// <summary>
        /// Creates an agreement with no elements set, and its getters then return whatever the base
        /// store gives for unset keys.
        /// </summary>
        public Agreement()
            : this(null) {
        }

        public virtual void setId(string id) {
            setElementValue(ID, id);
        }

        public virtual void setPrice(java.lang.Double price) {
            setElementValue(PRICE, price);
        }

        public virtual void setQuantity(java.lang.Double quantity) {
            setElementValue(QUANTITY, quantity);
        }

        public virtual void setRightsDestination(WRights rightsDestination) {
            setElementValue(RIGHTS_DESTINATION, rightsDestination);
        }

        public virtual void setTr(TWRights tr) {
            setElementValue(TR, tr);
        }

        public virtual void setWinner(string winner) {
            setElementValue(WINNER, winner);
        }

        /// <summary>
        /// Each getter casts the stored value, so a value of another type, for example one copied
        /// in by the DataTypeInstance constructor, throws InvalidCastException here.
        /// </summary>
        public virtual string getId() {
            return (string)getElementValue(ID);
        }

        public virtual string getWinner() {
            return (string)getElementValue(WINNER);
        }

        public virtual java.lang.Double getQuantity() {
            return (java.lang.Double)getElementValue(QUANTITY);
        }

        public virtual java.lang.Double getPrice() {
            return (java.lang.Double)getElementValue(PRICE);
        }

        public virtual WRights getRightsDestination() {
            return (WRights)getElementValue(RIGHTS_DESTINATION);
        }

        public virtual TWRights getTr() {
            return (TWRights)getElementValue(TR);
        }
    }

}
