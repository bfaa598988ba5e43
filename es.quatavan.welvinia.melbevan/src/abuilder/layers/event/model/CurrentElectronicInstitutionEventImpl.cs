/*
 * Event value carrying a single ElectronicInstitution on top of the institution-helper event base
 * and its time stamp. Constructors store the institution through the public setter. Equality
 * checks identity, then the event interface type and the base equality, and then the institution
 * itself. The hash and the text combine the base data with that one field.
 */
using IKVM.Attributes;
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new String[]{ "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.CurrentElectronicInstitutionEvent" })]
	public class CurrentElectronicInstitutionEventImpl:EInstitutionHelperEventImpl, 
		CurrentElectronicInstitutionEvent
	{
		protected internal es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution
			 electronicInstitution;

		[LineNumberTable(new byte[]{50, 136, 135})]
		public CurrentElectronicInstitutionEventImpl(es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution
			 electronicInstitution)
		{
            // Goes through the virtual setter, so a subclass override also sees the constructor
            // argument.
            this.setElectronicInstitution(electronicInstitution);
		}

		public virtual void setElectronicInstitution(es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution
			 electronicInstitution)
		{
			this.electronicInstitution = electronicInstitution;
		}

		[LineNumberTable(new byte[]{160, 86, 131, 130, 136, 205})]
		public virtual bool equalsElectronicInstitution(CurrentElectronicInstitutionEvent
			 @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (this.electronicInstitution == null)
			{
				// Returns true only when both institutions are null; null against a non-null
				// institution gives false.
				return (@event.getElectronicInstitution() != null ? 0 : 1) != 0;
			}
			// The other event's institution may be null here and is passed as it is to Equals.
			return this.electronicInstitution.Equals((object)@event.getElectronicInstitution());
		}

		[LineNumberTable(new byte[]{37, 135})]
		public CurrentElectronicInstitutionEventImpl():this((es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution
			)null)
		{
		}

		[LineNumberTable(new byte[]{69, 105, 135})]
		public CurrentElectronicInstitutionEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution
			 electronicInstitution):base(timeStamp)
		{
			this.setElectronicInstitution(electronicInstitution);
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution getElectronicInstitution
			()
		{
            return this.electronicInstitution;
		}

		[LineNumberTable(new byte[]{117, 132, 130, 209, 167, 202})]
		public override bool equals(object @object)
		{
            if (System.Object.ReferenceEquals(this, @object))
            {
				return true;
			}
			// Accepts any implementation of the event interface, not only this class, as long as
			// the base equality also holds.
			if (@object is CurrentElectronicInstitutionEvent && base.equals(@object))
			{
				CurrentElectronicInstitutionEvent cast = (CurrentElectronicInstitutionEvent)@object;
				return this.equalsElectronicInstitution(cast);
			}
			return false;
		}

		[LineNumberTable(new byte[]{160, 115, 135, 101, 136, 174})]
		public override int hashCode()
		{
            int hash = base.hashCode();
			// Shifting by 31 before adding keeps the field's place. A null institution adds 0, so
			// a base hash of 4 gives 124.
			hash *= 31;
			if (this.electronicInstitution != null)
			{
				hash += this.electronicInstitution.GetHashCode();
			}
			return hash;
		}

		[LineNumberTable(247)]
		public override string toString()
		{
            // A null institution is appended as the text null.
            return new java.lang.StringBuilder().append("CurrentElectronicInstitutionEvent(timeStamp:")
				.append(this.timeStamp).append(", electronicInstitution:").append((object)this.electronicInstitution
				).append(")").ToString();
		}
	}
}
