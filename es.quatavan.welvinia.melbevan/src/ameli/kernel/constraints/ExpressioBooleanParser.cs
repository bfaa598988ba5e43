namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
	using java.util;

	/// <summary>
	/// Boolean expressions, loosest first: "or", "and", "not", then a comparison or a boolean
	/// term. A comparison is two numeric expressions (compared as numbers), two string expressions
	/// (compared as strings) or two other elements joined by =, &lt;&gt;, &lt;, &lt;=, &gt;, &gt;=, or an element
	/// "in" a set. Terms: true, false, a parenthesised boolean expression, a boolean variable (?x),
	/// bound (!x), property or function. The right side of "and"/"or" is kept as its own
	/// instruction list, evaluated only when the left side does not decide.
	/// </summary>
	public class ExpressioBooleanParser : java.lang.Object
	{
		public const byte TIPUS = 3;

		protected internal ExpressioTokenizer tokens;

		protected internal ExpressioParser parser;

		public ExpressioBooleanParser(ExpressioTokenizer tokens, ExpressioParser parser)
		{
			this.tokens = tokens;
			this.parser = parser;
		}

		public virtual List BOOLEAN()
		{
			List list = conjuncio();
			while (list != null && tokens.isNextToken(ExpressioToken.OR))
			{
				tokens.nextToken();
				List right = conjuncio();
				if (right == null)
				{
					throw new ExceptionParser("Waiting for a boolean expression after 'or' at: " + tokens.expandTokens() + ".");
				}
				list.add(new ExpressioInstruccio(ExpressioAvaluar.OR, right));
			}
			return list;
		}

		protected internal virtual List conjuncio()
		{
			List list = negacio();
			while (list != null && tokens.isNextToken(ExpressioToken.AND))
			{
				tokens.nextToken();
				List right = negacio();
				if (right == null)
				{
					throw new ExceptionParser("Waiting for a boolean expression after 'and' at: " + tokens.expandTokens() + ".");
				}
				list.add(new ExpressioInstruccio(ExpressioAvaluar.AND, right));
			}
			return list;
		}

		protected internal virtual List negacio()
		{
			if (tokens.isNextToken(ExpressioToken.NOT))
			{
				int mark = tokens.mark();
				tokens.nextToken();
				List list = negacio();
				if (list == null)
				{
					tokens.reset(mark);
					return null;
				}
				list.add(new ExpressioInstruccio(ExpressioAvaluar.NOT));
				return list;
			}
			List comparison = comparacio();
			return comparison != null ? comparison : terme();
		}

		protected internal virtual List comparacio()
		{
			int mark = tokens.mark();
			List list = comparacio(parser.NUMERIC(), ExpressioNumericParser.TIPUS, mark);
			if (list == null) list = comparacio(parser.STRING(), ExpressioStringParser.TIPUS, mark);
			if (list == null) list = comparacio(parser.SET(), ExpressioSetParser.TIPUS, mark);
			if (list == null) list = comparacio(parser.DataType(), 6, mark);
			return list;
		}

		/// <summary>
		/// Completes a comparison whose left side is already parsed; the right side must be of the
		/// same kind (any element for kind 6). Null, with the tokens reset, when it isn't one.
		/// </summary>
		protected internal virtual List comparacio(List left, byte kind, int mark)
		{
			if (left == null || !tokens.hasNextToken())
			{
				tokens.reset(mark);
				return null;
			}
			char op = tokens.nextToken().getTipus();
			int codi = op == '=' ? ExpressioAvaluar.IGUAL : op == ExpressioToken.DIFERENT ? ExpressioAvaluar.DIFERENT : op == ExpressioToken.MENOR ? ExpressioAvaluar.MENOR
				: op == ExpressioToken.MENOR_IGUAL ? ExpressioAvaluar.MENOR_IGUAL : op == ExpressioToken.MAJOR ? ExpressioAvaluar.MAJOR
				: op == ExpressioToken.MAJOR_IGUAL ? ExpressioAvaluar.MAJOR_IGUAL : op == ExpressioToken.IN ? ExpressioAvaluar.PERTANY : -1;
			List right = null;
			if (codi == ExpressioAvaluar.PERTANY)
			{
				right = parser.SET();
			}
			else if (codi != -1)
			{
				right = kind == 2 ? parser.NUMERIC() : kind == 1 ? parser.STRING() : kind == 4 ? parser.SET() : parser.ElementBasic();
			}
			if (right == null)
			{
				tokens.reset(mark);
				return null;
			}
			left.addAll(right);
			left.add(new ExpressioInstruccio(codi));
			return left;
		}

		protected internal virtual List terme()
		{
			if (!tokens.hasNextToken()) return null;
			int mark = tokens.mark();
			ExpressioToken token = tokens.nextToken();
			if (token.getTipus() == ExpressioToken.CERT || token.getTipus() == ExpressioToken.FALS)
			{
				List constant = new ArrayList();
				constant.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, java.lang.Boolean.valueOf(token.getTipus() == ExpressioToken.CERT)));
				return constant;
			}
			if (token.getTipus() == '(')
			{
				List inner = BOOLEAN();
				if (inner != null && tokens.hasNextToken() && tokens.nextToken().getTipus() == ')') return inner;
				tokens.reset(mark);
				return null;
			}
			tokens.previousToken();
			return parser.Operand(TIPUS);
		}
	}
}
