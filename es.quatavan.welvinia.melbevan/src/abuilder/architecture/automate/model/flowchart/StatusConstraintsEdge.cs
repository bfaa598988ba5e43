/*
 * A decision edge carrying a constraints list, null until set; the setter stores the given list
 * itself.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{

	public class StatusConstraintsEdge : ConstraintsEdge
	{

		protected internal java.util.List constraints;

		public virtual java.util.List getConstraints()
		{
			return constraints;
		}

		public StatusConstraintsEdge() : base()
		{
			constraints = null;
		}

		public virtual void setConstraints(java.util.List constraints)
		{
			this.constraints = constraints;
		}


	}
}
