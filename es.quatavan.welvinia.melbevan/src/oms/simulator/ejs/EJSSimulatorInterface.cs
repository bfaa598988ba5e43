using es.quatavan.welvinia.melbevan.oms.mas.melbevan;

namespace es.quatavan.welvinia.melbevan.oms.simulator.ejs
{
	/// <summary>
	/// OMS interface of a simulation packed in a jar. Plain stand-in: this build cannot host the
	/// outside simulation engine, so the simulation never runs; the interface keeps the initial
	/// and current values of the properties, initialize succeeds when the jar can be read (and
	/// sets the initial values), and step changes nothing.
	/// </summary>
	public class EJSSimulatorInterface : AbstractOMSInterface
	{
		protected internal string simulationJarPath;

		public EJSSimulatorInterface(string simulationJarPath)
		{
			this.simulationJarPath = simulationJarPath;
		}

		public override bool initialize()
		{
			if (simulationJarPath == null || !new java.io.File(simulationJarPath).canRead())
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
