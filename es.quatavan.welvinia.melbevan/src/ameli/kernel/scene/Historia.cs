namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using java.util;

	/// <summary>The transitions a scene has gone through, oldest first.</summary>
	public class Historia : java.lang.Object
	{
		protected internal List transicions = new ArrayList();

		public virtual void addTransicio(Transicio transicio) { transicions.add(transicio); }

		public virtual List getTransicions() { return transicions; }

		/// <summary>The transitions from state origen to state desti, newest first.</summary>
		public virtual List getTransicions(Estat origen, Estat desti)
		{
			ArrayList retorn = new ArrayList();
			for (int i = transicions.size() - 1; i >= 0; i--)
			{
				Transicio t = (Transicio) transicions.get(i);
				if (t.getOrigen() == origen && t.getDesti() == desti) retorn.add(t);
			}
			return retorn;
		}

		public virtual void clear() { transicions.clear(); }

		public override string toString() { return java.lang.Object.instancehelper_toString(transicions); }
	}
}
