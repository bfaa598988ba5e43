/*
 * Parses set expressions into postfix instruction lists. SET reads one term, then for each union
 * or intersection appends the right term's instructions followed by the operator, so "A union B
 * intersection C" groups as (A union B) intersection C. term handles literals and parentheses
 * itself. Otherwise it tries the shared parser's operand forms in a fixed order, and the first
 * non-null result wins. A term that fails resets the tokenizer to its mark, but a missing set
 * after an operator throws ExceptionParser.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
	using java.util;

	/// <summary>
	/// Set (list) expressions: terms joined by "union" or "intersection", left to right. A term is
	/// a literal {e1, e2, ...}, a parenthesised set expression, a set variable (?x), bound (!x), the
	/// earlier values of a bound (!x(1 to 3), !x(W0, W1, ...)), property, function or constructor.
	/// </summary>
	public class ExpressioSetParser : java.lang.Object
	{
		public const byte TIPUS = 4;

		protected internal ExpressioTokenizer tokens;

		protected internal ExpressioParser parser;

		public ExpressioSetParser(ExpressioTokenizer tokens, ExpressioParser parser)
		{
			this.tokens = tokens;
			this.parser = parser;
		}

		public virtual List SET()
		{
			List list = term();
			while (list != null && tokens.hasNextToken())
			{
				char op = tokens.nextToken().getTipus();
				if (op != ExpressioToken.UNIO && op != ExpressioToken.INTERSECCIO)
				{
					// Step back so the caller sees the token that is not a set operator.
					tokens.previousToken();
					break;
				}
				List right = term();
				if (right == null)
				{
					throw new ExceptionParser("Waiting for a set at: " + tokens.expandTokens() + ".");
				}
				list.addAll(right);
				list.add(new ExpressioInstruccio(op == ExpressioToken.UNIO ? ExpressioAvaluar.UNIO : ExpressioAvaluar.INTERSECCIO));
			}
			return list;
		}

		protected internal virtual List term()
		{
			if (!tokens.hasNextToken()) return null;
			int mark = tokens.mark();
			ExpressioToken token = tokens.nextToken();
			if (token.getTipus() == '{')
			{
				List list = new ArrayList();
				int count = 0;
				// "{}" produces only a CONJUNT instruction with count 0.
				if (tokens.isNextToken('}'))
				{
					tokens.nextToken();
				}
				else
				{
					while (true)
					{
						List element = parser.ElementBasic();
						// If an element fails or the input ends inside the braces, the tokens go
						// back to before '{' and null lets another reading be tried.
						if (element == null || !tokens.hasNextToken())
						{
							tokens.reset(mark);
							return null;
						}
						list.addAll(element);
						count++;
						char next = tokens.nextToken().getTipus();
						if (next == '}') break;
						if (next != ',')
						{
							tokens.reset(mark);
							return null;
						}
					}
				}
				// {1, 2, 3} emits the three element instruction lists followed by CONJUNT carrying
				// 3.
				list.add(new ExpressioInstruccio(ExpressioAvaluar.CONJUNT, new java.lang.Integer(count)));
				return list;
			}
			if (token.getTipus() == '(')
			{
				List inner = SET();
				if (inner != null && tokens.hasNextToken() && tokens.nextToken().getTipus() == ')') return inner;
				tokens.reset(mark);
				return null;
			}
			// Put the token back so each operand parser starts at it.
			tokens.previousToken();
			List found = parser.Variable(TIPUS);
			if (found == null) found = parser.Bound(TIPUS);
			// BoundParametric takes no type code, unlike the other attempts.
			if (found == null) found = parser.BoundParametric();
			if (found == null) found = parser.Property(TIPUS);
			if (found == null) found = parser.Funcio(TIPUS);
			if (found == null) found = parser.constructorParser.CONSTRUCTOR(TIPUS);
			return found;
		}
	}
}
