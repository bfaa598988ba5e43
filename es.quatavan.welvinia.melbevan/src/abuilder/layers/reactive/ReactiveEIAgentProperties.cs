using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive
{

	/// <summary>
	/// Named holder of an agent's initial role, monitoring flag and property list; equality covers
	/// the name, role, flag and the properties compared regardless of order.
	/// </summary>
	public class ReactiveEIAgentProperties : DefaultNamed, Propertyable
	{

		/// <summary>
		/// The initial role name. </summary>
		protected internal string initialRoleName;

		/// <summary>
		/// Flag to desactivate the monitoring of the agent. </summary>
		protected internal bool monitoring;

		/// <summary>
		/// Properties </summary>
		protected internal java.util.List properties;

		/// <summary>
		/// Class constructor. </summary>
		public ReactiveEIAgentProperties(string name, string initialRoleName, bool monitoring) : base(name)
		{

			this.initialRoleName = initialRoleName;
			this.monitoring = monitoring;
			// Always non-null here, so getProperty can lock on it; the list is shared with callers
			// through getProperties.
			this.properties = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
		}

		/// <summary>
		/// Gets the list of the agent's properties. Each element of
		/// this list is a Property class. The properties could be instantiated or not.
		/// The property value is contained in the Property class.
		/// </summary>
		/// <returns> List of the agent's properties.
		/// </returns>
		public virtual java.util.List getProperties()
		{
			return this.properties;
		}

		/// <summary>
		/// Gets the initial role name.
		/// </summary>
		/// <returns> The initial role name.
		/// </returns>
		public virtual string getInitialRoleName()
		{
			return this.initialRoleName;
		}

		/// <summary>
		/// Returns true if the monitoring of the agent is activated or false
		/// otherwise.
		/// </summary>
		/// <returns> True if the monitoring is activated and false otherwise.
		/// </returns>
		public virtual bool isMonitoring()
		{
			return this.monitoring;
		}

		/// <summary>
		/// Sets the initial role name.
		/// </summary>
		/// <param name="initialRoleName"> The initial role name.
		/// </param>
		public virtual void setInitialRoleName(string initialRoleName)
		{
			this.initialRoleName = initialRoleName;
		}

		/// <summary>
		/// Sets to active/desactive the monitoring of the agent.
		/// </summary>
		/// <param name="monitoring"> Flag to indicate if the monitoring is actived/desactived.
		/// </param>
		public virtual void setMonitoring(bool monitoring)
		{
			this.monitoring = monitoring;
		}

		/// <summary>
		/// Class constructor. </summary>
		public ReactiveEIAgentProperties() : this(null, null, false)
		{
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		public ReactiveEIAgentProperties(ReactiveEIAgentProperties agentProperties) : base(agentProperties)
		{
			// Builds a new list so the copy never shares structure with the source object.
			properties = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
			if (agentProperties != null)
			{

				this.setInitialRoleName(agentProperties.getInitialRoleName());

				this.setMonitoring(agentProperties.isMonitoring());

				java.util.List assignedProperties = agentProperties.getProperties();
				if (assignedProperties != null && !assignedProperties.isEmpty())
				{

					// Create the copy of the agent property list
					lock (assignedProperties)
					{
						int size = assignedProperties.size();
						for (int i = 0; i < size; i++)
						{
							Property p = (Property) assignedProperties.get(i);
							PropertyImpl newProp = new PropertyImpl(p);
							object value = newProp.getDefaultValue();
							// The default value is also copied, so changing a value on one object
							// does not change the other.
							object copyOfValue = InstanceFactoryImpl.getInstanceFactory().buildCopyOf(value);
							newProp.setDefaultValue(copyOfValue);

							properties.add(newProp);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true if both objects have the same initial role or false otherwise.
		/// </summary>
		/// <param name="agent"> Object to compare with.
		/// </param>
		/// <returns> True if both objects have the same initial role name or
		/// false otherwise.
		///  </returns>
		protected internal virtual bool equalsInitialRoleName(ReactiveEIAgentProperties agent)
		{
			if (this.initialRoleName == null)
			{
				// Two null role names count as equal.
				return (agent.getInitialRoleName() == null) ? true : false;
			}
			return this.initialRoleName.Equals(agent.getInitialRoleName());
		}

		/// <summary>
		/// Returns true if both objects have the same properties and
		/// false otherwise.
		/// </summary>
		/// <param name="propertyable"> Object to compare with.
		/// </param>
		/// <returns> True if both objects have the same properties or
		/// false otherwise.
		///  </returns>
		protected internal virtual bool equalsProperties(Propertyable propertyable)
		{
			if (this.properties == null)
			{
				return (propertyable.getProperties() == null || propertyable.getProperties().isEmpty()) ? true : false;
			}
			if (propertyable.getProperties() == null)
			{
				return this.properties.isEmpty();
			}

			// The cheap size check runs before the copies and sorts below.
			if (this.properties.size() != propertyable.getProperties().size())
			{
				return false;
			}

			// Copy the properties and sort them
			java.util.ArrayList thisList = new java.util.ArrayList(this.properties);
			// Sorting copies makes equality independent of insertion order; it needs the elements
			// to be mutually comparable and leaves the stored lists untouched.
			java.util.Collections.sort(thisList);

			java.util.ArrayList list = new java.util.ArrayList(propertyable.getProperties());
			java.util.Collections.sort(list);

			return thisList.equals(list);
		}

		/// <summary>
		/// Class constructor. </summary>
		public ReactiveEIAgentProperties(string name) : this(name, null, false)
		{
		}

		/// <summary>
		/// Gets the property whose name is 'name'.
		/// </summary>
		public virtual Property getProperty(string name)
		{
			// Unlike the agent's lookup there is no null guard; this relies on every constructor
			// setting the list.
			lock (properties)
			{
				int size = properties.size();
				for (int i = 0; i < size; i++)
				{
					Property property = (Property) properties.get(i);
					string pName = property.getName();
					if (object.ReferenceEquals(name, pName) || (name != null && name.Equals(pName)))
					{
						return property;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns true if both objects are the same agent or false otherwise.
		/// </summary>
		/// <param name="object"> Object to compare with.
		/// </param>
		/// <returns> True if both objects are the same agent or false otherwise.
		///  </returns>
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is ReactiveEIAgentProperties && base.equals(@object))
			{
				ReactiveEIAgentProperties agent = (ReactiveEIAgentProperties) @object;

				if (this.equalsInitialRoleName(agent) && this.monitoring == agent.isMonitoring() && this.equalsProperties(agent))
				{
					return true;
				}
			}
			return false;
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			// Combines the fields with a multiplier of 31; a null role adds nothing, leaving only
			// the shift.
			hash = hash * 31;

			if (this.initialRoleName != null)
			{
				hash += java.lang.String.instancehelper_hashCode(this.initialRoleName);
			}
			hash = hash * 31;

			hash += new java.lang.Boolean(monitoring).hashCode();
			hash = hash * 31;

			if (this.properties != null)
			{
				// Uses an order-independent hash, since equals ignores the order of the properties.
				hash += new java.util.HashSet(new java.util.ArrayList(this.properties)).hashCode();
			}

			return hash;
		}

		/// <summary>
		/// Gets a string representation for the reactive agent... </summary>
		/// <returns> The string representation for this reactive agent.
		/// </returns>
		public override string toString()
		{

			StringBuffer sb = new StringBuffer();
			sb.append("ReactiveEIAgentProperties:\n\t name:");
			sb.append(name);
			sb.append("\n\t initialRoleName:");
			sb.append(initialRoleName);
			sb.append("\n\t monitoring:");
			sb.append(monitoring);
			sb.append("\n\t properties:");
			sb.append(properties);
			sb.append("\n");

			return sb.toString();
		}
	}

}
