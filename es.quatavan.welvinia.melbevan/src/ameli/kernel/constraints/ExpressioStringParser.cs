namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
	using java.util;

	/// <summary>
	/// String expressions: terms joined by "+" (concatenation). A term is a quoted string, a
	/// parenthesised string expression, a string variable (?x), bound (!x), property, function or
	/// constructor. A parse that cannot complete returns null with the tokens where they were.
	/// </summary>
	public class ExpressioStringParser : java.lang.Object
	{
		public const byte TIPUS = 1;

		protected internal ExpressioTokenizer tokens;

		protected internal ExpressioParser parser;

		public ExpressioStringParser(ExpressioTokenizer tokens, ExpressioParser parser)
		{
			this.tokens = tokens;
			this.parser = parser;
		}

		public virtual List STRING()
		{
			List list = term();
			while (list != null && tokens.hasNextToken())
			{
				if (tokens.nextToken().getTipus() != ExpressioToken.SUMA)
				{
					tokens.previousToken();
					break;
				}
				List right = term();
				if (right == null)
				{
					tokens.previousToken();
					break;
				}
				list.addAll(right);
				list.add(new ExpressioInstruccio(ExpressioAvaluar.CONCATENAR));
			}
			return list;
		}

		protected internal virtual List term()
		{
			if (!tokens.hasNextToken()) return null;
			int mark = tokens.mark();
			ExpressioToken token = tokens.nextToken();
			if (token.getTipus() == 2)
			{
				List constant = new ArrayList();
				constant.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, token.getValor()));
				return constant;
			}
			if (token.getTipus() == '(')
			{
				List inner = STRING();
				if (inner != null && tokens.hasNextToken() && tokens.nextToken().getTipus() == ')') return inner;
				tokens.reset(mark);
				return null;
			}
			tokens.previousToken();
			return parser.Operand(TIPUS);
		}
	}
}
