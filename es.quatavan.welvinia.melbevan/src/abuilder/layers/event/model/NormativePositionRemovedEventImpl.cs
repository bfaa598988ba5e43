/*
 * Records a normative position that has been removed, as an agent-interface event. The
 * parameterless and one-argument constructors leave the time stamp to the base class, while the
 * time-stamped constructor passes it to base. equals combines base equality with a null-tolerant
 * comparison of the positions. hashCode mixes the position's hash into the base hash in the same
 * way.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using NormativePosition = es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition;
	
	public class NormativePositionRemovedEventImpl : AgentInterfaceEventImpl, NormativePositionRemovedEvent
	{
		/// <summary> Default constructor needed to specify this event as a Java Bean.</summary>
		public NormativePositionRemovedEventImpl():this(null)
		{
		}
		
		/// <summary>
		/// Routes through the virtual setter, so a subclass override of setNormativePosition also
		/// runs during construction.
		/// </summary>
		public  NormativePositionRemovedEventImpl(NormativePosition normativePosition)
		{
			setNormativePosition(normativePosition);
		}
		
		
		public virtual void  setNormativePosition(NormativePosition normativePosition)
		{
			this.normativePosition = normativePosition;
		}

		
		/// <summary>
		/// Returns false for a null event. It returns true when both positions are null, and
		/// otherwise defers to NormativePosition.Equals on this side's non-null position.
		/// </summary>
		public virtual bool equalsNormativePosition(NormativePositionRemovedEvent @event)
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
		public NormativePositionRemovedEventImpl(long timeStamp, NormativePosition normativePosition) : base(timeStamp)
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
			// Any NormativePositionRemovedEvent implementation qualifies, but only if base.equals
			// also accepts it.
			if ((@object is NormativePositionRemovedEvent) && base.equals(@object))
			{
				NormativePositionRemovedEvent nprevent = (NormativePositionRemovedEvent) @object;
				return (equalsNormativePosition(nprevent));
			}
			return false;
		}

		/// <see cref="Object.hashCode"/>
		public override int hashCode()
		{
			int result = base.hashCode();
			// Example: base hash 10 and position hash 3 give 10*31+3 = 313. A null position adds
			// nothing, giving 310.
			result *= 31;
			if (normativePosition != null)
				result += normativePosition.GetHashCode();
			return result;
		}

		/// <see cref="Object.toString"/>
		public override System.String toString()
		{
			// A null position prints as "null" through String.valueOf.
			return "NormativePositionRemovedEvent(" + "timeStamp:" + timeStamp + ", normativePosition:" + java.lang.String.valueOf(normativePosition) + ")";
		}

		/// <summary> Normative position that has been removed.</summary>
		protected internal NormativePosition normativePosition;
	}
}
