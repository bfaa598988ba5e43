namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using java.util;

	/// <summary>One step of a scene: from a state to a state with the bindings of the said message.</summary>
	public class Transicio : java.lang.Object
	{
		protected internal int id;

		protected internal Estat origen;

		protected internal Estat desti;

		protected internal List bindings;

		public Transicio(int id, Estat origen, Estat desti, List bindings)
		{
			this.id = id;
			this.origen = origen;
			this.desti = desti;
			this.bindings = bindings != null ? bindings : new ArrayList();
		}

		public virtual int getId() { return id; }

		public virtual Estat getOrigen() { return origen; }

		public virtual Estat getDesti() { return desti; }

		public virtual List getBindings() { return bindings; }

		/// <summary>The value bound to the variable (matched by name) in this transition, or null.</summary>
		public virtual object buscarBinding(Variable variable)
		{
			Binding b = getBinding(variable);
			return b != null ? b.getValor() : null;
		}

		protected internal virtual Binding getBinding(Variable variable)
		{
			for (Iterator it = bindings.iterator(); it.hasNext(); )
			{
				Binding b = (Binding) it.next();
				if (b.getVariable() == variable || java.lang.String.instancehelper_equals(b.getVariable().getName(), variable.getName())) return b;
			}
			return null;
		}

		public virtual bool bindsAll(List variables)
		{
			for (Iterator it = variables.iterator(); it.hasNext(); )
			{
				if (getBinding((Variable) it.next()) == null) return false;
			}
			return true;
		}

		public override string toString() { return id + ":" + origen + "->" + desti + bindings; }
	}
}
