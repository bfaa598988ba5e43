namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	
	/// <summary> Event that represents a change of one of the properties of an electronic
	/// institution.
	/// 
	/// This event is generated for both electronic institutions, programs and
	/// performative structures.
	/// </summary>
	/// <version>  $Revision: 6388 $ $Date: 2007-12-11 13:48:52 +0100 (Tue, 11 Dec 2007) $
	/// </version>
	/// <seealso cref="ChangedPropertyEvent">
	/// </seealso>
	public  class ChangedEInstitutionPropertyValueEvent:EInstitutionMonitorEvent, ChangedPropertyEvent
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
		
		/// <summary> Builds a new changed eInstituion property value event.
		/// 
		/// </summary>
		/// <param name="property">The name of the changed property.
		/// </param>
		/// <param name="value">The new value for the changed property.
		/// </param>
		public ChangedEInstitutionPropertyValueEvent(System.String property, System.Object value):this(null, null, null, property, value)
		{
		}
		
		/// <summary> Builds a new changed event.
		/// 
		/// </summary>
		/// <param name="property">The name of the changed property.
		/// </param>
		/// <param name="platform">The platform.
		/// </param>
		/// <param name="federation">The federation.
		/// </param>
		/// <param name="eInstitution">The e-institution/program.
		/// </param>
		/// <param name="value">The new value for the changed property.
		/// </param>
		public ChangedEInstitutionPropertyValueEvent(System.String platform, System.String federation, System.String eInstitution, System.String property, System.Object value):base(platform, federation, eInstitution)
		{
			// The name and value are stored as given, and null is allowed.
			this.propertyName = property;
			this.propertyValue = value;
		}
		
		/// <summary> Builds a new changed event.
		/// 
		/// </summary>
		/// <param name="timestamp">Time stamp.
		/// 
		/// </param>
		/// <param name="property">The name of the changed property.
		/// </param>
		/// <param name="platform">The platform.
		/// </param>
		/// <param name="federation">The federation.
		/// </param>
		/// <param name="eInstitution">The e-institution/program.
		/// </param>
		/// <param name="value">The new value for the changed property.
		/// </param>
		public ChangedEInstitutionPropertyValueEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, System.String property, System.Object value):base(timeStamp, platform, federation, eInstitution)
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
		protected internal virtual bool  equalsPropertyName(ChangedEInstitutionPropertyValueEvent @event)
		{
			// A null event never matches.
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
		protected internal virtual bool  equalsPropertyValue(ChangedEInstitutionPropertyValueEvent @event)
		{
			if (@event == null)
				return false;
			// A null value matches only a null value.
			if (propertyValue == null)
				return !(@event.getPropertyValue() != null);
			// Non-null values are compared with the value's own Equals, so the result depends on
			// how that type defines equality.
			return propertyValue.Equals(@event.getPropertyValue());
		}
		
		/// <summary> Builds a default changed event.
		/// 
		/// </summary>
		public ChangedEInstitutionPropertyValueEvent()
		{
			// Both fields start null.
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
			// Changing the value of an event already held in a hashed collection changes its hash.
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
			
			if ((base.equals(@object)) && (@object is ChangedEInstitutionPropertyValueEvent))
			{
				
				// Builds the event for makes the comparison.
				
				ChangedEInstitutionPropertyValueEvent @event = (ChangedEInstitutionPropertyValueEvent) @object;
				// Both the name and the value must match, on top of the base institution fields.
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
			// Each field adds 31 * measure + hash, with zero for null; for example base 3 with
			// both fields null gives 3 * 31 * 31 = 2883.
			if (propertyName != null)
				measure += java.lang.String.instancehelper_hashCode(propertyName);
			measure = 31 * measure;
			// The value's hash must agree with its Equals, or equal events may hash differently.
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
			// Base properties are written first, then the name and value lines.
			base.appendProperties(buffer);
			buffer.append("\n  propertyName:\t");
			buffer.append(propertyName);
			buffer.append("\n  propertyValue:\t");
			// A null value prints as "null".
			buffer.append(propertyValue);
		}
	}
}
