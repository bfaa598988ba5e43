
/*
 * Represents a rights record holding an Area, an expiration, an id, a quantity and an owner as
 * named elements of the base data-type instance, tagged with the newWRights constructor
 * identifier. Construction either copies the five elements from another DataTypeInstance or sets
 * them from typed arguments, and the typed accessors cast the stored values back.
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
	public class WRights : DataTypeInstanceImpl
	{
		public const string CONSTRUCTOR_IDENTIFIER = "newWRights";

		public const string A = "a";
		public const string EXPIRATION = "expiration";
		public const string ID = "id";
		public const string QUANTITY = "quantity";
		public const string OWNER = "owner";

		public WRights() : this(null)
		{
		}

		/// <summary>
		/// With null, as the other constructors pass, no element is set, and those constructors
		/// then assign values through the setters.
		/// </summary>
		public WRights(DataTypeInstance dataType) : base(CONSTRUCTOR_IDENTIFIER)
		{
			if (dataType != null)
			{
				setElementValue(A, dataType.getElementValue(A));
				setElementValue(EXPIRATION, dataType.getElementValue(EXPIRATION));
				setElementValue(ID, dataType.getElementValue(ID));
				setElementValue(QUANTITY, dataType.getElementValue(QUANTITY));
				setElementValue(OWNER, dataType.getElementValue(OWNER));
			}
		}

		/// <summary>
		/// Chains to the empty instance first so that every element is then written through its
		/// setter.
		/// </summary>
		public WRights(string id, Area area, Long expiration, Double quantity, string owner) : this( null)
		{

			setId(id);
			setA(area);
			setExpiration(expiration);
			setQuantity(quantity);
			setOwner(owner);
		}

		public virtual string getId()
		{
			return (string) getElementValue(ID);
		}

		public virtual void setId(string id)
		{
			setElementValue(ID, id);
		}

		public virtual void setA(Area a)
		{
			setElementValue(A, a);
		}

		public virtual void setExpiration(Long expiration)
		{
			setElementValue(EXPIRATION, expiration);
		}

		public virtual void setQuantity(Double quantity)
		{
			setElementValue(QUANTITY, quantity);
		}

		public virtual void setOwner(string owner)
		{
			setElementValue(OWNER, owner);
		}

		public virtual Area getA()
		{
			// The area is cast directly, unlike TWRights.getWr which wraps its element, so a
			// stored DataTypeInstance that is not an Area fails here.
			return (Area) getElementValue(A);
		}

		public virtual Long getExpiration()
		{
			return (Long) getElementValue(EXPIRATION);
		}

		public virtual Double getQuantity()
		{
			return (Double) getElementValue(QUANTITY);
		}

		public virtual string getOwner()
		{
			return (string) getElementValue(OWNER);
		}

	} // WRights
}
