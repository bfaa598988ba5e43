/*
 * Extends the e-institution event by wrapping a nested EInstitutionInterfaceEvent, which takes
 * part in equality, hashing and the text form. equals runs the parent checks first (type, base
 * fields and e-institution name) and only then compares the wrapped event, so two instances match
 * only if every inherited field and the nested event agree. The no-argument constructor leaves
 * federation, name and nested event null; the factory uses it.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public class PlatformEInstitutionInterfaceEventImpl : PlatformEInstitutionEventImpl, PlatformEInstitutionInterfaceEvent
	{
		/// <summary>
		/// Nested event that this platform event carries; it may be null.
		/// </summary>
		protected internal EInstitutionInterfaceEvent @event;

		public PlatformEInstitutionInterfaceEventImpl(string federation, string eInstitution, EInstitutionInterfaceEvent @event) : base(federation, eInstitution)
		{
			setEInstitutionInterfaceEvent(@event);
		}

		public virtual void setEInstitutionInterfaceEvent(EInstitutionInterfaceEvent @event)
		{
			this.@event = @event;
		}

		/// <summary>
		/// A null argument gives false and two null nested events count as equal; otherwise the
		/// nested event's own equality decides.
		/// </summary>
		public virtual bool equalsEInstitutionInterfaceEvent(PlatformEInstitutionInterfaceEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (this.@event == null)
			{
				return @event.getEInstitutionInterfaceEvent() == null;
			}
			// Java-style object equality on the nested event, so the result depends on how that
			// event type defines equals.
			return java.lang.Object.instancehelper_equals(this.@event, @event.getEInstitutionInterfaceEvent());
		}

		public PlatformEInstitutionInterfaceEventImpl() : this(null, null, null)
		{
		}

		public PlatformEInstitutionInterfaceEventImpl(long timeStamp, string federation, string eInstitution, EInstitutionInterfaceEvent @event) : base(timeStamp, federation, eInstitution)
		{
			setEInstitutionInterfaceEvent(@event);
		}

		public virtual EInstitutionInterfaceEvent getEInstitutionInterfaceEvent()
		{
			return this.@event;
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is PlatformEInstitutionInterfaceEvent && base.equals(@object))
			{
				PlatformEInstitutionInterfaceEvent @event = (PlatformEInstitutionInterfaceEvent) @object;
				return equalsEInstitutionInterfaceEvent(@event);
			}
			return false;
		}

		public override int hashCode()
		{
			// Extends the parent hash the same way the parent extends its base: multiply by 31,
			// then add the nested event's hash unless it is null.
			int code = base.hashCode();
			code *= 31;
			if (this.@event != null)
			{
				code += java.lang.Object.instancehelper_hashCode(this.@event);
			}
			return code;
		}

		public override string toString()
		{
			return "PlatformEInstitutionInterfaceEvent(timeStamp:" + timeStamp + ", federation:" + federation + ", eInstitution:" + eInstitution + ", eInstitutionInterfaceEvent:" + this.@event + ")";
		}
	}
}
