/*
 * Wraps a DataTypeInstanceImpl created under the newLand identifier. It exposes the four named
 * elements, extension, identifier, owner and wr, through typed getters and setters. The values
 * live only in the underlying element store, keyed by the string constants.
 */
using BuyerAgent = es.quatavan.welvinia.avi.amwater.buyer.BuyerAgent;
using DataTypeInstance = es.quatavan.welvinia.melbevan.common.model.DataTypeInstance;
using DataTypeInstanceImpl = es.quatavan.welvinia.melbevan.common.model.impl.DataTypeInstanceImpl;
using Double = java.lang.Double;

namespace es.quatavan.welvinia.avi.amwater.performance
{	
	public class Land:DataTypeInstanceImpl
	{
		public const System.String CONSTRUCTOR_IDENTIFIER = "newLand";
		public const System.String EXTENSION = "extension";
		public const System.String IDENTIFIER = "identifier";
		public const System.String OWNER = "owner";
		public const System.String WR = "wr";
		
		public Land():this(null)
		{
		}
		
		/// <summary>
		/// Copies the four elements from the given instance when one is passed. With null, which
		/// the parameterless constructor passes, the land starts with none of them set.
		/// </summary>
		public Land(DataTypeInstance dataType)
			:base(CONSTRUCTOR_IDENTIFIER)
		{
			if (dataType != null)
			{
				setElementValue(EXTENSION, dataType.getElementValue(EXTENSION));
				setElementValue(IDENTIFIER, dataType.getElementValue(IDENTIFIER));
				setElementValue(OWNER, dataType.getElementValue(OWNER));
				setElementValue(WR, dataType.getElementValue(WR));
			}
		}
		
		public virtual void setExtension(Double extension)
		{
			setElementValue(EXTENSION, extension);
		}
		public virtual Double getExtension()
		{
			return (Double) getElementValue(EXTENSION);
		}
		public virtual void setIdentifier(System.String identifier)
		{
			setElementValue(IDENTIFIER, identifier);
		}
		public virtual System.String getIdentifier()
		{
			return (System.String) getElementValue(IDENTIFIER);
		}
		public virtual void setOwner(BuyerAgent owner)
		{
			setElementValue(OWNER, owner);
		}
		public virtual BuyerAgent getOwner()
		{
			return (BuyerAgent) getElementValue(OWNER);
		}
		public virtual void setWr(WRights wr)
		{
			setElementValue(WR, wr);
		}
		/// <summary>
		/// The setter stores the WRights as given, but this getter builds a new WRights from the
		/// stored instance, so each call returns a distinct object.
		/// </summary>
		public virtual WRights getWr()
		{
			return new WRights((DataTypeInstance) getElementValue(WR));
		}
	}
}
