/*
 * Names one state of a scene protocol; getNom, getName and toString all return the name passed to
 * the constructor.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	/// <summary>A state of a scene protocol.</summary>
	public class Estat : java.lang.Object
	{
		protected internal string nom;

		public Estat(string nom)
		{
			this.nom = nom;
		}

		public virtual string getNom() { return nom; }

		public virtual string getName() { return nom; }

		public override string toString() { return nom; }
	}
}
