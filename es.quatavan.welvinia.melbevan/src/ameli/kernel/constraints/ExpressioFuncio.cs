namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
	using java.util;

	/// <summary>
	/// A set of functions the expressions may call by name. Each function has a code; its
	/// parameter and return types are expression type codes (1 string, 2 numeric, 3 boolean, 4 set,
	/// 5 data type, 6 any). A poly-function has several signatures, each with its own code.
	/// </summary>
	public abstract class ExpressioFuncio : java.lang.Object
	{
		/// <summary>The code of the function with that name, or -1.</summary>
		public abstract int getCodi(string nom);

		public virtual bool isPoliFuncio(int codi) { return false; }

		public abstract byte[] getTipusParametresFuncio(int codi);

		public abstract int getTipusRetornFuncio(int codi);

		public virtual int[] getCodisParametresPoliFuncio(int codi) { return new int[0]; }

		public virtual byte[] getTipusParametresPoliFuncio(int codi, int signatura) { return getTipusParametresFuncio(codi); }

		public virtual int getTipusRetornPoliFuncio(int codi, int signatura) { return getTipusRetornFuncio(codi); }

		/// <summary>Runs the function over its argument values (in the written order).</summary>
		public abstract object executar(int codi, List arguments);

		public virtual object executar(int codi, int signatura, List arguments) { return executar(codi, arguments); }
	}
}
