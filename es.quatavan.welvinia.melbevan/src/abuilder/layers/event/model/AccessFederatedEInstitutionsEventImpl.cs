/*
 * An event with no fields of its own beyond the timestamp kept by FederationHelperEventImpl; its
 * equality defers to the base class.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public class AccessFederatedEInstitutionsEventImpl:FederationHelperEventImpl, AccessFederatedEInstitutionsEvent
	{
		public AccessFederatedEInstitutionsEventImpl():base()
		{
		}
		
		public AccessFederatedEInstitutionsEventImpl(long timeStamp):base(timeStamp)
		{
		}
		
		public override bool equals(Object object_Renamed)
		{
			// Return if the objects are identical.
			if ((System.Object) this == object_Renamed)
				return true;
			
			// Any AccessFederatedEInstitutionsEvent, not only this implementation, is handed to
			// base.equals for comparison.
			if (object_Renamed is AccessFederatedEInstitutionsEvent)
				return (base.equals(object_Renamed));
			return false;
		}
		
		public override String toString()
		{
			return "AccessFederatedEInstitutionsEvent" 
                + "(" 
                + "timeStamp:" + timeStamp 
                + ")";
		}
	}
}
