/*
 * Holds one normative position as the payload of an agent-interface event. Both constructors store
 * it through setNormativePosition. equals first requires the other object to implement
 * NormativePositionAddedEvent and to pass the base class's equality, then compares the positions
 * with null treated as a value. hashCode folds the position's hash into the base hash so that it
 * agrees with equals.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using es.quatavan.welvinia.melbevan.ameli.norms;
	using java.util;
	
	public class NormativePositionAddedEventImpl : AgentInterfaceEventImpl, NormativePositionAddedEvent
	{
		/// <summary> Default constructor needed to specify this event as a Java Bean.</summary>
		public NormativePositionAddedEventImpl() : this(null)
		{
		}
		
		/// <summary>
		/// Sets no time stamp itself, so the time stamp is whatever the base class's parameterless
		/// constructor gives.
		/// </summary>
		public NormativePositionAddedEventImpl(NormativePosition normativePosition)
		{
			setNormativePosition(normativePosition);
		}
		
		
		public virtual void  setNormativePosition(NormativePosition normativePosition)
		{
			this.normativePosition = normativePosition;
		}

		
		/// <summary>
		/// A null event is never equal. Two null positions count as equal. A null here against a
		/// non-null there is unequal. Otherwise NormativePosition.Equals decides.
		/// </summary>
		public virtual bool equalsNormativePosition(NormativePositionAddedEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			else if (normativePosition == null)
			{
				return (@event.getNormativePosition() == null);
			}
			else
			{
				return normativePosition.Equals(@event.getNormativePosition());
			}
		}

		
		/// <summary> Time stamped constructor.</summary>
		public NormativePositionAddedEventImpl(long timeStamp, NormativePosition normativePosition) : base(timeStamp)
		{
			setNormativePosition(normativePosition);
		}

		
		/// <returns> the normativePosition.
		/// </returns>
		public virtual NormativePosition getNormativePosition()
		{
			return normativePosition;
		}

		
		/// <see cref="Object.equals"/>
		public override bool equals(System.Object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// The check is against the interface, not this class, so another implementation can
			// compare equal.
			if ((@object is NormativePositionAddedEvent) && base.equals(@object))
			{
				NormativePositionAddedEvent napevent = (NormativePositionAddedEvent) @object;
				return equalsNormativePosition(napevent);
			}
			return false;
		}

		
		/// <see cref="Object.hashCode"/>
		public override int hashCode()
		{
			int result = base.hashCode();
			// Example: base hash 7 and position hash 5 give 7*31+5 = 222. A null position gives
			// 217.
			result *= 31;
			if (normativePosition != null)
				result += normativePosition.GetHashCode();
			return result;
		}

		
		/// <see cref="Object.toString"/>
		public override System.String toString()
		{
			// String.valueOf prints a null position as "null" instead of throwing.
			return "NormativePositionAddedEvent(" + "timeStamp:" + timeStamp + ", normativePosition:" + java.lang.String.valueOf(normativePosition) + ")";
		}

        /// <summary> Normative position that has been added.</summary>
        protected internal NormativePosition normativePosition;
	}
}
