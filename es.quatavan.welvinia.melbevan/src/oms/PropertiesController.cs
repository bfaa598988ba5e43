/*
 * Relays property values between a multi-agent system and a simulator over the shared
 * EventController. Two maps pair MAS names with simulator names, one for each direction, and a
 * third caches the latest value of each property. On each timer event it asks for every mapped
 * source property. When a value event comes back, it caches the value and forwards a set event to
 * the other side under the mapped name.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.oms.@event;

namespace es.quatavan.welvinia.melbevan.oms
{
public class PropertiesController : OMSEventListener
	{
		
		/// <summary>
		/// Keys are MAS names whose values are pushed to the simulator; the key sets of both
		/// direction maps also decide which properties are polled on each tick.
		/// </summary>
		protected internal Map masToSimulatorPropertyMap;
		protected internal Map simulatorToMASPropertyMap;
		/// <summary>
		/// Cached values are keyed by MAS name, or by simulator name when a simulator property has
		/// no MAS mapping.
		/// </summary>
		protected internal Map propertyValueMap;
		protected internal EventController eventController;
        [MethodImpl(MethodImplOptions.NoInlining)]
		public PropertiesController()
		{
			masToSimulatorPropertyMap = new HashMap();
			simulatorToMASPropertyMap = new HashMap();
			propertyValueMap = new HashMap();
			eventController = null;
		}
		public virtual void setEventController(EventController eventController)
		{
			this.eventController = eventController;
		}
		public PropertiesController(EventController eventController)
		{
			masToSimulatorPropertyMap = new HashMap();
			simulatorToMASPropertyMap = new HashMap();
			propertyValueMap = new HashMap();
			this.eventController = eventController;
		}
		public virtual EventController getEventController()
		{
			return eventController;
		}
		public virtual void mapMASToSimulatorProperty(string masPropertyName, string simulatorPropertyName)
		{
			// Null names are ignored; mapping an existing MAS name again replaces its simulator
			// target.
			if (masPropertyName != null && simulatorPropertyName != null)
			{
				masToSimulatorPropertyMap.put(masPropertyName, simulatorPropertyName);
			}
		}
		public virtual string getMASToSimulatorProperty(string masPropertyName)
		{
			return (string)masToSimulatorPropertyMap.get(masPropertyName);
		}
		public virtual void mapSimulatorToMASProperty(string simulatorPropertyName, string masPropertyName)
		{
			if (simulatorPropertyName != null && masPropertyName != null)
			{
				simulatorToMASPropertyMap.put(simulatorPropertyName, masPropertyName);
			}
		}
		public virtual string getSimulatorToMASProperty(string simulatorPropertyName)
		{
			return (string)simulatorToMASPropertyMap.get(simulatorPropertyName);
		}
		public virtual object getPropertyValueWithMASName(string masPropertyName)
		{
			return propertyValueMap.get(masPropertyName);
		}
		/// <summary>
		/// Only mapped names resolve here; an unmapped simulator name gives null.
		/// </summary>
		public virtual object getPropertyValueWithSimulatorName(string simulatorPropertyName)
		{
			string text = (string)simulatorToMASPropertyMap.get(simulatorPropertyName);
			if (text != null)
			{
				return propertyValueMap.get(text);
			}
			return null;
		}
		public virtual void eventDispatched(OMSEvent omsEvent)
		{
			// Without an event controller the event is ignored entirely, so nothing is cached or
			// forwarded.
			if (eventController != null && omsEvent != null)
			{
				if (omsEvent is TimerEvent)
				{
					Iterator it = masToSimulatorPropertyMap.keySet().iterator();
					while (it.hasNext())
					{
						string text = (string)it.next();
						GetMASPropertyEvent getMASPropertyEvent = new GetMASPropertyEvent(this, text);
						eventController.eventDispatched(getMASPropertyEvent);
                        // Each request is followed by processEvents before the next key is
                        // requested.
                        eventController.processEvents();
					}
					it = simulatorToMASPropertyMap.keySet().iterator();
					while (it.hasNext())
					{
						string text = (string)it.next();
						GetSimulatorPropertyEvent getSimulatorPropertyEvent = new GetSimulatorPropertyEvent(this, text);
						eventController.eventDispatched(getSimulatorPropertyEvent);
						eventController.processEvents();
					}
				}
				else
				{
					if (omsEvent is MASPropertyValueEvent)
					{
						PropertyValueEvent propertyValueEvent = (PropertyValueEvent)omsEvent;
						string text = (string)masToSimulatorPropertyMap.get(propertyValueEvent.getPropertyName());
						// Example: with speed mapped to vel, a MAS value event speed=3 caches
						// speed=3 and sends SetSimulatorPropertyEvent(vel, 3). An unmapped MAS
						// name is cached but not forwarded.
						propertyValueMap.put(propertyValueEvent.getPropertyName(), propertyValueEvent.getValue());
						if (text != null)
						{
							SetSimulatorPropertyEvent setSimulatorPropertyEvent = new SetSimulatorPropertyEvent(this, text, propertyValueEvent.getValue());
							eventController.eventDispatched(setSimulatorPropertyEvent);
						}
					}
					else
					{
						if (omsEvent is SimulatorPropertyValueEvent)
						{
							PropertyValueEvent propertyValueEvent = (PropertyValueEvent)omsEvent;
							string text = (string)simulatorToMASPropertyMap.get(propertyValueEvent.getPropertyName());
							// The value is cached under the MAS name when one is mapped, otherwise
							// under the simulator's own name, and only mapped values are forwarded
							// to the MAS.
							if (text != null)
							{
								propertyValueMap.put(text, propertyValueEvent.getValue());
							}
							else
							{
								propertyValueMap.put(propertyValueEvent.getPropertyName(), propertyValueEvent.getValue());
							}
							if (text != null)
							{
								SetMASPropertyEvent setMASPropertyEvent = new SetMASPropertyEvent(this, text, propertyValueEvent.getValue());
								eventController.eventDispatched(setMASPropertyEvent);
							}
						}
					}
				}
			}
		}
	}
}
