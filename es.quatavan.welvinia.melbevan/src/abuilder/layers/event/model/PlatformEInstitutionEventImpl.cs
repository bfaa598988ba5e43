/*
 * Event value that adds an e-institution name to the federation event it extends, with Java-style
 * equality, hashing and text form. Equality needs the other object to be a
 * PlatformEInstitutionEvent that the base class already judges equal, and then compares the name
 * by value. The hash folds this name into the base hash, so objects that are equal under these
 * rules also hash alike.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public class PlatformEInstitutionEventImpl : RegisteredFederationEventImpl, PlatformEInstitutionEvent
	{
		protected internal string eInstitution;

		public PlatformEInstitutionEventImpl(string federation, string eInstitution) : base(federation)
		{
			setEInstitution(eInstitution);
		}

		public virtual void setEInstitution(string eInstitution)
		{
			this.eInstitution = eInstitution;
		}

		/// <summary>
		/// Compares names without throwing on null: a null event gives false, two null names count
		/// as equal, and otherwise string value equality decides.
		/// </summary>
		public virtual bool equalsEInstitution(PlatformEInstitutionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (eInstitution == null)
			{
				return @event.getEInstitution() == null;
			}
			return eInstitution.Equals(@event.getEInstitution());
		}

		/// <summary>
		/// Chains to the two-argument constructor, so both federation and name start null.
		/// </summary>
		public PlatformEInstitutionEventImpl() : this(null, null)
		{
		}

		public PlatformEInstitutionEventImpl(long timeStamp, string federation, string eInstitution) : base(timeStamp, federation)
		{
			setEInstitution(eInstitution);
		}

		public virtual string getEInstitution()
		{
			return eInstitution;
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is PlatformEInstitutionEvent && base.equals(@object))
			{
				PlatformEInstitutionEvent @event = (PlatformEInstitutionEvent) @object;
				return equalsEInstitution(@event);
			}
			return false;
		}

		public override int hashCode()
		{
			// Multiplies the base hash by 31 and adds the name's hash; a null name adds nothing.
			// For example, base 5 and name hash 7 give 5*31+7 = 162.
			int code = base.hashCode();
			code *= 31;
			if (eInstitution != null)
			{
				code += java.lang.String.instancehelper_hashCode(eInstitution);
			}
			return code;
		}

		public override string toString()
		{
			return "PlatformEInstitutionEvent(timeStamp:" + timeStamp + ", federation:" + federation +  ", eInstitution:" + eInstitution + ")";
		}
	}
}
