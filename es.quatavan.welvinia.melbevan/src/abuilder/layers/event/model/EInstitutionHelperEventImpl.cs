namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using MELBEVANEvent = es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent;
	using MELBEVANEventImpl = es.quatavan.welvinia.melbevan.common.events.MELBEVANEventImpl;

	/// <summary>
	/// Base for helper-layer events. Equality also requires the other object to implement
	/// EInstitutionHelperEvent, so an interface-layer event with the same timestamp is not equal.
	/// </summary>
	public class EInstitutionHelperEventImpl : MELBEVANEventImpl
	{
		/// <summary>
		/// Lets the caller fix the timestamp. The parameterless constructor uses
		/// java.lang.System.currentTimeMillis() instead.
		/// </summary>
		public EInstitutionHelperEventImpl(long timeStamp) : base(timeStamp)
		{
		}

		/// <summary>
		/// Default Constructor.
		/// Initialise the timestamp with the new timestamp.
		/// </summary>
		public EInstitutionHelperEventImpl() : this(java.lang.System.currentTimeMillis())
		{
		}

		/// <summary>
		/// Standard Equals method.
		/// Two <code>EInstitutionHelperEventImpl</code> are equal if their time stamps are the same.
		/// There still remains the doubt whether two events of the same kind can be produced with the same
		/// time stamp...
		/// </summary>
		/// <param name="object">
		/// the <code>EInstitutionHelperEventImpl</code> to be compared with the current one.
		/// </param>
		/// <returns>
		/// true if both <code>EInstitutionHelperEventImpl</code> are equal
		/// </returns>
		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			// The type check comes first, so the inherited comparison only ever sees helper
			// events.
			return (!(@object is EInstitutionHelperEvent) || !base.equals(@object) ? 0 : 1) != 0;
		}

		/// <summary>
		/// Formats a String with the class name and the timestamp and other info
		/// in the case event is rich.
		/// </summary>
		/// <returns>
		/// A String with some info about the <code>EInstitutionHelperEventImpl</code>.
		/// </returns>
		public override string toString()
		{
			return "EInstitutionHelperEvent(timeStamp:" + this.timeStamp + ")";
		}
	}
}
