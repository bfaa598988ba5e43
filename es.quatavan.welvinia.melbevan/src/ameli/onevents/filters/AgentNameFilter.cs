namespace es.quatavan.welvinia.melbevan.ameli.onevents.filters
{

	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using AgentEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.AgentEvent;
	using NormativePositionAddedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormativePositionAddedEvent;
	using NormativePositionRemovedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormativePositionRemovedEvent;
	using NormativePosition = es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition;

	using StringBuilder = java.lang.StringBuilder;
	using EInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent;

	/// <summary>
	/// This class represents a filter to control events when it filters by the agent
	/// name attribute.
	/// 
	/// @since 13.12.2014 (17.12.2009 moved to class {@code EInstitutionEventService}) </summary>
	/// <seealso cref= EInstitutionEvent#hashCode()
	///  </seealso>
	public class AgentNameFilter : java.lang.Object, EInstitutionEventFilter
	{

		protected internal string name;

		/// <summary>
		/// Constructor for AgentNameFilter
		/// </summary>
		public AgentNameFilter(string name)
		{
			this.name = name;
		}


		/// <returns> {@code true} if the event's agent name match with
		/// this filter's name </returns>
		/// <seealso cref= EInstitutionEventFilter#apply(java.lang.Object) </seealso>
		public virtual bool apply(AgentEvent @event)
		{
			if (!(@event != null))
			{
				return false;
			}

			AgentAttribute subject = @event.getAgent();

			if (!(subject != null))
			{
				return false;
			}

			// A null filter name matches only agents whose name is also null; an event without an
			// agent never matches.
			if (!(name != null))
			{
				return !(subject.getName() != null);
			}

			return name.Equals(subject.getName());
		}

		public virtual bool apply(NormativePosition position)
		{
			if (!(position != null))
			{
				return false;
			}

			AgentAttribute[] addressees = position.getAddressees();

			// A position with null or no addressees never matches. Otherwise a single matching
			// addressee is enough, and null addressees are skipped.
			if (!(addressees != null) || addressees.Length == 0)
			{
				return false;
			}

			foreach (AgentAttribute addressee in addressees)
			{
				if (addressee != null)
				{
					string addresseeName = addressee.getName();
					// The reference test covers the case where both names are null, and Equals
					// covers equal names that are different string instances.
					if (name == addresseeName || name != null && name.Equals(addresseeName))
					{
						return true;
					}
				}
			}
			return false;
		}

		public virtual string getName()
		{
			return name;
		}

		/// <returns> {@code true} if the event's agent or one of the normative
		/// position's addressees matches this filter's name </returns>
		/// <seealso cref= EInstitutionEventFilter#apply(java.lang.Object) </seealso>
		public virtual bool apply(EInstitutionEvent @event)
		{
			// Agent events are checked first, so an event that is also one of the normative
			// position events is judged by its agent alone; any other event type is rejected.
			if (@event is AgentEvent)
			{
				return apply((AgentEvent) @event);
			}
			if (@event is NormativePositionAddedEvent)
			{
				return apply(((NormativePositionAddedEvent) @event).getNormativePosition());
			}
			if (@event is NormativePositionRemovedEvent)
			{
				return apply(((NormativePositionRemovedEvent) @event).getNormativePosition());
			}
			return false;
		}

		/// <param name="object"> the object to compare with {@code this} </param>
		/// <returns> {@code true} if {@code object} match like {@code this} </returns>
		public override bool equals(object @object)
		{
			if (!(@object is AgentNameFilter))
			{
				return false;
			}

			if (!(name != null))
			{
				return !(((AgentNameFilter) @object).getName() != null);
			}

			return name.Equals(((AgentNameFilter) @object).getName());
		}

		/// <returns> the hash code for {@code this} filter </returns>
		/// <seealso cref= java.lang.Object#hashCode() </seealso>
		public override int hashCode()
		{
			// A null name hashes to 1, which keeps the hash consistent with equals treating two
			// null names as equal.
			if (name != null)
			{
				return 31 * java.lang.String.instancehelper_hashCode(name);
			}
			else
			{
				return 1;
			}
		}

		/// <returns> the class state as string </returns>
		/// <seealso cref= java.lang.Object#toString() </seealso>
		public override string toString()
		{
			return (new StringBuilder()).append("AgentNameFilter(").append(name).append(")").ToString();
		}

	}

}
