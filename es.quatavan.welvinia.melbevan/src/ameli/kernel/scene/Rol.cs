/*
 * Describes a named role with a lower and an upper bound, which toString renders as
 * "min<=name<=max".
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using java.lang;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;

	public class Rol : java.lang.Object
	{
		public virtual string getNom()
		{
			return nom;
		}

		public virtual int getMaxim()
		{
			return maximRol;
		}

		public virtual int getMinim()
		{
			return minimRol;
		}

		public virtual void setMinim(int _minimRol)
		{
			minimRol = _minimRol;
		}

		public virtual void setMaxim(int _maximRol)
		{
			maximRol = _maximRol;
		}

		[LineNumberTable(new byte[] { 34, 136, 103, 103, 103 }), MethodImpl(MethodImplOptions.NoInlining)]
		public Rol(string _nom)
		{
			nom = _nom;
			// The defaults are 0 for the minimum and -1 for the maximum.
			minimRol = 0;
			maximRol = -1;
		}

		[LineNumberTable(new byte[] { 46, 136, 103, 109, 109 }), MethodImpl(MethodImplOptions.NoInlining)]
		public Rol(string _nom, int _minimRol, int _maximRol)
		{
			nom = _nom;
			// Clamps the minimum to at least 0 and the maximum to at least -1, so Rol(n, -3, -5)
			// gives 0 and -1; the setters apply no such clamping.
			minimRol = Math.max(0, _minimRol);
			maximRol = Math.max(-1, _maximRol);
		}

		public virtual void setNom(string _nom)
		{
			nom = _nom;
		}

		[LineNumberTable(144), MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// A role named r built with the defaults prints "0<=r<=-1".
			return new java.lang.StringBuilder().append(minimRol).append("<=").append(nom).append("<=").append(maximRol).toString();
		}

		private string nom;

		private int minimRol;

		private int maximRol;
	}
}
