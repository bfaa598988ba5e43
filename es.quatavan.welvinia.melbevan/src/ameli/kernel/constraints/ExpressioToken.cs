namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
	/// <summary>
	/// One token of an expression. The type is a character: 2 string, 3 number, 4 identifier, the
	/// punctuation character itself, or 6 + the index of the operator in OPERADORS.
	/// </summary>
	public class ExpressioToken : java.lang.Object
	{
		public static readonly char[] BLANCS = { ' ', '\t', '\n', '\r', '\f' };

		/// <summary>Characters that are a token by themselves; '=' assigns in actions and compares in constraints.</summary>
		public static readonly char[] PUNTUACIO = { '(', ')', ',', '.', '?', '!', '=', '*', '{', '}' };

		/// <summary>
		/// Operator words and symbols; operator p has token type 6 + p, so "to" is 12. Longer symbols
		/// come before their prefixes, the tokenizer takes the first that matches.
		/// </summary>
		public static readonly string[] OPERADORS = { "+", "-", "/", "%", "<>", "<=", "to", ">=", "<", ">", "and", "or", "not", "true", "false", "in", "union", "intersection" };

		public const char SUMA = (char) 6, RESTA = (char) 7, DIVISIO = (char) 8, MODUL = (char) 9, DIFERENT = (char) 10, MENOR_IGUAL = (char) 11,
			TO = (char) 12, MAJOR_IGUAL = (char) 13, MENOR = (char) 14, MAJOR = (char) 15, AND = (char) 16, OR = (char) 17, NOT = (char) 18,
			CERT = (char) 19, FALS = (char) 20, IN = (char) 21, UNIO = (char) 22, INTERSECCIO = (char) 23;

		protected internal char tipus;

		protected internal object valor;

		public ExpressioToken(char tipus) : this(tipus, null)
		{
		}

		public ExpressioToken(char tipus, object valor)
		{
			this.tipus = tipus;
			this.valor = valor;
		}

		public virtual char getTipus() { return tipus; }

		public virtual char getType() { return tipus; }

		public virtual void setType(char type) { tipus = type; }

		public virtual object getValor() { return valor; }

		public virtual object getValue() { return valor; }

		public virtual void setValor(object valor) { this.valor = valor; }

		public virtual void setValue(object value) { valor = value; }

		public override string toString()
		{
			return valor != null ? java.lang.String.valueOf(valor) : tipus >= 6 && tipus < 6 + OPERADORS.Length ? OPERADORS[tipus - 6] : tipus.ToString();
		}
	}
}
