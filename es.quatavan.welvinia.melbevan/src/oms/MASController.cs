using es.quatavan.welvinia.melbevan.oms.@event;

namespace es.quatavan.welvinia.melbevan.oms
{
	/// <summary>
	/// Forwards timer ticks and property reads and writes to the MAS interface; ignores every
	/// event while no interface is set.
	/// </summary>
	public class MASController : OMSEventListener
	{
		protected internal OMSInterface masInterface;
		protected internal EventController eventController;

		public MASController()
		{
			masInterface = null;
			eventController = null;
		}

		public virtual void setEventController(EventController eventController)
		{
			this.eventController = eventController;
		}

		/// <summary>
		/// Setting an interface initializes it at once, so it is ready (an AMELI platform built)
		/// right after the experiment is loaded.
		/// </summary>
		public virtual void setMASInterface(OMSInterface masInterface)
		{
			this.masInterface = masInterface;
			this.masInterface.initialize();
		}

		public virtual OMSInterface getMASInterface()
		{
			return masInterface;
		}

		public virtual void setOMSSystem(OMSSystem omsSystem)
		{
			if (masInterface != null)
			{
				masInterface.setOMSSystem(omsSystem);
			}
		}

		public virtual void eventDispatched(OMSEvent omsEvent)
		{
			if (masInterface != null)
			{
				if (omsEvent is TimerEvent)
				{
					masInterface.step();
				}
				else if (omsEvent is SetMASPropertyEvent)
				{
					SetMASPropertyEvent setMASPropertyEvent = (SetMASPropertyEvent) omsEvent;
					masInterface.setProperty(setMASPropertyEvent.getPropertyName(), setMASPropertyEvent.getValue());
				}
				else if (omsEvent is GetMASPropertyEvent)
				{
					GetMASPropertyEvent getMASPropertyEvent = (GetMASPropertyEvent) omsEvent;
					object property = masInterface.getProperty(getMASPropertyEvent.getPropertyName());
					if (eventController != null)
					{
						eventController.eventDispatched(new MASPropertyValueEvent(this, getMASPropertyEvent.getPropertyName(), property));
					}
				}
			}
		}
	}
}
