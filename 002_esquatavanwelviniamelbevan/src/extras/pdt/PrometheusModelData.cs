namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	/// <summary>
	/// The Prometheus model of a project as the entities file holds it.
	/// </summary>
	public class PrometheusModelData : au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData
	{
		public PrometheusModelData()
		{
		}
	}
}
