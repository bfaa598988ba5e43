namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	/// <summary>The value a variable takes in one transition (or one evaluation).</summary>
	public class Binding : java.lang.Object
	{
		protected internal Variable variable;

		protected internal object valor;

		public Binding(Variable variable, object valor)
		{
			this.variable = variable;
			this.valor = valor;
		}

		public virtual Variable getVariable() { return variable; }

		public virtual object getValor() { return valor; }

		public override string toString() { return "(" + variable + " = " + valor + ")"; }
	}
}
