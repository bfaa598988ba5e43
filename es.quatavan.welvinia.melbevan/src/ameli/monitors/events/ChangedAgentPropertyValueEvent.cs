namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	
	/// <summary> Event that represents a change of one of the properties of an agent inside an
	/// electronic institution.
	/// 
	/// <p>
	/// These events are generated for both electronic institutions, programs and
	/// performative structures.
	/// </p>
	/// </summary>
	/// <version>  $Revision: 6388 $ $Date: 2007-12-11 13:48:52 +0100 (Tue, 11 Dec 2007) $
	/// </version>
	/// <seealso cref="ChangedPropertyEvent">
	/// </seealso>
	public  class ChangedAgentPropertyValueEvent:AgentEInstitutionEvent, ChangedPropertyEvent
	{
		/// <summary> Obtains the role.
		/// 
		/// </summary>
		/// <returns> The role of the event.
		/// </returns>
		public virtual System.String getRole()
		{
			return role;
		}
		/// <summary> Obtains the name of the changed property.
		/// 
		/// </summary>
		/// <returns> The name of the changed property.
		/// 
		/// </returns>
		/// <seealso cref="ChangedPropertyEvent.getPropertyName()">
		/// </seealso>
		public virtual System.String getPropertyName()
		{
			return propertyName;
		}
		/// <summary> Obtains the current value of the changed property.
		/// 
		/// </summary>
		/// <returns> The current value of the changed property.
		/// 
		/// </returns>
		/// <seealso cref="ChangedPropertyEvent.getPropertyValue()">
		/// </seealso>
		public virtual System.Object getPropertyValue()
		{
			return propertyValue;
		}
		/// <summary> The role of the agent.</summary>
		protected internal System.String role;
		/// <summary> The name of the changed property.</summary>
		protected internal System.String propertyName;
		/// <summary> The current value of the changed property.</summary>
		protected internal System.Object propertyValue;
		
		/// <summary> Builds a new changed agent property value event.
		/// 
		/// </summary>
		/// <param name="agent">Name of the agent.
		/// @param role The role of the event.
		/// </param>
		/// <param name="property">The name of the changed property.
		/// </param>
		/// <param name="value">The new value for the changed property.
		/// </param>
		public ChangedAgentPropertyValueEvent(System.String agent, System.String role, System.String property, System.Object value):this(null, null, null, agent, role, property, value)
		{
		}
		
		/// <summary> Builds a new changed agent property event with a time stamp.
		/// 
		/// </summary>
		/// <param name="timestamp">Time stamp.
		/// </param>
		/// <param name="agent">Name of the agent.
		/// @param role The role of the event.
		/// </param>
		/// <param name="property">The name of the changed property.
		/// @param platform The platform.
		/// </param>
		/// <param name="federation">The federation.
		/// </param>
		/// <param name="eInstitution">The e-institution.
		/// </param>
		/// <param name="value">The new value for the changed property.
		/// </param>
		public ChangedAgentPropertyValueEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, System.String agent, System.String role, System.String property, System.Object value):base(timeStamp, platform, federation, eInstitution, agent)
		{
			// The role and property are stored as given, and null is allowed for each of them.
			this.role = role;
			this.propertyName = property;
			this.propertyValue = value;
		}
		
		/// <summary> Builds a new agent property value event.
		/// 
		/// </summary>
		/// <param name="platform">The platform.
		/// </param>
		/// <param name="federation">The federation.
		/// </param>
		/// <param name="eInstitution">The e-institution.
		/// </param>
		/// <param name="agent">Name of the agent.
		/// @param role The role of the event.
		/// </param>
		/// <param name="property">The name of the changed property.
		/// </param>
		/// <param name="value">The new value for the changed property.
		/// </param>
		public ChangedAgentPropertyValueEvent(System.String platform, System.String federation, System.String eInstitution, System.String agent, System.String role, System.String property, System.Object value):base(platform, federation, eInstitution, agent)
		{
			this.role = role;
			this.propertyName = property;
			this.propertyValue = value;
		}
		
		/// <summary> Determines whether the roles of the given event and the current event is
		/// the same.
		/// 
		/// </summary>
		/// <param name="event">Event to compare with the current object.
		/// 
		/// </param>
		/// <returns> Whether the roles of the given event and the current one are the
		/// same.
		/// </returns>
		protected internal virtual bool  equalsRole(ChangedAgentPropertyValueEvent @event)
		{
			// A null event never matches, so this helper can be called on its own without a
			// separate null check.
			if (@event == null)
				return false;
			// A null role matches only a null role.
			if (role == null)
				return !(@event.getRole() != null);
			return role.Equals((System.Object) @event.getRole());
		}
		
		/// <summary> Determines whether the names of the given event and the current event is
		/// the same.
		/// 
		/// </summary>
		/// <param name="event">Event to compare with the current object.
		/// 
		/// </param>
		/// <returns> Whether the names of the given event and the current one are the
		/// same.
		/// </returns>
		protected internal virtual bool  equalsPropertyName(ChangedAgentPropertyValueEvent @event)
		{
			if (@event == null)
				return false;
			// A null property name matches only a null property name.
			if (propertyName == null)
				return !(@event.getPropertyName() != null);
			return propertyName.Equals((System.Object) @event.getPropertyName());
		}
		
		/// <summary> Determines whether the values of the given event and the current event is
		/// the same.
		/// 
		/// </summary>
		/// <param name="event">Event to compare with the current object.
		/// 
		/// </param>
		/// <returns> Whether the values of the given event and the current one are
		/// the same.
		/// </returns>
		protected internal virtual bool  equalsPropertyValue(ChangedAgentPropertyValueEvent @event)
		{
			if (@event == null)
				return false;
			// A null value matches only a null value; otherwise the value's own Equals decides, so
			// the value type must define equality by content for equal events to match.
			if (propertyValue == null)
				return !(@event.getPropertyValue() != null);
			// The comparison uses this event's value first, so an asymmetric Equals on the value
			// type can make a.equals(b) differ from b.equals(a).
			return propertyValue.Equals(@event.getPropertyValue());
		}
		
		/// <summary> Builds a default changed event.
		/// 
		/// </summary>
		public ChangedAgentPropertyValueEvent()
		{
			// Every field starts null, and a null field is treated as equal to another null field.
			this.role = null;
			this.propertyName = null;
			this.propertyValue = null;
		}
		
		/// <summary> Sets the role.
		/// 
		/// </summary>
		/// <param name="role">- The role of the event.
		/// </param>
		
		public virtual void  setRole(System.String role)
		{
			this.role = role;
		}
		/// <summary> Sets the name of the changed property.
		/// 
		/// </summary>
		/// <param name="propertyName">The name of the changed property.
		/// 
		/// </param>
		/// <seealso cref="ChangedPropertyEvent.setPropertyName(String)">
		/// </seealso>
		public virtual void  setPropertyName(System.String propertyName)
		{
			this.propertyName = propertyName;
		}
		/// <summary> Sets the new value of the changed property.
		/// 
		/// </summary>
		/// <param name="propertyValue">The new value of the changed property.
		/// 
		/// </param>
		/// <seealso cref="ChangedPropertyEvent.setPropertyValue(Object)">
		/// </seealso>
		public virtual void  setPropertyValue(System.Object propertyValue)
		{
			this.propertyValue = propertyValue;
		}
		
		/// <summary> Determines whether two events are equal.
		/// 
		/// </summary>
		/// <param name="object">The object with which the comparison is made.
		/// </param>
		/// <returns> Whether the objects are equal.
		/// </returns>
		public  override bool equals(System.Object @object)
		{
			
			// Checks that both objects are equal.
			
			if ((base.equals(@object)) && (@object is ChangedAgentPropertyValueEvent))
			{
				
				// Builds the event for makes the comparison.
				
				ChangedAgentPropertyValueEvent @event = (ChangedAgentPropertyValueEvent) @object;
				// All three fields must match, and the base class must already agree on its
				// fields; any single mismatch makes the events unequal.
				return (equalsRole(@event) && equalsPropertyName(@event) && equalsPropertyValue(@event));
			}
			
			// Returns that the objects are not equal.
			
			return false;
		}
		
		/// <summary> Returns a hash code value for the object.
		/// 
		/// </summary>
		/// <returns> A hash code value for this object.
		/// </returns>
		public  override int hashCode()
		{
			
			// Gets the super measure.
			
			int measure = base.hashCode();
			
			// Update the measure.
			
			measure = 31 * measure;
			// Each field is folded in as measure = 31 * measure + hash, with zero for a null
			// field, so the order role, name, value matters; for example base 1 with all fields
			// null gives 31 * 31 * 31 = 29791.
			if (role != null)
				measure += java.lang.String.instancehelper_hashCode(role);
			measure = 31 * measure;
			if (propertyName != null)
				measure += java.lang.String.instancehelper_hashCode(propertyName);
			measure = 31 * measure;
			// The value's hash must agree with its Equals, or events that compare equal can land
			// in different buckets.
			if (propertyValue != null)
				measure += java.lang.Object.instancehelper_hashCode(propertyValue);
			
			// Returns the computed measure.
			
			return measure;
		}
		
		/// <summary> Append properties to buffer.
		/// 
		/// </summary>
		/// <param name="buffer">Append property values to this StringBuffer
		/// </param>
		protected internal override void  appendProperties(java.lang.StringBuffer buffer)
		{
			// The lines follow the order role, property name, value, after the base properties.
			base.appendProperties(buffer);
			buffer.append("\n  role:\t");
			buffer.append(role);
			buffer.append("\n  propertyName:\t");
			buffer.append(propertyName);
			buffer.append("\n  propertyValue:\t");
			// Null fields print as "null"; the value prints through its own string form.
			buffer.append(propertyValue);
		}
	}
}
