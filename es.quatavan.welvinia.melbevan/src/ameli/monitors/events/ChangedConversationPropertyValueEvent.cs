namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	
	/// <summary> Event that represents a change of one of the properties of a coversation
	/// inside an electronic institution.
	/// 
	/// This event is generated for both electronic institutions, programs and
	/// performative structures.
	/// </summary>
	/// <version>  $Revision: 6388 $ $Date: 2007-12-11 13:48:52 +0100 (Tue, 11 Dec 2007) $
	/// </version>
	/// <seealso cref="ChangedPropertyEvent">
	/// </seealso>
	public  class ChangedConversationPropertyValueEvent:ConversationEvent, ChangedPropertyEvent
	{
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
		/// <summary> The name of the changed property.</summary>
		protected internal System.String propertyName;
		/// <summary> The current value of the changed property.</summary>
		protected internal System.Object propertyValue;
		
		/// <summary> Builds a new changed conversation property value event.
		/// 
		/// </summary>
		/// <param name="conversation">The conversation reference
		/// </param>
		/// <param name="property">The name of the changed property.
		/// </param>
		/// <param name="value">The new value for the changed property.
		/// </param>
		public ChangedConversationPropertyValueEvent(ConversationAttribute conversation, System.String property, System.Object value):this(null, null, null, null, conversation, property, value)
		{
		}
		
		/// <summary> Builds a new changed conversation property event with a time stamp.
		/// 
		/// </summary>
		/// <param name="timeStamp">Time stamp.
		/// </param>
		/// <param name="platform">The platform.
		/// </param>
		/// <param name="federation">The federation.
		/// </param>
		/// <param name="eInstitution">The name of the e-institution/program.
		/// </param>
		/// <param name="performativeStructureRef">The name of the performative structure.
		/// </param>
		/// <param name="conversation">The conversation reference
		/// </param>
		/// <param name="property">The name of the changed property.
		/// </param>
		/// <param name="value">The new value for the changed property.
		/// </param>
		public ChangedConversationPropertyValueEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute conversation, System.String property, System.Object value):base(timeStamp, platform, federation, eInstitution, performativeStructureRef, conversation)
		{
			// The name and value are kept as given, and null is allowed.
			this.propertyName = property;
			this.propertyValue = value;
		}
		
		/// <summary> Builds a new changed conversation property value event.
		/// 
		/// </summary>
		/// <param name="platform">The platform.
		/// </param>
		/// <param name="federation">The federation.
		/// </param>
		/// <param name="eInstitution">The name of the e-institution/program.
		/// </param>
		/// <param name="performativeStructureRef">The name of the performative structure.
		/// </param>
		/// <param name="conversation">The conversation reference
		/// </param>
		/// <param name="property">The name of the changed property.
		/// </param>
		/// <param name="value">The new value for the changed property.
		/// </param>
		public ChangedConversationPropertyValueEvent(System.String platform, System.String federation, System.String eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute conversation, System.String property, System.Object value):base(platform, federation, eInstitution, performativeStructureRef, conversation)
		{
			this.propertyName = property;
			this.propertyValue = value;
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
		protected internal virtual bool  equalsPropertyName(ChangedConversationPropertyValueEvent @event)
		{
			// A null event never matches, so the helper is usable without a prior type check.
			if (@event == null)
				return false;
			// A null property name matches only a null property name.
			if (propertyName == null)
				return !(@event.getPropertyName() != null);
			return propertyName.Equals((System.Object) @event.getPropertyName());
		}
		
		/// <summary> Determines whether the values of the given event and the current
		/// event is the same.
		/// 
		/// </summary>
		/// <param name="event">Event to compare with the current object.
		/// 
		/// </param>
		/// <returns> Whether the values of the given event and the current one are
		/// the same.
		/// </returns>
		protected internal virtual bool  equalsPropertyValue(ChangedConversationPropertyValueEvent @event)
		{
			if (@event == null)
				return false;
			// A null value matches only a null value.
			if (propertyValue == null)
				return !(@event.getPropertyValue() != null);
			// Equality of non-null values depends on the value type's own Equals, so
			// reference-equality types match only the same instance.
			return propertyValue.Equals(@event.getPropertyValue());
		}
		
		/// <summary> Builds a default changed event.
		/// 
		/// </summary>
		public ChangedConversationPropertyValueEvent()
		{
			// Both fields start null, so two default events compare equal when their base fields
			// match.
			this.propertyName = null;
			this.propertyValue = null;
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
			// Changing the value of an event that is already in a hashed collection changes its
			// hash.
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
			
			if ((base.equals(@object)) && (@object is ChangedConversationPropertyValueEvent))
			{
				
				// Builds the event for makes the comparison.
				
				ChangedConversationPropertyValueEvent @event = (ChangedConversationPropertyValueEvent) @object;
				// Both the property name and the value must match, after the base class has
				// compared the conversation fields.
				return (equalsPropertyName(@event) && equalsPropertyValue(@event));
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
			// The hash is measure = 31 * measure + hash for the name, then the same for the value,
			// with zero for null; for example base 2 with both fields null gives 2 * 31 * 31 =
			// 1922.
			if (propertyName != null)
				measure += java.lang.String.instancehelper_hashCode(propertyName);
			measure = 31 * measure;
			// The value's hash must be consistent with its Equals for hashed lookups to work.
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
			// The name and value lines come after the base conversation properties.
			base.appendProperties(buffer);
			buffer.append("\n  propertyName:\t");
			buffer.append(propertyName);
			buffer.append("\n  propertyValue:\t");
			// A null value prints as "null".
			buffer.append(propertyValue);
		}
	}
}
