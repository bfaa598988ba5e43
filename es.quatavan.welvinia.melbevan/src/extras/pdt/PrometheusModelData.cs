namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	/// <summary>
	/// The Prometheus model of a project as the entities file holds it, with its stakeholders.
	/// </summary>
	public class PrometheusModelData : au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData
	{
		protected aos.apib.BaseList stakeholders = new aos.apib.BaseList();

		public PrometheusModelData()
		{
		}

		public virtual aos.apib.BaseList getStakeholders()
		{
			return stakeholders;
		}
	}
}
