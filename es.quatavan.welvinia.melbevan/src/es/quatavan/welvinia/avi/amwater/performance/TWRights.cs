
/*
 * Represents a rights record whose id, quantity and wr elements are stored as named values in the
 * base data-type instance, tagged with the newTWRights constructor identifier. Typed setters and
 * getters map each element to its key, and the copy constructor turns a generic DataTypeInstance
 * into this type.
 */
using java.util;
using IMap = java.util.Map;
using Iterator = java.util.Iterator;
using Set = java.util.Set;

using Area = es.quatavan.welvinia.avi.amwater.performance.Area;

using DataType = es.quatavan.welvinia.melbevan.common.model.DataType;
using DataTypeInstance = es.quatavan.welvinia.melbevan.common.model.DataTypeInstance;
using DataTypeInstanceImpl = es.quatavan.welvinia.melbevan.common.model.impl.DataTypeInstanceImpl;
using java.lang;
using java.math;
using java.util.concurrent;

namespace es.quatavan.welvinia.avi.amwater.performance
{
	public class TWRights : DataTypeInstanceImpl
	{
		public const string CONSTRUCTOR_IDENTIFIER = "newTWRights";

		public const string ID = "id";
		public const string QUANTITY = "quantity";
		public const string WR = "wr";

		public TWRights(DataTypeInstance dataType) : base(CONSTRUCTOR_IDENTIFIER)
		{
			// A null source, which the other constructors pass, leaves all three elements unset.
			if (dataType != null)
			{
				setElementValue(ID, dataType.getElementValue(ID));
				setElementValue(QUANTITY, dataType.getElementValue(QUANTITY));
				setElementValue(WR, dataType.getElementValue(WR));
			}
		}

		public TWRights() : this(null)
		{
		}

		public TWRights(string id, Double quantity, WRights wr) : this( null)
		{

			setId(id);
			setQuantity(quantity);
			setWr(wr);
		}

		public virtual void setId(string id)
		{
			setElementValue(ID, id);
		}

		public virtual void setQuantity(Double quantity)
		{
			setElementValue(QUANTITY, quantity);
		}

		public virtual void setWr(WRights wr)
		{
			setElementValue(WR, wr);
		}

		public virtual string getId()
		{
			return (string) getElementValue(ID);
		}

		public virtual Double getQuantity()
		{
			return (Double) getElementValue(QUANTITY);
		}

		public virtual WRights getWr()
		{
			// Builds a new WRights from the stored element on each call, so a stored null gives an
			// empty WRights and never null.
			return new WRights((DataTypeInstance) getElementValue(WR));
		}

	} // TWRights
}
