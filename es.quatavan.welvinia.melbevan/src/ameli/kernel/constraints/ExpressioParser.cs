/*
 * Parses a token stream into flat lists of ExpressioInstruccio for constraint expressions, by
 * recursive descent with backtracking. One ExpressioTokenizer cursor is shared with the numeric,
 * string, boolean, set and constructor sub-parsers, and each of them is also given this parser, so
 * both sides can call into each other while moving the same position. Most attempt methods read
 * ahead; when the input does not fit, they step back with previousToken or reset to a saved mark
 * and return null, so the caller can try the next alternative. Once the input has committed to a
 * form that then turns out malformed, they throw ExceptionParser instead. Names are resolved
 * against the variables, functions, states and properties lists given to the constructor. Function
 * calls and bounds append their own instruction after the instructions of their arguments.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
	/// <summary>
	/// The public parse methods are virtual, and the lookups searchVariable, searchPropertyVariable
	/// and isDataType are protected virtual, so a subclass can change how names resolve while
	/// keeping the backtracking rules of the callers.
	/// </summary>
	public class ExpressioParser : java.lang.Object
	{
		
		/// <summary>
		/// The single shared cursor: every sub-parser built in the constructor receives this same
		/// instance, so a token consumed by one is consumed for all, and a mark taken here stays
		/// meaningful across calls into them.
		/// </summary>
		protected internal ExpressioTokenizer tokens;
		
		protected internal ExpressioNumericParser numeric;
		
		protected internal ExpressioStringParser @string;
		
		protected internal ExpressioBooleanParser @bool;
		
		protected internal ExpressioSetParser @set;
		
		/// <summary>
		/// Scanned front to back by searchVariable, so when two entries could match the same tokens
		/// the earlier one wins.
		/// </summary>
		protected internal global::java.util.List variables;
		
		/// <summary>
		/// Function providers, asked in list order by Funcio; the constructor appends the default
		/// provider, so it is consulted after any caller-supplied ones.
		/// </summary>
		protected internal global::java.util.List functions;
		
		/// <summary>
		/// Read only by buscarEstat, which BoundParametric uses to resolve the two state names of a
		/// state bound.
		/// </summary>
		protected internal global::java.util.List states;
		
		/// <summary>
		/// Matched by full, possibly dotted, name in searchPropertyVariable.
		/// </summary>
		protected internal global::java.util.List properties;
		
		protected internal ConstructorMethodParser constructorParser;
		
		/// <summary>
		/// In this class it is only handed on to the constructor-method parser.
		/// </summary>
		protected internal global::es.quatavan.welvinia.melbevan.common.model.Ontology ontology;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{121, 136, 103, 104, 114, 114, 114, 114, 248, 70, 131, 173, 167, 131, 173, 135, 146, 132, 173, 168, 132, 173, 168})]
		public ExpressioParser(ExpressioTokenizer tokens, global::java.util.List variables, global::java.util.List functions, global::java.util.List states, global::java.util.List properties, global::es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			this.tokens = tokens;
			this.ontology = ontology;
			// Each sub-parser gets both the shared tokenizer and this parser, so they share the
			// cursor and can call back into the methods here.
			numeric = new ExpressioNumericParser(this.tokens, this);
			@string = new ExpressioStringParser(this.tokens, this);
			@bool = new ExpressioBooleanParser(this.tokens, this);
			@set = new ExpressioSetParser(this.tokens, this);
			constructorParser = new ConstructorMethodParser(this.tokens, this, this.ontology);
			// A null list becomes a fresh empty ArrayList, so the lookups never dereference null;
			// a non-null list is kept by reference, not copied, so entries the caller adds later
			// are seen here too.
			if (variables == null)
			{
				this.variables = new global::java.util.ArrayList();
			}
			else
			{
				this.variables = variables;
			}
			if (functions == null)
			{
				this.functions = new global::java.util.ArrayList();
			}
			else
			{
				this.functions = functions;
			}
			// This add goes into whatever list is now held, including one the caller passed in;
			// handing the same list to several parsers therefore adds one more default provider
			// per construction.
			this.functions.add(new ExpressioFuncionsDefault(this));
			if (states == null)
			{
				this.states = new global::java.util.ArrayList();
			}
			else
			{
				this.states = states;
			}
			if (properties == null)
			{
				this.properties = new global::java.util.ArrayList();
			}
			else
			{
				this.properties = properties;
			}
		}
		
		/// <summary>
		/// Parses one operand of any kind by trying alternatives in a fixed order and returning the
		/// first non-null list: boolean, string, numeric and set forms, then a function declared
		/// with return code 6, then DataType, then a constructor with code 6. The order settles
		/// ambiguity: input the boolean sub-parser accepts is never offered to the numeric one.
		/// Null means nothing matched. An ExceptionParser from any alternative is not caught here
		/// and ends the whole attempt.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{160, 158, 109, 194, 103, 99, 162, 103, 99, 162, 103, 99, 162, 103, 99, 162, 104, 99, 162, 103, 99, 194, 109, 99, 194})]
		public virtual global::java.util.List ElementBasic()
		{
			// With the stream exhausted, no alternative is tried; parametresFuncio treats the
			// resulting null as a failed argument and backs out.
			if (!tokens.hasNextToken())
			{
				return null;
			}
			global::java.util.List list = BOOLEAN();
			if (list != null)
			{
				return list;
			}
			list = STRING();
			if (list != null)
			{
				return list;
			}
			list = NUMERIC();
			if (list != null)
			{
				return list;
			}
			list = SET();
			if (list != null)
			{
				return list;
			}
			list = Funcio(6);
			if (list != null)
			{
				return list;
			}
			list = DataType();
			if (list != null)
			{
				return list;
			}
			list = constructorParser.CONSTRUCTOR(6);
			if (list != null)
			{
				return list;
			}
			return null;
		}
		
		/// <summary>
		/// BOOLEAN, NUMERIC, SET and STRING only forward to the matching sub-parser;
		/// parametresFuncio maps parameter codes 3, 2, 4 and 1 onto them.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(252)]
		public virtual global::java.util.List BOOLEAN()
		{
			return @bool.BOOLEAN();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(232)]
		public virtual global::java.util.List NUMERIC()
		{
			return numeric.NUMERIC();
		}
		
		/// <summary>
		/// Reads a property through searchPropertyVariable, then follows any chain of a type-46
		/// token plus an identifier that names a field of the current data type, wrapping the
		/// result in one DataTypeVariable per field. The chain ends without consuming more when the
		/// next token is not type 46, when the type resolves to no DataType, when the token after
		/// it is not an identifier, or when that identifier names an operation. In the last two
		/// cases both tokens are stepped back. Null when no property matched.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{165, 170, 103, 171, 112, 140, 138, 108, 165, 127, 1, 99, 108, 133, 141, 255, 42, 70, 108, 137, 108, 108, 133, 150, 147, 108, 108, 165, 255, 111, 72, 252, 71, 229, 69})]
		public virtual global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.PropertyVariable nextPropertyVariable()
		{
			object result = searchPropertyVariable();
			if (result != null)
			{
				while (true)
				{
					if (!tokens.hasNextToken())
					{
						break;
					}
					ExpressioToken expressioToken = tokens.nextToken();
					if (expressioToken.getTipus() != 46)
					{
						tokens.previousToken();
						break;
					}
					global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.PropertyVariable propertyVariable = (global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.PropertyVariable)result;
					global::es.quatavan.welvinia.melbevan.common.model.DataType dataType = isDataType(propertyVariable.getType());
					if (dataType == null)
					{
						// A type with no DataType behind it has no fields, so the type-46 token
						// goes back to the stream for the caller.
						tokens.previousToken();
						break;
					}
					if (!tokens.hasNextToken())
					{
						// A type-46 token as the very last token after a data-typed property is an
						// error, not a backtrack.
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Waiting for the identifier of a field of a data type at:").append(tokens.expandTokens()).append(", the property is '").append(result).append("'").ToString());
					}
					expressioToken = tokens.nextToken();
					if (expressioToken.getTipus() != 4)
					{
						tokens.previousToken();
						tokens.previousToken();
						break;
					}
					if (!dataType.isDefined((string)expressioToken.getValor()))
					{
						// An operation name is not a field: backing up over the identifier and the
						// type-46 token leaves the call for another parser. A name that is neither
						// a field nor an operation is rejected with an exception.
						if (dataType.getOperation((string)expressioToken.getValor()) != null)
						{
							tokens.previousToken();
							tokens.previousToken();
							break;
						}
						global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder().append("The field '").append((string)expressioToken.getValor()).append("' isn't present into '").append(dataType).append(", of the property '");
						throw new ExceptionParser(stringBuilder.append(propertyVariable.getName()).append("' in ").append(tokens.expandTokens()).append(".").ToString());
					}
					// Each field wraps what was built so far: for a property p whose data type
					// defines a, the tokens p, type 46, a give DataTypeVariable(p, "a"), and a
					// further type-46 token is checked against the type this new variable reports.
					result = new global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.DataTypeVariable((global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable)result, (string)expressioToken.getValor());
				}
			}
			return (global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.PropertyVariable)result;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(262)]
		public virtual global::java.util.List SET()
		{
			return @set.SET();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(242)]
		public virtual global::java.util.List STRING()
		{
			return @string.STRING();
		}

	    /// <summary>
	    /// Equivalent to Operand(5), where 5 is the code parametresFuncio maps to this method:
	    /// variable, bound, property, function and constructor are tried in turn, and the first
	    /// non-null list wins.
	    /// </summary>
	    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{165, 32, 104, 99, 194, 104, 99, 194, 104, 99, 194, 104, 99, 194, 109, 99, 162})]
		public virtual global::java.util.List DataType()
		{
			global::java.util.List list = Variable(5);
			if (list != null)
			{
				return list;
			}
			list = Bound(5);
			if (list != null)
			{
				return list;
			}
			list = Property(5);
			if (list != null)
			{
				return list;
			}
			list = Funcio(5);
			if (list != null)
			{
				return list;
			}
			list = constructorParser.CONSTRUCTOR(5);
			if (list != null)
			{
				return list;
			}
			return null;
		}
		
		/// <summary>
		/// Resolves one identifier token to an entry of variables without reading data-type fields.
		/// An exact name match returns at once, with one token consumed. A variable whose name only
		/// starts with the identifier can still match when the next two tokens are a type-46 token
		/// and an identifier: for a variable named "agent.x", the tokens agent, type 46, x join to
		/// "agent.x", and the variable is returned with three tokens consumed. Only that one extra
		/// segment is ever joined.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{164, 131, 141, 194, 108, 140, 108, 108, 137, 115, 105, 138, 131, 253, 70, 108, 108, 127, 8, 139, 163, 108, 236, 41, 233, 95, 140})]
		protected internal virtual global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable searchVariable()
		{
			if (!tokens.hasNextToken())
			{
				return null;
			}
			ExpressioToken expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() == 4)
			{
				string identifier = (string)expressioToken.getValor();
				int count = variables.size();
				int i = 0;
				while (i < count)
				{
					global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable variable = (global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable)variables.get(i);
					string name = variable.getName();
					if (global::java.lang.String.instancehelper_equals(identifier, name))
					{
						return variable;
					}
					// The startsWith test is only a filter: a variable "agentx" also passes for
					// identifier agent, so the joined text must still equal the name exactly;
					// tokens agent, type 46, y give "agent.y", which fails.
					if (global::java.lang.String.instancehelper_startsWith(name, identifier) && tokens.areNextTokens('.', '\u0004'))
					{
						tokens.nextToken();
						expressioToken = tokens.nextToken();
						string joined = new global::java.lang.StringBuilder().append(identifier).append(".").append(expressioToken.getValor()).ToString();
						if (global::java.lang.String.instancehelper_equals(joined, name))
						{
							return variable;
						}
						// Undo the pair so the next entry is compared from just after the first
						// identifier again.
						tokens.previousToken();
						tokens.previousToken();
					}
					i++;
				}
			}
			// Reached both for a non-identifier token and for an unmatched identifier; either way
			// the one token read at the start is put back, leaving the stream unchanged.
			tokens.previousToken();
			return null;
		}
		
		/// <summary>
		/// An operand of the type: a variable (?x), bound (!x), property, function or constructor,
		/// tried in that order; null when none matches.
		/// </summary>
		public virtual global::java.util.List Operand(byte tipus)
		{
			global::java.util.List list = Variable(tipus);
			if (list == null) list = Bound(tipus);
			if (list == null) list = Property(tipus);
			if (list == null) list = Funcio(tipus);
			if (list == null) list = constructorParser.CONSTRUCTOR(tipus);
			return list;
		}

		/// <summary>
		/// Parses a variable reference introduced by a type-63 token. Once that token is read, the
		/// input is committed: a missing or unknown name throws. A type mismatch is the only soft
		/// failure after that point; it resets to before the type-63 token and returns null, so
		/// DataType or Operand can try a bound, a property or a function. On success the result is
		/// one VARIABLE instruction.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 60, 132, 141, 130, 108, 108, 138, 108, 162, 109, 255, 26, 70, 103, 163, 223, 26, 223, 1, 108, 109, 109, 108, 172, 105, 132, 254, 71, 226, 60, 129, 205, 98, 204, 201, 108, 162, 103, 175})]
		public virtual global::java.util.List Variable(byte tipus)
		{
			if (!tokens.hasNextToken())
			{
				return null;
			}
			int mark = tokens.mark();
			ExpressioToken expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() != 63)
			{
				tokens.previousToken();
				return null;
			}
			if (!tokens.hasNextToken())
			{
				throw new ExceptionParser(new global::java.lang.StringBuilder().append("Falta el nom de la variable a :").append(tokens.expandTokens()).append(" que ha de ser un Identificador.").ToString());
			}
			// nextVariable also consumes any data-type field chain, so the VARIABLE instruction
			// may carry a DataTypeVariable.
			global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable variable = nextVariable();
			if (variable == null)
			{
				throw new ExceptionParser(new global::java.lang.StringBuilder().append("La variable a: ").append(tokens.expandTokens()).append(" ,no esta definida.").ToString());
			}
			// Only agent-typed variables get the property reinterpretation; for any other type, a
			// type-46 token left after the variable is not touched here.
			if (tokens.hasNextToken() && variable.getType() is global::es.quatavan.welvinia.melbevan.common.model.AgentType)
			{
				expressioToken = tokens.nextToken();
				if (expressioToken.getTipus() == 46)
				{
					// A failed property parse is caught and the stream is reset to just before the
					// type-46 token. The parse then carries on with the plain variable, leaving
					// that token for whoever comes next.
					// Stepping back over the type-46 token and the variable name lets Property
					// re-read the name as an agent property chain from its start.
					tokens.previousToken();
					int innerMark = tokens.mark();
					tokens.previousToken();
					try
					{
						// Property re-reads from the variable name, without the type-63 token; its
						// own type check against tipus decides whether this branch returns.
						global::java.util.List list = Property(tipus);
						if (list != null)
						{
							return list;
						}
						tokens.reset(innerMark);
					}
					catch (global::System.Exception)
					{
						tokens.reset(innerMark);
					}
				}
				else
				{
					// Not a type-46 token, so it is returned and the type check below sees the
					// stream just after the variable.
					tokens.previousToken();
				}
			}
			// Checked after the property attempt, so an agent variable of the wrong type can still
			// succeed through Property when the property has the wanted type.
			if (!variable.isType(tipus))
			{
				tokens.reset(mark);
				return null;
			}
				
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
			arrayList.add(new ExpressioInstruccio(ExpressioAvaluar.VARIABLE, variable));
			return arrayList;
		}
		
		/// <summary>
		/// Parses a bound reference: a type-33 token followed by a defined variable, yielding one
		/// BOUND instruction. Unlike Variable, an unknown name is a soft failure that resets to
		/// before the type-33 token; only a type-33 token at the very end throws. After the
		/// variable, a type-40 token withdraws the whole attempt so BoundParametric can read the
		/// parenthesised form. An agent-typed variable followed by a type-46 token is handed to
		/// Property. Any other next token is put back after the type check.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 41, 164, 141, 130, 108, 108, 138, 108, 130, 109, 255, 26, 71, 103, 131, 108, 130, 173, 137, 108, 130, 104, 176, 131, 108, 138, 108, 130, 215, 108, 108, 105, 132, 140, 227, 69, 140, 108, 130, 108, 104, 176})]
		public virtual global::java.util.List Bound(byte tipus)
		{
			if (!tokens.hasNextToken())
			{
				return null;
			}
			int mark = tokens.mark();
			ExpressioToken expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() != 33)
			{
				tokens.previousToken();
				return null;
			}
			if (!tokens.hasNextToken())
			{
				throw new ExceptionParser(new global::java.lang.StringBuilder().append("Falta el tipus del bound o una expressio boleiana a :").append(tokens.expandTokens()).append(".").ToString());
			}
			global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable variable = nextVariable();
			if (variable == null)
			{
				tokens.reset(mark);
				return null;
			}
			// The variable is the last token, so no look-ahead is possible and only the type check
			// decides.
			if (!tokens.hasNextToken())
			{
				if (!variable.isType(tipus))
				{
					tokens.reset(mark);
					return null;
				}
				global::java.util.ArrayList arrayList = new global::java.util.ArrayList(2);
				arrayList.add(new ExpressioInstruccio(ExpressioAvaluar.BOUND, variable));
				return arrayList;
			}
			else
			{
				expressioToken = tokens.nextToken();
				if (expressioToken.getTipus() == 40)
				{
					tokens.reset(mark);
					return null;
				}
				if (variable.getType() is global::es.quatavan.welvinia.melbevan.common.model.AgentType && expressioToken.getTipus() == 46)
				{
					tokens.previousToken();
					tokens.previousToken();
					// Property starts again at the variable name and, on success, returns a
					// PROPIETAT instruction; the type-33 token stays consumed, so the bound marker
					// yields no instruction of its own in that case.
					global::java.util.List list = Property(tipus);
					if (list == null)
					{
						// Property rewinds only as far as the variable name, so the type-33 token
						// is restored here as well.
						tokens.reset(mark);
					}
					return list;
				}
				if (variable == null || !variable.isType(tipus))
				{
					tokens.reset(mark);
					return null;
				}
				// Give back the look-ahead token before returning the single BOUND instruction.
				tokens.previousToken();
				global::java.util.ArrayList arrayList2 = new global::java.util.ArrayList(1);
				arrayList2.add(new ExpressioInstruccio(ExpressioAvaluar.BOUND, variable));
				return arrayList2;
			}
		}
		
		/// <summary>
		/// Parses a call to a function known to one of the providers in functions, where the call
		/// must produce type code tipus. Providers are asked in list order for a code for the
		/// identifier, with -1 meaning unknown to that provider. The first provider whose function
		/// has return code tipus or 6, and whose arguments parse, wins, so a later provider can
		/// still serve a name an earlier one rejected. The result is the argument instructions from
		/// parametresFuncio followed by one FUNCIO or POLIFUNCIO instruction.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{158, 133, 100, 141, 162, 108, 108, 108, 107, 108, 115, 104, 141, 106, 109, 144, 173, 173, 181, 100, 103, 111, 119, 105, 241, 69, 248, 76, 226, 60, 161, 237, 31, 235, 108, 101, 107, 170, 176, 100, 103, 111, 105, 177, 227, 82, 229, 70, 108})]
		public virtual global::java.util.List Funcio(byte tipus)
		{
			if (!tokens.hasNextToken())
			{
				return null;
			}
			ExpressioToken expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() == 4)
			{
				global::java.util.Iterator iterator = functions.iterator();
				while (iterator.hasNext())
				{
					ExpressioFuncio expressioFuncio = (ExpressioFuncio)iterator.next();
					int codi = expressioFuncio.getCodi((string)expressioToken.getValor());
					if (codi != -1)
					{
						// A poly function has several parameter signatures. Each signature whose
						// return code fits is tried in turn, and an ExceptionParser while reading
						// its arguments rewinds to just after the identifier, so the next
						// signature starts cleanly.
						if (expressioFuncio.isPoliFuncio(codi))
						{
							int[] codisParametresPoliFuncio = expressioFuncio.getCodisParametresPoliFuncio(codi);
							int i = 0;
							while (i < codisParametresPoliFuncio.Length)
							{
								sbyte b = (sbyte)expressioFuncio.getTipusRetornPoliFuncio(codi, codisParametresPoliFuncio[i]);
								if (b == (sbyte)tipus || b == 6)
								{
									int mark = tokens.mark();
									try
									{
										global::java.util.List list = parametresFuncio(expressioFuncio.getTipusParametresPoliFuncio(codi, codisParametresPoliFuncio[i]));
										if (list != null)
										{
											global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
											// The POLIFUNCIO argument is the list [function code,
											// signature code, provider], with both codes boxed as
											// java.lang.Integer.
											arrayList.add(new global::java.lang.Integer(codi));
											arrayList.add(new global::java.lang.Integer(codisParametresPoliFuncio[i]));
											arrayList.add(expressioFuncio);
											// Added after the argument instructions, so the call
											// instruction follows the values it consumes.
											list.add(new ExpressioInstruccio(ExpressioAvaluar.POLIFUNCIO, arrayList));
											return list;
										}
									}
									catch (ExceptionParser)
									{
										tokens.reset(mark);
									}
								}
								i++;
							}
						}
						else
						{
							sbyte b2 = (sbyte)expressioFuncio.getTipusRetornFuncio(codi);
							if (b2 == (sbyte)tipus || b2 == 6)
							{
								// There is no try here: for a single-signature function, a
								// malformed argument list, such as a missing separator, propagates
								// to the caller instead of letting another provider try.
								global::java.util.List list2 = parametresFuncio(expressioFuncio.getTipusParametresFuncio(codi));
								if (list2 != null)
								{
									global::java.util.ArrayList arrayList2 = new global::java.util.ArrayList();
									arrayList2.add(new global::java.lang.Integer(codi));
									arrayList2.add(expressioFuncio);
									list2.add(new ExpressioInstruccio(ExpressioAvaluar.FUNCIO, arrayList2));
									return list2;
								}
							}
						}
					}
				}
			}
			// parametresFuncio rewinds to just after the identifier when an argument fails, so
			// stepping back once restores the position held on entry.
			tokens.previousToken();
			return null;
		}
		
		/// <summary>
		/// Wraps nextPropertyVariable in a single PROPIETAT instruction when the property,
		/// including any field chain, has type code type; on a mismatch the whole chain is rewound.
		/// No reset is needed when nothing was found, because searchPropertyVariable already
		/// restores the stream in that case.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{157, 244, 164, 108, 108, 99, 169, 108, 194, 102, 175, 194})]
		public virtual global::java.util.List Property(byte type)
		{
			int mark = tokens.mark();
			global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable variable = (global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable)nextPropertyVariable();
			if (variable != null)
			{
				if (!variable.isType(type))
				{
					tokens.reset(mark);
					return null;
				}
				global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
				arrayList.add(new ExpressioInstruccio(ExpressioAvaluar.PROPIETAT, variable));
				return arrayList;
			}
			return null;
		}
		
		/// <summary>
		/// Runs the same field-chain loop as nextPropertyVariable, but starts from searchVariable:
		/// a variable x whose type resolves to a DataType with field f is read from x, type 46, f
		/// as DataTypeVariable(x, "f"). It stops, backs up and throws under the same conditions,
		/// and returns null only when searchVariable found nothing.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{164, 187, 103, 166, 112, 108, 138, 108, 165, 109, 99, 108, 133, 141, 255, 42, 70, 108, 137, 108, 108, 133, 118, 147, 108, 108, 165, 255, 89, 72, 247, 71, 229, 69})]
		public virtual global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable nextVariable()
		{
			global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable variable = searchVariable();
			if (variable != null)
			{
				while (true)
				{
					if (!tokens.hasNextToken())
					{
						break;
					}
					ExpressioToken expressioToken = tokens.nextToken();
					if (expressioToken.getTipus() != 46)
					{
						tokens.previousToken();
						break;
					}
					// isDataType looks through listable types, so a list-typed variable exposes
					// the fields of its element data type.
					global::es.quatavan.welvinia.melbevan.common.model.DataType dataType = isDataType(variable.getType());
					if (dataType == null)
					{
						tokens.previousToken();
						break;
					}
					if (!tokens.hasNextToken())
					{
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Waiting for the identifier of a field of a data type at:").append(tokens.expandTokens()).append(", the variable is '").append(variable).append("'").ToString());
					}
					expressioToken = tokens.nextToken();
					if (expressioToken.getTipus() != 4)
					{
						tokens.previousToken();
						tokens.previousToken();
						break;
					}
					if (!dataType.isDefined((string)expressioToken.getValor()))
					{
						
						if (dataType.getOperation((string)expressioToken.getValor()) != null)
						{
							tokens.previousToken();
							tokens.previousToken();
							break;
						}
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("The field '").append((string)expressioToken.getValor()).append("' isn't present into '").append(dataType).append(", of the variable '").append(variable.getName()).append("' in ").append(tokens.expandTokens()).append(".").ToString());
					}
					variable = new global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.DataTypeVariable(variable, (string)expressioToken.getValor());
				}
			}
			return variable;
		}
		
		/// <summary>
		/// Reads a parenthesised list of defined variables, separated by type-44 tokens and opened
		/// and closed by type-40 and type-41 tokens. It returns the Variable objects themselves,
		/// not instructions. A missing opening token or an unknown first name is a soft failure
		/// that leaves the stream as it was. After the first variable the list is committed, and an
		/// unknown name or a missing closing token throws. A type-40 token, a, a type-44 token, b,
		/// and a type-41 token give [a, b].
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{161, 119, 141, 130, 108, 108, 106, 108, 162, 103, 131, 108, 130, 102, 104, 112, 108, 138, 98, 109, 109, 108, 255, 26, 69, 103, 99, 108, 255, 26, 70, 237, 71})]
		private global::java.util.List MultiBound()
		{
			if (!tokens.hasNextToken())
			{
				return null;
			}
			int mark = tokens.mark();
			ExpressioToken expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() != 40)
			{
				tokens.previousToken();
				return null;
			}
			global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable variable = nextVariable();
			if (variable == null)
			{
				tokens.reset(mark);
				return null;
			}
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
			arrayList.add(variable);
			while (true)
			{
				if (!tokens.hasNextToken())
				{
					break;
				}
				expressioToken = tokens.nextToken();
				if (expressioToken.getTipus() == 41)
				{
					return arrayList;
				}
				if (expressioToken.getTipus() != 44)
				{
					break;
				}
				if (!tokens.hasNextToken())
				{
					tokens.previousToken();
					throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error en el Multi Bound a :").append(tokens.expandTokens()).append(", falta IDvariable.").ToString());
				}
				variable = nextVariable();
				if (variable == null)
				{
					tokens.reset(mark);
					throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error en el Multi Bound a :").append(tokens.expandTokens()).append(", IDVariable no definit en l'escena.").ToString());
				}
				arrayList.add(variable);
			}
			// Reached when the input ends, or when a token other than type 44 or type 41 follows a
			// variable.
			throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error en el Multi Bound a :").append(tokens.expandTokens()).append(", falta ')'.").ToString());
		}

		/// <summary>
		/// Reads a numeric interval and returns the instructions of both ends as one list, lower
		/// end first. A lone number followed by a type-41 or type-44 token, which is put back, gets
		/// a constant 1 in front, so 5 yields [1, 5]. A number, the TO token and a second number
		/// yield both, so 2 TO 5 yields [2, 5]. Other shapes reset and return null. The stream
		/// ending right after the first number throws.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{163, 81, 140, 103, 99, 130, 109, 191, 26, 108, 180, 108, 110, 156, 104, 98, 106, 104, 100, 117, 105, 106, 131, 130, 108, 194, 108})]
		private global::java.util.List BoundInterval()
		{
			int mark = tokens.mark();
			global::java.util.List list = NUMERIC();
			if (list == null)
			{
				return null;
			}
			if (!tokens.hasNextToken())
			{
				throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incomplets del bound a: ").append(tokens.expandTokens()).append(" , falta 'to' o ')'.").ToString());
			}
			ExpressioToken expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() == 41 || expressioToken.getTipus() == 44)
			{
				tokens.previousToken();
				global::java.util.ArrayList arrayList = new global::java.util.ArrayList(list.size() + 1);
				arrayList.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, new global::java.lang.Float(1f)));
				arrayList.addAll(list);
				return arrayList;
			}
			if (expressioToken.getTipus() == ExpressioToken.TO)
			{
				global::java.util.List list2 = NUMERIC();
				if (list2 != null)
				{
					global::java.util.ArrayList arrayList2 = new global::java.util.ArrayList(list.size() + list2.size());
					arrayList2.addAll(list);
					arrayList2.addAll(list2);
					return arrayList2;
				}
			}
			tokens.reset(mark);
			return null;
		}

		/// <summary>
		/// Reads the interval form that ends in a type-42 token and returns a single expression. A
		/// type-42 token alone yields a constant 1. A number, TO and a type-42 token yield just
		/// that number's instructions, so 3, TO, type 42 gives [3]. Every other shape resets to the
		/// start and returns null; nothing here throws by itself.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{163, 126, 140, 141, 130, 108, 106, 103, 156, 162, 108, 103, 131, 130, 141, 108, 130, 108, 138, 108, 130, 141, 108, 130, 108, 106, 162, 108})]
		private global::java.util.List BoundIntervalFirst()
		{
			int mark = tokens.mark();
			if (!tokens.hasNextToken())
			{
				return null;
			}
			ExpressioToken expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() == 42)
			{
				global::java.util.ArrayList arrayList = new global::java.util.ArrayList(1);
				arrayList.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, new global::java.lang.Float(1f)));
				return arrayList;
			}
			tokens.previousToken();
			global::java.util.List list = NUMERIC();
			if (list == null)
			{
				return null;
			}
			if (!tokens.hasNextToken())
			{
				tokens.reset(mark);
				return null;
			}
			expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() != ExpressioToken.TO)
			{
				tokens.reset(mark);
				return null;
			}
			if (!tokens.hasNextToken())
			{
				tokens.reset(mark);
				return null;
			}
			expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() == 42)
			{
				return list;
			}
			tokens.reset(mark);
			return null;
		}

		/// <summary>
		/// Linear search of states by exact name. The first match wins, and a null name gives null
		/// rather than an exception.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{165, 2, 107, 162, 108, 134, 114, 110, 226, 60, 230, 73})]
		private global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Estat buscarEstat(string nom)
		{
			if (states == null || nom == null)
			{
				return null;
			}
			int count = states.size();
			int i = 0;
			while (i < count)
			{
				global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Estat estat = (global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Estat)states.get(i);
				if (global::java.lang.String.instancehelper_equals(nom, estat.getNom()))
				{
					return estat;
				}
				i++;
			}
			return null;
		}

		/// <summary>
		/// Collects the arguments of every type-3 instruction in order, descending into the
		/// argument lists of type-13 and type-14 instructions. Repeats are kept, so an argument met
		/// twice appears twice. BoundParametric uses the result as the variable list of a
		/// conditional state bound.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{163, 54, 134, 103, 107, 108, 159, 2, 109, 162, 216, 133})]
		private global::java.util.List buscarVariables(global::java.util.List instruccions)
		{
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
			global::java.util.Iterator iterator = instruccions.iterator();
			while (iterator.hasNext())
			{
				ExpressioInstruccio expressioInstruccio = (ExpressioInstruccio)iterator.next();
				sbyte tipus = (sbyte)expressioInstruccio.getTipus();
				if (tipus == 3)
				{
					arrayList.add(expressioInstruccio.getArguments());
				}
				else if (tipus == 13 || tipus == 14)
				{
					arrayList.addAll(buscarVariables((global::java.util.List)expressioInstruccio.getArguments()));
				}
			}
			return arrayList;
		}

	    /// <summary>
	    /// Reads a parenthesised argument list against the parameter codes of one signature: 1
	    /// string, 2 numeric, 3 boolean, 4 set, 5 DataType, 6 ElementBasic. A missing type-40
	    /// opening, type-44 separator or type-41 closing token throws. An argument that fails to
	    /// parse is the one soft failure: the stream goes back to before the type-40 token and null
	    /// is returned, so Funcio can try another signature or provider.
	    /// </summary>
	    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{164, 31, 109, 223, 26, 108, 108, 106, 223, 26, 103, 106, 98, 159, 5, 104, 130, 104, 130, 104, 130, 104, 130, 104, 130, 104, 162, 208, 100, 235, 69, 108, 162, 106, 109, 191, 26, 108, 106, 108, 255, 26, 19, 233, 116, 109, 191, 26, 108, 106, 108, 223, 26, 100, 255, 3, 71, 215})]
		private global::java.util.List parametresFuncio(byte[] parameters)
		{
			if (!tokens.hasNextToken())
			{
				throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error als parametres de la funcio a: ").append(tokens.expandTokens()).append(" ,falta '('.").ToString());
			}
			int mark = tokens.mark();
			ExpressioToken expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() != 40)
			{
				throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error als parametres de la funcio a: ").append(tokens.expandTokens()).append(" ,S'esperava '('.").ToString());
			}
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList(0);
			int i = 0;
			while (i < parameters.Length)
			{
				global::java.util.List list;
				switch ((sbyte)parameters[i])
				{
				case 1:
					list = this.STRING();
					break;
				case 2:
					list = this.NUMERIC();
					break;
				case 3:
					list = this.BOOLEAN();
					break;
				case 4:
					list = this.SET();
					break;
				case 5:
					list = this.DataType();
					break;
				case 6:
					list = this.ElementBasic();
					break;
				default:
					// A code outside 1 to 6 throws instead of backtracking.
					throw new ExceptionParser("Parametre incorrecte a la definicio de la funcio");
				}
				if (list != null)
				{
					arrayList.addAll(list);
				}
				else
				{
					tokens.reset(mark);
					return null;
				}
				if (i < parameters.Length - 1)
				{
					if (!tokens.hasNextToken())
					{
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incorrectes a: ").append(tokens.expandTokens()).append(" ,falta ','.").ToString());
					}
					expressioToken = tokens.nextToken();
					if (expressioToken.getTipus() != 44)
					{
						tokens.previousToken();
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incorrectes a: ").append(tokens.expandTokens()).append(" ,s'esperava ','.").ToString());
					}
				}
				i++;
			}
			if (!tokens.hasNextToken())
			{
				throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incorrectes a: ").append(tokens.expandTokens()).append(" ,falta ')'.").ToString());
			}
			expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() != 41)
			{
				tokens.previousToken();
				throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incorrectes a: ").append(tokens.expandTokens()).append(" ,s'esperava ')'.").ToString());
			}
			if (parameters.Length != 0)
			{
				// For codes {2, 2} and arguments 1 and 2, the result is the instructions for 1,
				// then those for 2, then COMPTADOR carrying 2.0 as a Float. A signature with no
				// codes ends instead with a CONSTANT holding an empty list.
				arrayList.add(new ExpressioInstruccio(ExpressioAvaluar.COMPTADOR, new global::java.lang.Float(parameters.Length)));
			}
			else
			{
				arrayList.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, new global::java.util.ArrayList()));
			}
			return arrayList;
		}
		
		/// <summary>
		/// Unwraps ListableType layers recursively until a DataType is found, so a listable of a
		/// listable of a DataType still resolves to that DataType. Any other type, null included,
		/// gives null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{165, 75, 136, 135, 136, 180})]
		protected internal virtual global::es.quatavan.welvinia.melbevan.common.model.DataType isDataType(global::es.quatavan.welvinia.melbevan.common.model.Type type)
		{
			if (type is global::es.quatavan.welvinia.melbevan.common.model.DataType)
			{
				return (global::es.quatavan.welvinia.melbevan.common.model.DataType)type;
			}
			if (type is global::es.quatavan.welvinia.melbevan.common.model.ListableType)
			{
				return isDataType(((global::es.quatavan.welvinia.melbevan.common.model.ListableType)type).getType());
			}
			return null;
		}
		
		/// <summary>
		/// Matches an identifier, or a chain of identifiers joined by type-46 tokens, against
		/// property names, growing the candidate one segment at a time. For a property named
		/// "a.b.c", the tokens a, type 46, b, type 46, c try "a", then "a.b", then "a.b.c", and
		/// return with five tokens consumed. The shortest matching prefix wins, so if "a" is also a
		/// property the chain stops there. On failure the stream is reset to before the first
		/// identifier.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{165, 99, 141, 130, 140, 108, 137, 108, 130, 108, 98, 134, 109, 137, 115, 110, 108, 162, 226, 56, 232, 77, 166, 255, 18, 69, 162, 108, 137, 194, 255, 12, 69, 133, 131, 172})]
		protected internal virtual global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.PropertyVariable searchPropertyVariable()
		{
			if (!tokens.hasNextToken())
			{
				return null;
			}
			int mark = tokens.mark();
			ExpressioToken expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() != 4)
			{
				tokens.previousToken();
				return null;
			}
			string text = (string)expressioToken.getValor();
			global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.PropertyVariable propertyVariable = null;
			while (propertyVariable == null)
			{
				int count = properties.size();
				int i = 0;
				while (i < count)
				{
					propertyVariable = (global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.PropertyVariable)properties.get(i);
					string name = propertyVariable.getName();
					if (global::java.lang.String.instancehelper_equals(text, name))
					{
						mark = tokens.mark();
						break;
					}
					propertyVariable = null;
					i++;
				}
				if (propertyVariable == null)
				{
					// The nextToken in this condition consumes even a token that is not type 46;
					// the reset after the loop undoes that.
					if (!tokens.hasNextToken() || tokens.nextToken().getTipus() != 46)
					{
						break;
					}
					if (!tokens.hasNextToken())
					{
						break;
					}
					expressioToken = tokens.nextToken();
					if (expressioToken.getTipus() != 4)
					{
						break;
					}
					text = new global::java.lang.StringBuilder().append(text).append(".").append((string)expressioToken.getValor()).ToString();
				}
			}
			if (propertyVariable == null)
			{
				tokens.reset(mark);
			}
			return propertyVariable;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(321)]
		public virtual bool processatTot()
		{
			// True once no tokens remain, so a false result means part of the input was left over.
			return !tokens.hasNextToken();
		}
		
		/// <summary>
		/// Parses the parenthesised bound: a type-33 token, a subject that is either a MultiBound
		/// list or one variable, then a type-40 token and arguments closed by a type-41 token. The
		/// arguments are an interval alone, or two state names split by a type-44 token and
		/// optionally followed by an interval, a condition, or both. Each shape adds one
		/// instruction whose code depends on the shape and on whether the subject is a variable or
		/// a list. A missing interval becomes two constants of 1.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(ExceptionParser))]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{161, 177, 141, 130, 108, 108, 138, 108, 130, 109, 255, 26, 70, 98, 103, 102, 141, 104, 176, 131, 108, 141, 108, 104, 176, 227, 69, 109, 255, 26, 69, 103, 144, 108, 130, 108, 138, 108, 226, 69, 104, 103, 109, 255, 26, 69, 108, 106, 108, 255, 26, 69, 99, 242, 69, 240, 70, 195, 104, 103, 109, 191, 26, 108, 106, 108, 191, 26, 99, 178, 176, 163, 109, 191, 26, 108, 137, 108, 191, 26, 115, 100, 108, 255, 26, 69, 109, 191, 26, 108, 106, 108, 191, 26, 109, 191, 26, 108, 137, 108, 191, 26, 115, 100, 108, 255, 26, 69, 109, 191, 26, 108, 141, 104, 157, 157, 104, 106, 106, 99, 105, 179, 105, 177, 99, 106, 108, 255, 26, 70, 99, 104, 103, 109, 191, 26, 108, 141, 112, 106, 104, 106, 106, 99, 105, 179, 105, 241, 70, 99, 109, 108, 255, 26, 70, 104, 103, 109, 255, 26, 69, 108, 141, 112, 106, 104, 106, 106, 99, 105, 211, 105, 209, 131, 106, 108, 255, 26, 71, 104, 100, 255, 26, 71, 202, 99, 106, 171, 104, 105, 110, 107, 138, 162, 109, 191, 26, 108, 106, 108, 223, 26, 103, 112, 106, 104, 106, 106, 106, 106, 99, 105, 211, 105, 209, 131, 103, 112, 106, 104, 106, 106, 106, 106, 99, 105, 211, 105, 209, 195, 104, 157, 157, 104, 106, 106, 106, 106, 99, 105, 243, 71, 105, 241, 70})] 
		public virtual global::java.util.List BoundParametric()
		{
			if (!tokens.hasNextToken())
			{
				return null;
			}
			int mark = tokens.mark();
			ExpressioToken expressioToken = tokens.nextToken();
			if (expressioToken.getTipus() != 33)
			{
				tokens.reset(mark);
				return null;
			}
			if (!tokens.hasNextToken())
			{
				throw new ExceptionParser(new global::java.lang.StringBuilder().append("Falta el tipus del bound o una expressio boleiana a :").append(tokens.expandTokens()).append(".").ToString());
			}
			global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable variable = null;
			// MultiBound backs out by itself when no list starts here, so the single-variable path
			// below sees the stream just after the type-33 token.
			global::java.util.List list = MultiBound();
			if (list != null)
			{
				if (!tokens.hasNextToken())
				{
					global::java.util.ArrayList arrayList = new global::java.util.ArrayList(1);
					arrayList.add(new ExpressioInstruccio(ExpressioAvaluar.MULTIBOUND, list));
					return arrayList;
				}
				expressioToken = tokens.nextToken();
				// A list with no parenthesised arguments is complete by itself, as one MULTIBOUND
				// instruction; the look-ahead token is returned.
				if (expressioToken.getTipus() != 40)
				{
					tokens.previousToken();
					global::java.util.ArrayList arrayList2 = new global::java.util.ArrayList(1);
					arrayList2.add(new ExpressioInstruccio(ExpressioAvaluar.MULTIBOUND, list));
					return arrayList2;
				}
			}
			else
			{
				if (!tokens.hasNextToken())
				{
					throw new ExceptionParser(new global::java.lang.StringBuilder().append("Falta el tipus del bound o una expressio boleiana a :").append(tokens.expandTokens()).append(".").ToString());
				}
				variable = nextVariable();
				if (variable == null || !tokens.hasNextToken())
				{
					tokens.reset(mark);
					return null;
				}
				expressioToken = tokens.nextToken();
				// Without the type-40 token this is a plain bound, which Bound accepts. Rewinding
				// to before the type-33 token leaves the input intact for it.
				if (expressioToken.getTipus() != 40)
				{
					tokens.reset(mark);
					return null;
				}
			}
			// First shape: an interval alone. It is tried before the state form, so arguments
			// starting with a number are read as an interval.
			global::java.util.List list2 = BoundInterval();
			global::java.util.List list3;
			if (list2 != null)
			{
				if (!tokens.hasNextToken())
				{
					throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incomplets del bound a: ").append(tokens.expandTokens()).append(", falta ')'. ").ToString());
				}
				expressioToken = tokens.nextToken();
				if (expressioToken.getTipus() != 41)
				{
					tokens.previousToken();
					throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incomplets del bound a: ").append(tokens.expandTokens()).append(", s'esperava ')'. ").ToString());
				}
				if (variable != null)
				{
					// Code 31 takes the single variable and 32 the MultiBound list; the
					// instruction follows the interval's instructions.
					list2.add(new ExpressioInstruccio(31, variable));
				}
				else
				{
					list2.add(new ExpressioInstruccio(32, list));
				}
				return list2;
			}
			else
			{
				// Second shape: the type-42 interval form, ending in code 29 or 30.
				list2 = BoundIntervalFirst();
				if (list2 != null)
				{
					if (!tokens.hasNextToken())
					{
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incomplets del bound a: ").append(tokens.expandTokens()).append(", falta ')'. ").ToString());
					}
					expressioToken = tokens.nextToken();
					if (expressioToken.getTipus() != 41)
					{
						tokens.previousToken();
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incomplets del bound a: ").append(tokens.expandTokens()).append(", s'esperava ')'. ").ToString());
					}
					if (variable != null)
					{
						list2.add(new ExpressioInstruccio(29, variable));
					}
					else
					{
						list2.add(new ExpressioInstruccio(30, list));
					}
					return list2;
				}
				else
				{
					// Third shape: two states named in the scene, looked up by name through
					// buscarEstat; an unknown name throws.
					if (!tokens.hasNextToken())
					{
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incorrectes del bound a: ").append(tokens.expandTokens()).append(", falta ESTAT.").ToString());
					}

					expressioToken = tokens.nextToken();
					if (expressioToken.getTipus() != 4)
					{
						tokens.previousToken();
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incorrectes del bound a: ").append(tokens.expandTokens()).append(", s'esperava ESTAT.").ToString());
					}
					global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Estat estat = this.buscarEstat((string)expressioToken.getValor());
					if (estat == null)
					{
						tokens.previousToken();
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incorrectes del bound a: ").append(tokens.expandTokens()).append(", l'estat no pertany a l'escena.").ToString());
					}
					if (!tokens.hasNextToken())
					{
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incorrectes del bound a: ").append(tokens.expandTokens()).append(", falta ','.").ToString());
					}
					expressioToken = tokens.nextToken();
					if (expressioToken.getTipus() != 44)
					{
						tokens.previousToken();
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error Parametres del bound a: ").append(tokens.expandTokens()).append(", s'esperava ','.").ToString());
					}
					if (!tokens.hasNextToken())
					{
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incorrectes del bound a: ").append(tokens.expandTokens()).append(", falta ESTAT.").ToString());
					}

					expressioToken = tokens.nextToken();
					if (expressioToken.getTipus() != 4)
					{
						tokens.previousToken();
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incorrectes del bound a: ").append(tokens.expandTokens()).append(", s'esperava ESTAT.").ToString());
					}
					global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Estat estat2 = this.buscarEstat((string)expressioToken.getValor());
					if (estat2 == null)
					{
						tokens.previousToken();
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incorrectes del bound a: ").append(tokens.expandTokens()).append(", l'estat no pertany a l'escena.").ToString());
					}
					if (!tokens.hasNextToken())
					{
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incomplets del bound a: ").append(tokens.expandTokens()).append(", falta ')' o ','.").ToString());
					}
					expressioToken = tokens.nextToken();
					global::java.util.ArrayList arrayList3;
					// States alone: the interval defaults to two constants of 1, and the argument
					// is [first state, second state, subject] under code 33 or 34.
					if (expressioToken.getTipus() == 41)
					{
						list3 = new global::java.util.ArrayList(3);
						list3.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, new global::java.lang.Float(1f)));
						list3.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, new global::java.lang.Float(1f)));
						arrayList3 = new global::java.util.ArrayList(3);
						arrayList3.add(estat);
						arrayList3.add(estat2);
						if (variable != null)
						{
							arrayList3.add(variable);
							list3.add(new ExpressioInstruccio(33, arrayList3));
						}
						else
						{
							arrayList3.add(list);
							list3.add(new ExpressioInstruccio(34, arrayList3));
						}
						return list3;
					}
					if (expressioToken.getTipus() != 44)
					{
						tokens.previousToken();
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Parametres incorrectes del bound a: ").append(tokens.expandTokens()).append(", s'esperava ')' o ','.").ToString());
					}
					global::java.util.List list6 = null;
					// After the states an interval may follow. Closing right after it reuses codes
					// 33 and 34 with the parsed ends, while another type-44 token leads on to the
					// condition.
					list2 = this.BoundInterval();
					if (list2 != null)
					{
						if (!tokens.hasNextToken())
						{
							throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error parametres del bound a: ").append(tokens.expandTokens()).append(", falta ')' o ','.").ToString());
						}
						expressioToken = tokens.nextToken();
						if (expressioToken.getTipus() == 41)
						{
							list3 = new global::java.util.ArrayList(list2.size() + 1);
							list3.addAll(list2);
							arrayList3 = new global::java.util.ArrayList(3);
							arrayList3.add(estat);
							arrayList3.add(estat2);
							if (variable != null)
							{
								arrayList3.add(variable);
								list3.add(new ExpressioInstruccio(33, arrayList3));
							}
							else
							{
								arrayList3.add(list);
								list3.add(new ExpressioInstruccio(34, arrayList3));
							}
							return list3;
						}
						if (expressioToken.getTipus() != 44)
						{
							tokens.previousToken();
							throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error Parametres del bound a: ").append(tokens.expandTokens()).append(", s'esperava ')' o ','.").ToString());
						}
					}
					else
					{
						// When there is no plain interval, the type-42 form is tried; closing
						// right after it gives code 35 or 36.
						list6 = this.BoundIntervalFirst();
						if (list6 != null)
						{
							if (!tokens.hasNextToken())
							{
								throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error parametres del bound a: ").append(tokens.expandTokens()).append(", falta ')' o ','.").ToString());
							}
							expressioToken = tokens.nextToken();
							if (expressioToken.getTipus() == 41)
							{
								list3 = new global::java.util.ArrayList(list6.size() + 1);
								list3.addAll(list6);
								arrayList3 = new global::java.util.ArrayList(3);
								arrayList3.add(estat);
								arrayList3.add(estat2);
								if (variable != null)
								{
									arrayList3.add(variable);
									list3.add(new ExpressioInstruccio(35, arrayList3));
								}
								else
								{
									arrayList3.add(list);
									list3.add(new ExpressioInstruccio(36, arrayList3));
								}
								return list3;
							}
							if (expressioToken.getTipus() != 44)
							{
								tokens.previousToken();
								throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error Parametres del bound a: ").append(tokens.expandTokens()).append(", s'esperava ')' o ','.").ToString());
							}
						}
					}
					// A boolean condition is required here. This point is also reached straight
					// after the states' type-44 token when no interval follows, and then no
					// further separator is expected.
					global::java.util.List list4 = this.BOOLEAN();
					if (list4 == null)
					{
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error Parametres del bound a: ").append(tokens.expandTokens()).append(", s'esperava una expressio BOOLEAN.").ToString());
					}
					// The variables read from the condition are extended with the bound's own
					// subject. Only the subject entries are checked against what is already there,
					// so repeats inside the condition stay.
					global::java.util.List list5 = this.buscarVariables(list4);
					if (variable != null)
					{
						if (!list5.contains(variable))
						{
							list5.add(variable);
						}
					}
					else
					{
						global::java.util.Iterator iterator = list.iterator();
						while (iterator.hasNext())
						{
							global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable variable2 = (global::es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable)iterator.next();
							if (!list5.contains(variable2))
							{
								list5.add(variable2);
							}
						}
					}
					if (!tokens.hasNextToken())
					{
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error parametres del bound a: ").append(tokens.expandTokens()).append(", falta ')'.").ToString());
					}
					expressioToken = tokens.nextToken();
					if (expressioToken.getTipus() != 41)
					{
						tokens.previousToken();
						throw new ExceptionParser(new global::java.lang.StringBuilder().append("Error parametres del bound a: ").append(tokens.expandTokens()).append(", s'esperava ')'.").ToString());
					}
					global::java.util.ArrayList arrayList4;
					// The argument is [first state, second state, variables, condition
					// instructions, subject]. Codes 37 and 38 go with a plain interval or none,
					// and 39 and 40 with the type-42 form.
					if (list2 != null)
					{
						list3 = new global::java.util.ArrayList(list2.size() + 1);
						list3.addAll(list2);
						arrayList4 = new global::java.util.ArrayList(4);
						arrayList4.add(estat);
						arrayList4.add(estat2);
						arrayList4.add(list5);
						arrayList4.add(list4);
						if (variable != null)
						{
							arrayList4.add(variable);
							list3.add(new ExpressioInstruccio(37, arrayList4));
						}
						else
						{
							arrayList4.add(list);
							list3.add(new ExpressioInstruccio(38, arrayList4));
						}
						return list3;
					}
					else if (list6 != null)
					{
						list3 = new global::java.util.ArrayList(list6.size() + 1);
						list3.addAll(list6);
						arrayList4 = new global::java.util.ArrayList(4);
						arrayList4.add(estat);
						arrayList4.add(estat2);
						arrayList4.add(list5);
						arrayList4.add(list4);
						if (variable != null)
						{
							arrayList4.add(variable);
							list3.add(new ExpressioInstruccio(39, arrayList4));
						}
						else
						{
							arrayList4.add(list);
							list3.add(new ExpressioInstruccio(40, arrayList4));
						}
						return list3;
					}
					else
					{
						// No interval was given: the same two constants of 1 are used as in the
						// states-only shape.
						list3 = new global::java.util.ArrayList(3);
						list3.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, new global::java.lang.Float(1f)));
						list3.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, new global::java.lang.Float(1f)));
						arrayList3 = new global::java.util.ArrayList(4);
						arrayList3.add(estat);
						arrayList3.add(estat2);
						arrayList3.add(list5);
						arrayList3.add(list4);
						if (variable != null)
						{
							arrayList3.add(variable);
							list3.add(new ExpressioInstruccio(37, arrayList3));
						}
						else
						{
							arrayList3.add(list);
							list3.add(new ExpressioInstruccio(38, arrayList3));
						}
						return list3;
					}
				}
			}
		}
	}
}
