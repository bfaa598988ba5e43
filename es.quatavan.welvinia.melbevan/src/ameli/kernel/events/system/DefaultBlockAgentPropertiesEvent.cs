namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	using es.quatavan.welvinia.melbevan.ameli.content;
	using java.lang;
	using java.util;

	/// <summary>
	/// Request to block the named properties of one agent; the agent is kept by the base agent
	/// event.
	/// </summary>
	public class DefaultBlockAgentPropertiesEvent : DefaultAgentEvent, BlockAgentPropertiesEvent, SystemActionEvent, ActionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent, SystemEvent, AgentEvent
	{
		protected internal string[] propertyNames;

		public DefaultBlockAgentPropertiesEvent(string[] propertyNames, AgentAttribute agent)
			: base(agent)
		{
			this.propertyNames = propertyNames;
		}

		/// <summary>
		/// Order-insensitive comparison: {"a","b"} equals {"b","a"}. Sorted copies are compared,
		/// so the stored names of this event and of the other one keep their order.
		/// </summary>
		protected internal virtual bool equalsPropertyNames(BlockAgentPropertiesEvent @event)
		{
			// A null event counts as a match only when this event has no names either.
			if (@event == null)
			{
				if (this.propertyNames == null)
				{
					return true;
				}
				return false;
			}
			string[] names = @event.getPropertyNames();
			if (this.propertyNames == null)
			{
				if (names == null)
				{
					return true;
				}
				return false;
			}
			// Arrays of different length are never equal, so the sort is skipped for them.
			if (names != null && this.propertyNames.Length == names.Length)
			{
				string[] mine = (string[])this.propertyNames.Clone();
				string[] other = (string[])names.Clone();
				java.util.Arrays.sort(mine);
				java.util.Arrays.sort(other);
				// Element-wise after sorting; duplicate names count, so {"a","a"} does not match
				// {"a","b"}.
				return java.util.Arrays.equals(mine, other);
			}
			return false;
		}

		public DefaultBlockAgentPropertiesEvent()
		{
			this.propertyNames = null;
		}

		public DefaultBlockAgentPropertiesEvent(long timeStamp, string[] propertyNames, AgentAttribute agent)
			: base(timeStamp, agent)
		{
			this.propertyNames = propertyNames;
		}

		public virtual string[] getPropertyNames()
		{
			return this.propertyNames;
		}

		public virtual void setPropertyNames(string[] propertyNames)
		{
			this.propertyNames = propertyNames;
		}

		public override bool equals(object @object)
		{
			// The base check runs before the name check, so the names are copied and sorted only
			// for events that already match on the base fields.
			return @object is BlockAgentPropertiesEvent && base.equals(@object) && this.equalsPropertyNames((BlockAgentPropertiesEvent)@object);
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			hash *= 31;
			if (this.propertyNames != null)
			{
				// The sum of element hashes ignores order, so two events that equal each other hash
				// alike.
				int namesHash = 0;
				foreach (string name in this.propertyNames)
				{
					if (name != null)
					{
						namesHash += java.lang.Object.instancehelper_hashCode(name);
					}
				}
				return (hash + namesHash);
			}
			return hash;
		}

		public override string toString()
		{
			StringBuffer stringBuffer = new StringBuffer();
			stringBuffer.append("BlockAgentPropertiesEvent(propertyNames:");
			if (this.propertyNames != null)
			{
				// With null names nothing is printed after "propertyNames:".
				stringBuffer.append(java.lang.Object.instancehelper_toString(java.util.Arrays.asList(this.propertyNames)));
			}
			stringBuffer.append(", agent:");
			StringBuffer stringBuffer2 = stringBuffer.append(this.agent).append(", timeStamp:").append(this.timeStamp).append(")");
			return stringBuffer2.toString();
		}
	}
}
