namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
	/// <summary>
	/// One instruction of the stack machine ExpressioAvaluar runs: a code (see the constants of
	/// ExpressioAvaluar) and its argument.
	/// </summary>
	public class ExpressioInstruccio : java.lang.Object
	{
		protected internal int tipus;

		protected internal object arguments;

		public ExpressioInstruccio(int tipus) : this(tipus, null)
		{
		}

		public ExpressioInstruccio(int tipus, object arguments)
		{
			this.tipus = tipus;
			this.arguments = arguments;
		}

		public virtual int getTipus() { return tipus; }

		public virtual int getType() { return tipus; }

		public virtual object getArguments() { return arguments; }

		public override string toString()
		{
			return "(" + tipus + " " + arguments + ")";
		}
	}
}
