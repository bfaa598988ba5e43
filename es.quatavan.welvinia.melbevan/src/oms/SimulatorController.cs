/*
 * Adapts an OMSInterface to the event bus. Timer events step the interface, set events write a
 * property, and get events read one and send the value back as a SimulatorPropertyValueEvent.
 * Until an interface is set, every event is ignored.
 */
using java.lang;
using es.quatavan.welvinia.melbevan.oms.@event;

namespace es.quatavan.welvinia.melbevan.oms
{
public class SimulatorController : OMSEventListener
	{
		
		protected internal OMSInterface simulatorInterface;
		protected internal EventController eventController;
		public virtual void setEventController(EventController eventController)
		{
			this.eventController = eventController;
		}
		public virtual void close()
		{
			// Shutdown is sent only when an interface was set; OMSSystem.close reaches this
			// method.
			if (simulatorInterface != null)
			{
				simulatorInterface.shutdown();
			}
		}
		public SimulatorController()
		{
			simulatorInterface = null;
			eventController = null;
		}
		/// <summary>
		/// The interface is initialized as soon as it is set, so a null argument throws here.
		/// </summary>
		public virtual void setSimulatorInterface(OMSInterface simulatorInterface)
		{
			this.simulatorInterface = simulatorInterface;
			this.simulatorInterface.initialize();
		}
		public virtual OMSInterface getSimulatorInterface()
		{
			return simulatorInterface;
		}
		public virtual EventController getEventController()
		{
			return eventController;
		}
		public virtual void eventDispatched(OMSEvent omsEvent)
		{
			if (simulatorInterface != null)
			{
				if (omsEvent is TimerEvent)
				{
					simulatorInterface.step();
				}
				else
				{
					if (omsEvent is SetSimulatorPropertyEvent)
					{
						SetSimulatorPropertyEvent setSimulatorPropertyEvent = (SetSimulatorPropertyEvent)omsEvent;
						object value = setSimulatorPropertyEvent.getValue();
						// Numbers of any type are passed on as Double; for example, an Integer 5
						// becomes 5.0. Other values go through unchanged.
						if (value is Number)
						{
							simulatorInterface.setProperty(setSimulatorPropertyEvent.getPropertyName(), Double.valueOf(((Number)value).doubleValue()));
						}
						else
						{
							simulatorInterface.setProperty(setSimulatorPropertyEvent.getPropertyName(), value);
						}
					}
					else
					{
						if (omsEvent is GetSimulatorPropertyEvent)
						{
							GetSimulatorPropertyEvent getSimulatorPropertyEvent = (GetSimulatorPropertyEvent)omsEvent;
							object property = simulatorInterface.getProperty(getSimulatorPropertyEvent.getPropertyName());
							// The property is still read when no event controller is set, but the
							// value is then not sent anywhere.
							if (eventController != null)
							{
								SimulatorPropertyValueEvent simulatorPropertyValueEvent = new SimulatorPropertyValueEvent(this, getSimulatorPropertyEvent.getPropertyName(), property);
								eventController.eventDispatched(simulatorPropertyValueEvent);
							}
						}
					}
				}
			}
		}
	}
}
