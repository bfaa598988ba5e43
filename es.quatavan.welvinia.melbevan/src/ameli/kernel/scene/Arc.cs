/*
 * Holds one arc being tried in a running scene: its source and target Estat and the constraint and
 * action lists for the scene's expression manager to check and run. Escena builds one for each
 * candidate arc when a message or a timeout arrives.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using java.util;

	/// <summary>An arc of a scene protocol: the constraints and actions of its message.</summary>
	public class Arc : java.lang.Object
	{
		protected internal Estat origen;

		protected internal Estat desti;

		protected internal List constraints;

		protected internal List actions;

		public Arc(Estat origen, Estat desti, List constraints, List actions)
		{
			this.origen = origen;
			this.desti = desti;
			// Null lists become empty ones, so callers can walk the constraints and actions
			// without null checks.
			this.constraints = constraints != null ? constraints : new ArrayList();
			this.actions = actions != null ? actions : new ArrayList();
		}

		public virtual Estat getOrigen() { return origen; }

		public virtual Estat getDesti() { return desti; }

		public virtual List getConstraints() { return constraints; }

		public virtual List getActions() { return actions; }
	}
}
