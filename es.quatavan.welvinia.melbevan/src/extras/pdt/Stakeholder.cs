namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	/// <summary>
	/// A stakeholder of a project: an entity of the entities file known by its name and description.
	/// </summary>
	public class Stakeholder : au.edu.rmit.cs.prometheus.datamodel.jacob.Entity
	{
		public Stakeholder()
		{
		}
	}
}
