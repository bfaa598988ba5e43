/*
 * Stores auction details (area, identifier and a rights list) as keyed elements of a data type
 * instance registered as "newAuctionInfo". Typed accessors read and write those keys, and the copy
 * constructor lifts them from any DataTypeInstance.
 */
using es.quatavan.welvinia.melbevan.common.model.impl;

using java.lang;
using java.util;

namespace es.quatavan.welvinia.avi.amwater.performance {
    public class AuctionInfo : DataTypeInstanceImpl {

        public const string CONSTRUCTOR_IDENTIFIER = "newAuctionInfo";

        public const string AREA = "area";
        public const string IDENTIFIER = "identifier";
        public const string T_WRIGHTS_LIST = "tWRightsList";
    
        public AuctionInfo() : this(null){
        }

        /// <summary>
        /// A null source yields an empty instance. Otherwise the three keys are copied without type
        /// checks, so a mismatch surfaces only when a getter casts the value.
        /// </summary>
        public AuctionInfo(es.quatavan.welvinia.melbevan.common.model.DataTypeInstance dataType) : base(CONSTRUCTOR_IDENTIFIER) {
            if (dataType != null) {
                
                setElementValue(AREA, dataType.getElementValue(AREA));
                setElementValue(IDENTIFIER, dataType.getElementValue(IDENTIFIER));
                setElementValue(T_WRIGHTS_LIST, dataType.getElementValue(T_WRIGHTS_LIST));
                    
            }
        }

        public virtual void setArea(Area area) {
            setElementValue(AREA, area);
        }

        public virtual Area getArea() {
            return (Area)getElementValue(AREA);
        }

        public virtual void setIdentifier(string identifier) {
            setElementValue(IDENTIFIER, identifier);
        }

        public virtual string getIdentifier() {
            return (string)getElementValue(IDENTIFIER);
        }

        /// <summary>
        /// The list is stored as given, and its element types are not checked.
        /// </summary>
        public virtual void setTWRightsList(java.util.List tWRightsList) {
            setElementValue(T_WRIGHTS_LIST, tWRightsList);
        }

        public virtual java.util.List getTWRightsList() {
            return (java.util.List)getElementValue(T_WRIGHTS_LIST);
        }
    }

}
