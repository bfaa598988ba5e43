/*
 * Splits an expression string into a list of typed tokens once, at construction, and then lets a
 * parser walk that list through one shared list cursor. The private tokenizer loop tests the front
 * of the remaining text against blanks, quoted strings, numbers, punctuation, operators and
 * identifiers, in that order, and goes back to blanks after each token it emits. The public
 * methods move, peek at, save and restore the cursor, or delete the token just before it. Each
 * peek steps back, so the cursor ends where it started.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
	using System;
	using System.Runtime.CompilerServices;
	
	using IKVM.Attributes;
	
	using ArrayList = java.util.ArrayList;
	using Iterator = java.util.Iterator;
	using List = java.util.List;
	using ListIterator = java.util.ListIterator;
	using Character = java.lang.Character;
	using Double = java.lang.Double;
	using NumberFormatException = java.lang.NumberFormatException;
	
	public class ExpressioTokenizer : java.lang.Object
	{
		
		/// <summary>
		/// Holds every token in input order. Tokens that the cursor has already passed stay in the
		/// list until removePreviousToken deletes them.
		/// </summary>
		private List tokens;
		
		/// <summary>
		/// Cursor shared by all navigation methods. Its next index is the position of the next
		/// unread token.
		/// </summary>
		private ListIterator tokenActual;
		
		[LineNumberTable(new byte[] {46, 168, 107, 103, 145})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExceptionTokenizer"})]
		public ExpressioTokenizer(string str)
		{
			tokens = new ArrayList();
			// Fills the list before the cursor exists. Adding through the list after creating a
			// Java list iterator would make that iterator fail with a concurrent modification
			// error.
			tokenizer(str);
			tokenActual = tokens.listIterator();
		}
		
		[LineNumberTable(new byte[] {159, 2, 163, 136, 103, 106, 103, 194})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isNextToken(System.Char type)
		{
			// Peeks without consuming: it steps forward once and then back once, so the caller's
			// cursor position is unchanged.
			int tipus = type;
			if (hasNextToken())
			{
				ExpressioToken token = nextToken();
				bool continuar = tipus == token.getType();
				previousToken();
				return continuar;
			}
			return false;
		}
		
		[LineNumberTable(543)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int mark()
		{
			// The saved index stays valid for reset only while no tokens before it are removed.
			return tokenActual.nextIndex();
		}
		
		[LineNumberTable(470)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ExpressioToken nextToken()
		{
			return (ExpressioToken) tokenActual.next();
		}
		
		[LineNumberTable(new byte[] {158, 251, 70, 136, 103, 98, 145, 136, 103, 194})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool areNextTokens(char type1, char type2)
		{
			// Looks two tokens ahead. The second check goes through isNextToken, which restores
			// its own step, so only one step back is needed at the end.
			int tipus1 = type1;
			int tipus2 = type2;
			if (hasNextToken())
			{
				ExpressioToken actual = nextToken();
				bool continuar = false;
				// If the first type differs or there is no second token, the result is false, but
				// the cursor still steps back.
				if (tipus1 == actual.getType() && hasNextToken())
				{
					continuar = isNextToken((char) tipus2);
				}
				previousToken();
				return continuar;
			}
			return false;
		}
		
		[LineNumberTable(new byte[] {162, 12, 141, 103, 107, 194})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ExpressioToken removePreviousToken()
		{
			if (tokenActual.hasPrevious())
			{
				// Calling previous before remove makes remove delete exactly the token just
				// stepped over. The cursor then points at the token that followed it.
				ExpressioToken retorn = previousToken();
				tokenActual.remove();
				return retorn;
			}
			return null;
		}
		
		[LineNumberTable(new byte[] {161, 180, 114})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  reset(int i)
		{
			// Replaces the iterator instead of moving it, so any index from 0 to countTokens() is
			// accepted. A larger index makes the list throw.
			tokenActual = tokens.listIterator(i);
		}
		
		[LineNumberTable(new byte[] {158, 244, 67, 136, 103, 106, 103, 194})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isPreviousToken(char type)
		{
			int tipus = type;
			if (hasPreviousToken())
			{
				// Mirror of isNextToken: it steps back, reads the type and steps forward again.
				ExpressioToken token = previousToken();
				bool continuar = tipus == token.getType();
				nextToken();
				return continuar;
			}
			return false;
		}
		
		[LineNumberTable(454)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool hasNextToken()
		{
			return tokenActual.hasNext();
		}
		
		[LineNumberTable(new byte[] {161, 123, 146, 102, 108, 107, 108, 103, 102, 217, 223, 20, 255, 2, 70, 124, 133, 223, 9, 105, 159, 14, 191, 2, 133, 108, 139})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string expandTokens()
		{
			// A temporary '^' token is inserted at the cursor so the text shows where parsing
			// stands. For example, after reading two of three tokens the result reads "a + ^b ".
			tokenActual.add(new ExpressioToken('^'));
			string retorn = "";
			Iterator it = tokens.iterator();
			while (it.hasNext())
			{
				ExpressioToken actual = (ExpressioToken) it.next();
				object token = actual.getValor();
				if (token == null)
				{
					// Token types from 6 upward encode an operator by its index in OPERADORS, as
					// assigned in tokenizer, so the operator text is printed instead of the raw
					// code.
					if (actual.getTipus() >= 6 && actual.getTipus() < 6 + ExpressioToken.OPERADORS.Length)
					{
						retorn += ExpressioToken.OPERADORS[actual.getTipus() - 6] + " ";
					}
					else if (actual.getTipus() == '!' || actual.getTipus() == '?' || actual.getTipus() == '^')
					{
						retorn += actual.getTipus();
					}
					else
					{
						retorn += actual.getTipus() + " ";
					}
				}
				else if (actual.getTipus() == 2)
				{
					// Only string literals (type 2) are requoted. Number and identifier values
					// print as their plain value.
					retorn += "\"" + token + "\" ";
				}
				else
				{
					retorn += token + " ";
				}
			}
			// After add, previous returns the inserted marker, and remove deletes it. The list and
			// the cursor are left as they were before the call.
			tokenActual.previous();
			tokenActual.remove();
			return retorn;
		}
		
		[LineNumberTable(new byte[]
							{
								161, 42, 102, 108, 107, 108, 103, 99, 249, 
								70, 191, 9, 105, 159, 14, 191, 2, 133
							})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string toLineString()
		{
			// Gives a plain view of all tokens, with no cursor marker. The tokenizer's error
			// messages use it to show what was read before the failure.
			string retorn = "";
			Iterator it = tokens.iterator();
			while (it.hasNext())
			{
				ExpressioToken actual = (ExpressioToken) it.next();
				object token = actual.getValor();
				if (token == null)
				{
					retorn += actual.getTipus() + " ";
				}
				else if (actual.getTipus() == 2)
				{
					retorn += "\"" + token + "\" ";
				}
				else
				{
					retorn += token + " ";
				}
			}
			return retorn;
		}
		
		[LineNumberTable(482)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ExpressioToken previousToken()
		{
			return (ExpressioToken) tokenActual.previous();
		}

		[LineNumberTable(new byte[] {74, 139, 161, 98, 139, 98, 191, 4, 105, 165, 104, 165, 104, 165, 136, 110, 138, 114, 104, 229, 59, 230, 75, 142, 105, 108, 141, 117, 110, 165, 138, 105, 255, 8, 70, 117, 105, 229, 42, 233, 93, 98, 142, 139, 110, 226, 61, 230, 73, 103, 191, 0, 104, 183, 100, 105, 98, 245, 70, 255, 37, 69, 131, 198, 99, 162, 133})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExceptionTokenizer"})]
		private void  tokenizer(System.String str)
		{
			// Null or empty input leaves the list empty and does not throw.
			if (str == null || str.Length == 0)
			{
				return;
			}
			// The phase selects the next scanner. A scanner that finds nothing returns null and
			// the loop moves on to the next phase. One that emits a token returns the remaining
			// text, and the loop restarts at phase 0.
			int fase = 0;
			while (str.Length != 0)
			{
				System.String retorn = null;
				switch (fase)
				{
					case 0:
						// Blank skipping always falls through to phase 1, even when nothing was
						// skipped, because retorn stays null. If only blanks remained, str becomes
						// empty and the loop ends.
						str = tokenizerBlancs(str);
						break;
					
					case 1:
						retorn = tokenizerString(str);
						break;
					
					case 2:
						retorn = tokenizerNumero(str);
						break;
					
					case 3:
					{
						char caracter = str[0];
						for (int p = 0; p < ExpressioToken.PUNTUACIO.Length; p++)
						{
							if (caracter == ExpressioToken.PUNTUACIO[p])
							{
								tokens.add(new ExpressioToken(caracter));
								retorn = str.Substring(1);
								break;
							}
						}
						break;
					}
					
					case 4:
					{
						for (int p = 0; p < ExpressioToken.OPERADORS.Length; p++)
						{
							System.String op = ExpressioToken.OPERADORS[p];
							// Operators containing a space are matched as a plain prefix, with no
							// word-boundary check.
							if (op.IndexOf(' ') != -1)
							{
								if (str.StartsWith(op, StringComparison.Ordinal))
								{
									tokens.add(new ExpressioToken((char) (6 + p)));
									retorn = str.Substring(op.Length);
									break;
								}
							}
							else if (str.StartsWith(op, StringComparison.Ordinal))
							{
								int len = op.Length;
								// When the text starts with an identifier character, the match is
								// taken only if the operator is not immediately followed by
								// another identifier character. This stops a word-like operator
								// from matching the start of a longer name.
								if (!Character.isJavaIdentifierStart(str[0]) || str.Length <= len || !Character.isJavaIdentifierPart(str[len]))
								{
									tokens.add(new ExpressioToken((char) (6 + p)));
									retorn = str.Substring(len);
									break;
								}
							}
						}
						break;
					}
					
					case 5:
					{
						int i = 0;
						// Reaching this phase with no identifier start leaves i at 0. The phase
						// then passes to the default case and throws.
						if (Character.isJavaIdentifierStart(str[i]))
						{
							i = 1;
							while (i < str.Length)
							{
								if (!Character.isJavaIdentifierPart(str[i]))
									break;
								i++;
							}
						}
						if (i > 0)
						{
							tokens.add(new ExpressioToken('\u0004', str.Substring(0, i)));
							retorn = str.Substring(i);
							// For "a.b" this adds identifier a and then '.'. The phase is left at
							// 5 so that b is read straight away as an identifier, with no blank
							// skipping in between.
							if (retorn.Length > 0 && retorn[0] == '.')
							{
								fase--;
								str = retorn.Substring(1);
								retorn = null;
								tokens.add(new ExpressioToken('.'));
							}
						}
						break;
					}
					
					default:
						// Reached when no scanner accepted the text. The message shows the tokens
						// read so far, then '^', then the unread text.
						throw new ExceptionTokenizer("Element desconegut a :" + this.toLineString() + "^" + str + ".");
				}
				if (retorn == null)
				{
					fase++;
				}
				else
				{
					str = retorn;
					fase = 0;
				}
			}
		}
		
		[LineNumberTable(new byte[] {160, 130, 98, 107, 136, 107, 138, 226, 61, 230, 70, 137, 226, 53, 230, 80})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private System.String tokenizerBlancs(System.String str)
		{
			int i = 0;
			while (i < str.Length)
			{
				char caracter = str[i];
				int j = 0;
				// A character that is not found in BLANKS ends the skip, so the returned text
				// starts at the first non-blank character.
				while (j < ExpressioToken.BLANCS.Length)
				{
					if (caracter == ExpressioToken.BLANCS[j])
					{
						break;
					}
					j++;
				}
				if (j == ExpressioToken.BLANCS.Length)
					break;
				i++;
			}
			return str.Substring(i);
		}
		
		[LineNumberTable(new byte[] {160, 167, 255, 1, 69, 102, 98, 103, 135, 139, 100, 132, 176, 139, 189, 209, 238, 45, 233, 89, 255, 27, 70})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExceptionTokenizer"})]
		private System.String tokenizerString(System.String str)
		{
			// A lone quote character is shorter than 2, so it returns null and is left for the
			// later phases.
			if (str != null && str.Length >= 2 && str[0] == '"')
			{
				System.Text.StringBuilder cadena = new System.Text.StringBuilder();
				int i = 1;
				int len = str.Length;
				while (i < len)
				{
					// A backslash copies the next character literally, so \" becomes a quote
					// inside the value. A backslash as the last character runs off the end and
					// reaches the throw below.
					if ('\\' == str[i])
					{
						i++;
						if (i < str.Length)
							cadena.Append(str[i]);
					}
					else
					{
						if ('"' == str[i])
						{
							tokens.add(new ExpressioToken('\u0002', cadena.ToString()));
							// The rest of the text is trimmed after the closing quote. Blanks that
							// the trim does not remove are still handled by phase 0.
							return str.Substring(i + 1).Trim();
						}
						cadena.Append(str[i]);
					}
					i++;
				}
				throw new ExceptionTokenizer("Unexpected end of the string at :" + this.toLineString() + str + "^ .");
			}
			return null;
		}
		
		[LineNumberTable(new byte[] {160, 220, 98, 156, 139, 105, 142, 226, 61, 230, 72, 116, 132, 105, 142, 226, 61, 230, 71, 191, 3, 132, 118, 132, 105, 142, 226, 61, 230, 74, 115, 254, 72, 226, 58, 129, 255, 53, 70, 168})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExceptionTokenizer"})]
		private System.String tokenizerNumero(System.String a)
		{
			int i = 0;
			// The number grammar is: digits, an optional '.' and digits, then an optional e or E
			// with an optional sign and digits. A leading '.' skips the integer part.
			if (Character.isDigit(a[i]) || a[i] == '.')
			{
				if (a[i] != '.')
				{
					while (i < a.Length)
					{
						if (!Character.isDigit(a[i]))
							break;
						i++;
					}
				}
				if (i != a.Length && a[i] == '.')
				{
					i++;
					while (i < a.Length)
					{
						if (!Character.isDigit(a[i]))
							break;
						i++;
					}
				}
				// For "3.5e-2x", i stops at 6, the value 0.035 is stored, and "x" is returned for
				// the next round.
				if (i != a.Length)
				{
					if (a[i] == 'e' || a[i] == 'E')
					{
						i++;
						if (i < a.Length && (a[i] == '-' || a[i] == '+'))
						{
							i++;
						}
						while (i < a.Length)
						{
							if (!Character.isDigit(a[i]))
								break;
							i++;
						}
					}
				}
				try
				{
					// Forms the scan accepts but Java's parser rejects, such as "." or "1e", end
					// up here and are reported as an ExceptionTokenizer that includes the index
					// reached.
					Double aux = new Double(a.Substring(0, i));
					tokens.add(new ExpressioToken('\u0003', aux));
				}
				catch (NumberFormatException)
				{
					throw new ExceptionTokenizer("Format incorrecte del numero a :" + this.toLineString() + "^" + a + " a la posicio " + i + ".");
				}
				return a.Substring(i);
			}
			return null;
		}
		
		[LineNumberTable(462)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool hasPreviousToken()
		{
			return tokenActual.hasPrevious();
		}
		
		[LineNumberTable(403)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// Uses the list's own string form, not the expression text.
			return java.lang.Object.instancehelper_toString(tokens);
		}
		
		[LineNumberTable(445)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int countTokens()
		{
			// Counts every token in the list, wherever the cursor is.
			return tokens.size();
		}
	}
}
