/*
 * Query event with no fields of its own: it is equal to another object only when that object has
 * the QueryElectronicInstitutionEvent type and the base class also judges it equal.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public class QueryElectronicInstitutionEventImpl : EInstitutionHelperEventImpl, QueryElectronicInstitutionEvent
	{
		public QueryElectronicInstitutionEventImpl()
		{
		}

		public QueryElectronicInstitutionEventImpl(long timeStamp) : base(timeStamp)
		{
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// Type check first, then base equality. The ternary returns true only when both hold.
			return !(@object is QueryElectronicInstitutionEvent) || !base.equals(@object) ? false : true;
		}

		public override string toString()
		{
			return "QueryElectronicInstitutionEvent(timeStamp:" + timeStamp + ")";
		}
	}
}
