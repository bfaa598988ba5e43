/*
 * Serves the built-in functions to the expression parser by name. getCodi turns a name into its
 * index in NOMS, and that same index selects the parameter types in PARAMETRES and the case run by
 * executar. Every function reports return type 2 (numeric).
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
	using java.lang;
	using java.util;

	/// <summary>
	/// The built-in functions: size(set), abs(n), max(n, n), min(n, n), length(string), now()
	/// (milliseconds of the clock).
	/// </summary>
	public class ExpressioFuncionsDefault : ExpressioFuncio
	{
		protected internal static readonly string[] NOMS = { "size", "abs", "max", "min", "length", "now" };

		/// <summary>
		/// Parameter type codes in NOMS order: size takes a set (4), abs a number (2), max and min
		/// two numbers, length a string (1), and now takes none.
		/// </summary>
		protected internal static readonly byte[][] PARAMETRES = { new byte[] { 4 }, new byte[] { 2 }, new byte[] { 2, 2 }, new byte[] { 2, 2 }, new byte[] { 1 }, new byte[0] };

		protected internal ExpressioParser parser;

		public ExpressioFuncionsDefault(ExpressioParser parser)
		{
			this.parser = parser;
		}

		public override int getCodi(string nom)
		{
			// An unknown name gives -1 from indexOf, the not-found code of getCodi.
			return Arrays.asList(NOMS).indexOf(nom);
		}

		/// <summary>
		/// codi must lie in 0..5; any other index throws an index-out-of-range exception.
		/// </summary>
		public override byte[] getTipusParametresFuncio(int codi) { return PARAMETRES[codi]; }

		public override int getTipusRetornFuncio(int codi) { return 2; }

		public override object executar(int codi, List arguments)
		{
			switch (codi)
			{
				case 0:
					return new Long(((Collection) arguments.get(0)).size());
				case 1:
					return ExpressioAvaluar.numero(arguments.get(0), global::System.Math.Abs(((Number) arguments.get(0)).doubleValue()));
				case 2:
				case 3:
					double a = ((Number) arguments.get(0)).doubleValue(), b = ((Number) arguments.get(1)).doubleValue();
					// max (2) and min (3) share one test. For max(3, 5), a >= b is false and codi
					// == 2 is true, so they differ and the second argument, 5, is returned. For
					// min(3, 5), both sides are false, so the first argument, 3, is returned. On a
					// tie, max returns the first argument and min the second. The argument object
					// itself is returned, not its double.
					return (codi == 2) == (a >= b) ? arguments.get(0) : arguments.get(1);
				case 4:
					return new Long(((string) arguments.get(0)).Length);
				default:
					// Every code other than 0 to 4 ends here, so now() is code 5.
					return new Long(java.lang.System.currentTimeMillis());
			}
		}
	}
}
