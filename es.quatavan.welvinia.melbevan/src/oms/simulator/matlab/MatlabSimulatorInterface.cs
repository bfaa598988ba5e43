using es.quatavan.welvinia.melbevan.oms.mas.melbevan;

namespace es.quatavan.welvinia.melbevan.oms.simulator.matlab
{
	/// <summary>
	/// OMS interface of a model run by an outside numeric engine, stepLength units per step.
	/// Plain stand-in: this build cannot host that engine, so the model never runs; the interface
	/// keeps the initial and current values of the properties, initialize succeeds when the model
	/// file can be read (and sets the initial values), and step changes nothing.
	/// </summary>
	public class MatlabSimulatorInterface : AbstractOMSInterface
	{
		protected internal string model;

		protected internal long stepLength;

		public MatlabSimulatorInterface(string model, long stepLength)
		{
			this.model = model;
			this.stepLength = stepLength;
		}

		public override bool initialize()
		{
			if (model == null || !new java.io.File(model).canRead())
			{
				return false;
			}
			applyInitialProperties();
			return true;
		}

		public override bool shutdown()
		{
			return true;
		}

		public override void step()
		{
		}
	}
}
