namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
	using java.util;

	/// <summary>
	/// Numeric expressions: sums of products of signed factors. A factor is a number, a
	/// parenthesised expression, a numeric variable (?x), bound (!x), property, function or
	/// constructor. "*" binds tighter than "+" and "-"; operators of one level group to the left.
	/// A parse that cannot complete returns null with the tokens where they were.
	/// </summary>
	public class ExpressioNumericParser : java.lang.Object
	{
		public const byte TIPUS = 2;

		protected internal ExpressioTokenizer tokens;

		protected internal ExpressioParser parser;

		public ExpressioNumericParser(ExpressioTokenizer tokens, ExpressioParser parser)
		{
			this.tokens = tokens;
			this.parser = parser;
		}

		public virtual List NUMERIC()
		{
			int mark = tokens.mark();
			List list = term();
			while (list != null && tokens.hasNextToken())
			{
				char op = tokens.nextToken().getTipus();
				if (op != ExpressioToken.SUMA && op != ExpressioToken.RESTA)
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
				list.add(new ExpressioInstruccio(op == ExpressioToken.SUMA ? ExpressioAvaluar.SUMA : ExpressioAvaluar.RESTA));
			}
			if (list == null) tokens.reset(mark);
			return list;
		}

		protected internal virtual List term()
		{
			List list = factor();
			while (list != null && tokens.hasNextToken())
			{
				char op = tokens.nextToken().getTipus();
				int codi = op == '*' ? ExpressioAvaluar.PRODUCTE : op == ExpressioToken.DIVISIO ? ExpressioAvaluar.DIVISIO : op == ExpressioToken.MODUL ? ExpressioAvaluar.MODUL : -1;
				if (codi == -1)
				{
					tokens.previousToken();
					break;
				}
				List right = factor();
				if (right == null)
				{
					tokens.previousToken();
					break;
				}
				list.addAll(right);
				list.add(new ExpressioInstruccio(codi));
			}
			return list;
		}

		protected internal virtual List factor()
		{
			if (!tokens.hasNextToken()) return null;
			int mark = tokens.mark();
			ExpressioToken token = tokens.nextToken();
			if (token.getTipus() == 3)
			{
				List constant = new ArrayList();
				constant.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, token.getValor()));
				return constant;
			}
			if (token.getTipus() == ExpressioToken.RESTA)
			{
				List negated = factor();
				if (negated != null)
				{
					negated.add(new ExpressioInstruccio(ExpressioAvaluar.NEGATIU));
					return negated;
				}
				tokens.reset(mark);
				return null;
			}
			if (token.getTipus() == '(')
			{
				List inner = NUMERIC();
				if (inner != null && tokens.hasNextToken() && tokens.nextToken().getTipus() == ')') return inner;
				tokens.reset(mark);
				return null;
			}
			tokens.previousToken();
			return parser.Operand(TIPUS);
		}
	}
}
