using System;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.islander
{
	[Serializable]
	public class ParseException : global::java.lang.Exception
	{
		/// <summary>
		/// True only for the token-based constructor. It decides whether getMessage builds its own
		/// text or returns the base message.
		/// </summary>
		protected internal bool specialConstructor;

		public Token currentToken;

		public int[][] expectedTokenSequences;

		public string[] tokenImage;

		protected internal string eol;

		/// <summary>
		/// This method has the standard behavior when this object has been
		/// created using the standard constructors.
		/// </summary>
		/// <remarks>
		/// This method has the standard behavior when this object has been
		/// created using the standard constructors.  Otherwise, it uses
		/// "currentToken" and "expectedTokenSequences" to generate a parse
		/// error message and returns it.  If this object has been created
		/// due to a parse error, and you do not catch it (it gets thrown
		/// from the parser), then this method is called during the printing
		/// of the final stack trace, and hence the correct error message
		/// gets displayed.
		/// </remarks>
		public override string getMessage()
		{
			// The message and no-argument constructors leave this false, so their message passes
			// through unchanged.
			if (!specialConstructor)
			{
				return base.getMessage();
			}
			string expected = string.Empty;
			int maxSize = 0;
			// maxSize becomes the length of the longest expected sequence. It caps how many input
			// tokens are echoed after "Encountered".
			for (int i = 0; i < expectedTokenSequences.Length; i++)
			{
				if (maxSize < expectedTokenSequences[i].Length)
				{
					maxSize = expectedTokenSequences[i].Length;
				}
				for (int j = 0; j < expectedTokenSequences[i].Length; j++)
				{
					expected += tokenImage[expectedTokenSequences[i][j]] + " ";
				}
				// Each sequence must be non-empty, or this index fails. A sequence not ending in
				// kind 0 gets "..." to show that more may follow.
				if (expectedTokenSequences[i][expectedTokenSequences[i].Length
					 - 1] != 0)
				{
					expected += "...";
				}
				expected += eol + "    ";
			}
			string retval = "Encountered \"";
			// Starts at the first token after the last one consumed. Kind 0 stops the walk, so the
			// end-of-input image is printed once and no later tokens are read.
			Token tok = currentToken.next;
			for (int i_1 = 0; i_1 < maxSize; i_1++)
			{
				if (i_1 != 0)
				{
					retval += " ";
				}
				if (tok.kind == 0)
				{
					retval += tokenImage[0];
					break;
				}
				retval += add_escapes(tok.image);
				tok = tok.next;
			}
			retval += "\"";
			retval += " at line " + currentToken.next.beginLine + ", column " + currentToken.
				next.beginColumn;
			retval += "." + eol;
			// A single alternative gets the singular heading; several get "one of".
			if (expectedTokenSequences.Length == 1)
			{
				retval += "Was expecting:" + eol + "    ";
			}
			else
			{
				retval += "Was expecting one of:" + eol + "    ";
			}
			retval += expected;
			return retval;
		}

		/// <summary>Used to convert raw characters to their escaped version when these raw versions
		/// 	</summary>
		/// <remarks>Used to convert raw characters to their escaped version when these raw versions
		/// 	</remarks>
		protected internal virtual string add_escapes(string str)
		{
			global::java.lang.StringBuffer retval = new global::java.lang.StringBuffer();
			char ch;
			for (int i = 0; i < global::java.lang.String.instancehelper_length(str); i++)
			{
				switch (global::java.lang.String.instancehelper_charAt(str, i))
				{
					// NUL characters are dropped from the output rather than escaped.
					case '\0':
					{
						continue;
					}

					case '\b':
					{
						retval.append("\\b");
						continue;
					}

					case '\t':
					{
						retval.append("\\t");
						continue;
					}

					case '\n':
					{
						retval.append("\\n");
						continue;
					}

					case '\f':
					{
						retval.append("\\f");
						continue;
					}

					case '\r':
					{
						retval.append("\\r");
						continue;
					}

					case '\"':
					{
						retval.append("\\\"");
						continue;
					}

					case '\'':
					{
						retval.append("\\\'");
						continue;
					}

					case '\\':
					{
						retval.append("\\\\");
						continue;
					}

					default:
					{
						if ((ch = global::java.lang.String.instancehelper_charAt(str, i)) < (char)(0x20
							) || (ch = global::java.lang.String.instancehelper_charAt(str, i)) > (char)(0x7e
							))
						{
							string s = "0000" + global::java.lang.Integer.toString(ch, 16);
							retval.append("\\u" + global::java.lang.String.instancehelper_substring(s, global::java.lang.String.instancehelper_length
								(s) - 4, global::java.lang.String.instancehelper_length(s)));
						}
						else
						{
							retval.append(ch);
						}
						continue;
					}
				}
			}
			return retval.ToString();
		}

		public ParseException(Token currentTokenVal, int[][] expectedTokenSequencesVal, 
			string[] tokenImageVal) : base(string.Empty)
		{
			// Falls back to "\n" when the line.separator property is absent.
			eol = global::java.lang.System.getProperty("line.separator", "\n");
			specialConstructor = true;
			this.currentToken = currentTokenVal;
			this.expectedTokenSequences = expectedTokenSequencesVal;
			this.tokenImage = tokenImageVal;
		}

		// This is the last token that has been consumed successfully.  If
		// this object has been created due to a parse error, the token
		// followng this token will (therefore) be the first error token.
		// Each entry in this array is an array of integers.  Each array
		// of integers represents a sequence of tokens (by their ordinal
		// values) that is expected at this point of the parse.
		// This is a reference to the "tokenImage" array of the generated
		// parser within which the parse error occurred.  This array is
		// defined in the generated ...Constants interface.
		// The end of line string for this machine.
		// This constructor is used by the method "generateParseException"
		// in the generated parser.  Calling this constructor generates
		// a new object of this type with the fields "currentToken",
		// "expectedTokenSequences", and "tokenImage" set.
		// This variable determines which constructor was used to create
		// this object and thereby affects the semantics of the
		// "getMessage" method (see below).
		public ParseException()
		{
			// This constructor has no such specified message string.
			eol = global::java.lang.System.getProperty("line.separator", "\n");
			specialConstructor = false;
		}

		public ParseException(string message) : base(message)
		{
			eol = global::java.lang.System.getProperty("line.separator", "\n");
			specialConstructor = false;
		}

		[HideFromJava]
		protected ParseException(global::System.Runtime.Serialization.SerializationInfo
			 info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
