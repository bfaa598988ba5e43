/*
 * Holds the controllers of one experiment and links them through one EventController that it
 * creates. The timer and properties controllers must be non-null, because both are given the event
 * controller unconditionally. The simulator and MAS controllers are optional. When present, each
 * is given the event controller and registered as a listener.
 */
using java.lang;
using es.quatavan.welvinia.melbevan.oms.@event;

namespace es.quatavan.welvinia.melbevan.oms
{
public class OMSSystem
	{
		protected internal TimerController timerController;
		protected internal EventController eventController;
		protected internal PropertiesController propertiesController;
		protected internal SimulatorController simulatorController;
		protected internal MASController masController;
		public OMSSystem(TimerController timerController, PropertiesController propertiesController, SimulatorController simulatorController, MASController masController)
		{
			eventController = new EventController();
			this.timerController = timerController;
			this.propertiesController = propertiesController;
			this.simulatorController = simulatorController;
			this.masController = masController;
			this.timerController.setEventController(eventController);
			this.propertiesController.setEventController(eventController);
			if (this.simulatorController != null)
			{
				this.simulatorController.setEventController(eventController);
				eventController.addOMSEventListener(this.simulatorController);
			}
			if (this.masController != null)
			{
				this.masController.setEventController(eventController);
				eventController.addOMSEventListener(this.masController);
				this.masController.setOMSSystem(this);
			}
			// The properties controller is registered after the optional simulator and MAS
			// listeners; the timer only receives the event controller and is not registered as a
			// listener.
			eventController.addOMSEventListener(this.propertiesController);
		}
		public virtual TimerController getTimerController()
		{
			return timerController;
		}
		public virtual EventController getEventController()
		{
			return eventController;
		}
		public virtual PropertiesController getPropertiesController()
		{
			return propertiesController;
		}
		public virtual SimulatorController getSimulatorController()
		{
			return simulatorController;
		}
		public virtual MASController getMASController()
		{
			return masController;
		}
		/// <summary>
		/// Only the simulator controller is closed here; the MAS controller and the timer are left
		/// as they are.
		/// </summary>
		public virtual void close()
		{
			if (simulatorController != null)
			{
				simulatorController.close();
			}
		}
	}
}
