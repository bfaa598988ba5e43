using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
	using java.util;

	using es.quatavan.welvinia.melbevan.ameli.kernel;
	using es.quatavan.welvinia.melbevan.ameli.kernel.scene;
	using es.quatavan.welvinia.melbevan.common.model;


	public class ActionExpressionParser :java.lang.Object
	{

		protected internal ExpressioParser parser = null;

		/// <summary>
		/// Rule's tokenizer. </summary>
		protected internal ExpressioTokenizer tokens;

		/// <summary>
		/// Constructor of the parser from a text.
		/// </summary>
		/// <param name="tokens"> is the generator of tokens of the control rule. </param>
		/// <param name="parser"> is the parser that call this parser. </param>
		public ActionExpressionParser(ExpressioTokenizer tokens, ExpressioParser parser) : base()
		{
			this.parser = parser;
			this.tokens = tokens;
		}

		/// <summary>
		/// This method parse the text that represents an action
		/// as a list of expressio instructions:
		/// <pre>
		/// ACTION := variable '.' operation '(' arguments ')' | variable '=' value
		/// </pre>
		/// </summary>
		/// <returns> the list of expressio instructions that realize the action,
		/// or null if there are no more tokens. </returns>
		/// <exception cref="es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExceptionParser">
		/// if there is some problem with the realization of the concept. </exception>
		public virtual List ACTION()
		{
			if (!tokens.hasNextToken())
			{
				return null;
			}

			// The cast is applied to whatever nextPropertyVariable returns, and a null result is
			// reported as an undefined variable.
			Variable variable = (Variable) parser.nextPropertyVariable();
			if( variable==null )
			{
				string missatge = "Undefined variable over to realize the action at '" + tokens.expandTokens() + "'.";
				throw new ExceptionParser(missatge);
			}

			if( !tokens.hasNextToken() )
			{
				string missatge = "Undefined action to realize over the variable at '" + tokens.expandTokens() + "'.";
				throw new ExceptionParser(missatge);
			}

			// The token after the variable decides the grammar branch: '.' starts an operation
			// call and '=' starts an assignment. Any other token fails with "Undefined action".
			ExpressioToken tokenSalt = tokens.nextToken();
			switch( tokenSalt.getTipus() )
			{
				case '.':
					return operationCall(variable);
				case '=':
					return assignationValue(variable);
			}

			string missatgeAccio = "Undefined action at '"+tokens.expandTokens()+"'.";
			throw new ExceptionParser(missatgeAccio);
		}


		/// <summary>
		/// Method that parse an operation call of an agent.
		/// </summary>
		/// <param name="variable"> the public model that call to the operation. </param>
		/// <returns> the list of expressio machine instructions that represent the action to execute. </returns>
		/// <exception cref="ExceptionParser"> if there is some problem with the parsing process. </exception>
		protected internal virtual List operationCall(Variable variable)
		{
			if( !tokens.hasNextToken() )
			{
				string missatge = "Undefined the identifier of the operation to realize at '" + tokens.expandTokens() + "'.";
				throw new ExceptionParser(missatge);
			}

			ExpressioToken token = tokens.nextToken();
			// Token type 4 is the one accepted as the operation identifier; the token is pushed
			// back before the error so expandTokens reports from that position.
			if( 4!=token.getTipus() )
			{
				tokens.previousToken();
				string missatge = "Undefined the identifier of the operation to realize at '" + tokens.expandTokens() + "'.";
				throw new ExceptionParser(missatge);
			}

			string nomOperacio = (string) token.getValor();

			Operation operation = null;
			List operations = getOperations(variable.getType());
			if( operations!=null && !operations.isEmpty() )
			{
				// The synchronized lists are locked while they are iterated so that size and get
				// stay consistent with each other.
				lock( operations )
				{
				int count = operations.size();
				for( int i=0; i<count; i++ )
				{
					operation = (Operation) operations.get(i);
					// The first operation whose name matches wins. If none matches, operation
					// stays null and the call is rejected below.
					if( nomOperacio.Equals(operation.getName()) )
					{
						break;
					}
					operation = null;
				}
				}
			}

			if( operation==null )
			{
				string missatge = "The variable '"+variable+"' doesn't have the operation '"+nomOperacio+"' so can realize the call defined at '"+tokens.expandTokens()+"'.";
				throw new ExceptionParser(missatge);
			}

			if( !tokens.hasNextToken() )
			{
				string missatge = "Not defined the parameters of the operation at '"+tokens.expandTokens()+"'.";
				throw new ExceptionParser(missatge);
			}

			token = tokens.nextToken();
			if( '('!=token.getTipus() )
			{
				tokens.previousToken();
				string missatge = "Not defined the parameters of the operation at '"+tokens.expandTokens()+"'.";
				throw new ExceptionParser(missatge);
			}

			List variables = null;
			List instructions = null;
			List arguments = operation.getArguments();
			if( arguments!=null && !arguments.isEmpty() )
			{
				// Only the first argument is parsed here because it has no leading ',' separator;
				// the remaining arguments are handled by the loop below, which expects a ','
				// before each one.
				lock( arguments )
				{
				OperationArgument argument = (OperationArgument) arguments.get(0);
				OneValueVariable property = new OneValueVariable(argument.getName(), argument);
				variables = Collections.synchronizedList( new ArrayList(0) );
				variables.add( property );

				try
				{
					instructions = assignationValue(property);
				}
				catch( ExceptionParser e )
				{
					// A failed argument expression is replaced by its default value only when the
					// argument is optional and has a default; otherwise the original parse error
					// is rethrown.
					if( argument.isRequired() || argument.getDefaultValue()==null )
					{
						throw e;
					}

					// This fallback mirrors what assignationValue emits: push the default value
					// with instruction 1, then store it into the argument property with
					// instruction 42.
					instructions = Collections.synchronizedList( new ArrayList(2) );
					instructions.add( new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, argument.getDefaultValue()) );
					instructions.add( new ExpressioInstruccio(ExpressioAvaluar.ASSIGNAR, property) );
				}

				int count = arguments.size();
				for( int i=1; i<count; i++ )
				{
					if( !tokens.hasNextToken() )
					{
						string missatge = "Not defined the separator between the arguments at '"+tokens.expandTokens()+"'.";
						throw new ExceptionParser(missatge);
					}

					token = tokens.nextToken();
					if( ','!=token.getTipus() )
					{
						tokens.previousToken();
						string missatge = "Waiting for ',' that separate the arguments '"+(i-1)+"' and '"+i+"' at '"+tokens.expandTokens()+"'.";
						throw new ExceptionParser(missatge);
					}

					argument = (OperationArgument) arguments.get(i);
					property = new OneValueVariable(argument.getName(), argument);
					variables.add( property );

					try
					{
						instructions.addAll( assignationValue(property) );
					}
					catch( ExceptionParser e )
					{
						if( argument.isRequired() || argument.getDefaultValue()==null )
						{
							throw e;
						}

						instructions.add( new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, argument.getDefaultValue()) );
						instructions.add( new ExpressioInstruccio(ExpressioAvaluar.ASSIGNAR, property) );
					}
				}
				}
			}

			if( !tokens.hasNextToken() )
			{
				string missatge = "Not defined the parameters of the operation at '"+tokens.expandTokens()+"'.";
				throw new ExceptionParser(missatge);
			}

			token = tokens.nextToken();
			if( ')'!=token.getTipus() )
			{
				tokens.previousToken();
				string missatge = "Not defined the end of the operation arguments at '"+tokens.expandTokens()+"'.";
				throw new ExceptionParser(missatge);
			}

			List expressions = operation.getActions();
			if( expressions!=null && !expressions.isEmpty() )
			{
				// Operation actions always see the caller variable, its data type keys and the
				// enclosing parser's properties. When the operation has no arguments, this list is
				// created here instead.
				if( variables==null )
				{
					variables = Collections.synchronizedList( new ArrayList(1 + parser.properties.size()) );
				}

				// The extended variable is added after the argument properties, so argument names
				// come first in the variable list the nested parsers receive.
				ExtendedVariable av = new ExtendedVariable(variable);
				variables.add( av );

				Type type = variable.getBaseType();
				if( type is DataType )
				{
					DataType dt = (DataType) type;
					string[] keys = dt.getKeys();
					if( keys!=null && keys.Length>0 )
					{
						for( int i=0; i<keys.Length; i++ )
						{
							// Each key of a data type becomes its own variable named after the key
							// and bound to the caller. With keys {"x","y"}, two extra variables
							// named "x" and "y" are added.
							DataTypeVariable dtv = new DataTypeVariable(variable, keys[i]);
							variables.add( new AgentPropertyVariable(keys[i], dtv) );
						}
					}
				}

				variables.addAll( parser.properties );

				lock( expressions )
				{
				int count = expressions.size();
				if( instructions==null )
				{
					instructions = Collections.synchronizedList( new ArrayList(count) );
				}

				for( int i=0; i<count; i++ )
				{
					// Each declared action is parsed as a separate rule with its own tokenizer, so
					// blank entries are skipped instead of being reported as errors.
					string act1 = ((string) expressions.get(i)).Trim();
					if( "".Equals(act1) )
					{
						continue;
					}

					List acts;
					try
					{
						ExpressioTokenizer actionTokens = new ExpressioTokenizer(act1);
						// The nested parser gets the argument and key variables built above, so a
						// nested action can refer to them by name. This also lets an action call
						// another operation recursively.
						ExpressioParser actionParser = new ExpressioParser(actionTokens, parser.variables, null, parser.states, variables, parser.ontology);

						ActionExpressionParser aep = new ActionExpressionParser(actionTokens, actionParser);
						acts = aep.ACTION();
					}
					catch( System.Exception e )
					{
						string missatge = "Can't parse the action '"+act1+"' of the operation '"+operation.getName()+"' at '"+tokens.expandTokens()+"', because throws:"+e;
						throw new ExceptionParser(missatge, e);
					}
					if( acts!=null )
					{
						instructions.addAll( acts );
					}
					else
					{
						string missatge = "Can't parse the action '"+act1+"' of the operation '"+operation.getName()+"' at '"+tokens.expandTokens()+"'.";
						throw new ExceptionParser(missatge);
					}
				}
				}
			}
			else
			{
				// An operation with no actions still yields a non-empty list: the argument
				// assignments, if any, followed by instruction 0.
				if( instructions==null )
				{
					instructions = new ArrayList(1);
				}

				instructions.add( new ExpressioInstruccio(ExpressioAvaluar.NOP) );
			}

			return instructions;
		}


		/// <summary>
		/// This method generates the expressio instructions that give value to the property
		/// with the values obtained by rule.
		/// </summary>
		/// <param name="variable"> is the property to assign the value obtained by the expressio machine. </param>
		/// <returns> the list of expressio instructions. </returns>
		/// <exception cref="ExceptionParser">
		/// if there is a problem with the parsing process. </exception>
		protected internal virtual List assignationValue(Variable variable)
		{
			List instructions;
			// The variable's type identifier selects the matching sub-grammar. An empty result
			// from that sub-grammar counts as a type mismatch, not as a no-op.
			switch( variable.getTypeIdentifier() )
			{
				case 4:
					instructions = parser.SET();
					if( instructions==null || instructions.isEmpty() )
					{
						string missatge = "The variable '"+variable+"' can't assign the expression defined at '"+tokens.expandTokens()+"' because it isn't a set.";
						throw new ExceptionParser(missatge);
					}
					break;
				case 2:
					instructions = parser.NUMERIC();
					if( instructions==null || instructions.isEmpty() )
					{
						string missatge = "The variable '"+variable+"' can't assign the expression defined at '"+tokens.expandTokens()+"' because it isn't a numeric.";
						throw new ExceptionParser(missatge);
					}
					break;
				case 1:
					instructions = parser.STRING();
					if( instructions==null || instructions.isEmpty() )
					{
						string missatge = "The variable '"+variable+"' can't assign the expression defined at '"+tokens.expandTokens()+"' because it isn't a string.";
						throw new ExceptionParser(missatge);
					}
					break;
				case 3:
					instructions = parser.BOOLEAN();
					if( instructions==null || instructions.isEmpty() )
					{
						string missatge = "The variable '"+variable+"' can't assign the expression defined at '"+tokens.expandTokens()+"' because it isn't a boolean.";
						throw new ExceptionParser(missatge);
					}
					break;
				case 5:
					instructions = parser.DataType();
					if( instructions==null || instructions.isEmpty() )
					{
						string missatge = "The variable '"+variable+"' can't assign the expression defined at '"+tokens.expandTokens()+"' because it isn't a data type.";
						throw new ExceptionParser(missatge);
					}
					break;
				default:
					string missatgeTipus = "The variable '"+variable+"' has a type that can't be parsed.";
					throw new ExceptionParser(missatgeTipus);
			}

			// Instruction 42 is appended after the value instructions, so the value is computed
			// first and then stored into the variable.
			instructions.add(new ExpressioInstruccio(ExpressioAvaluar.ASSIGNAR, variable));
			return instructions;
		}

		/// <summary>
		/// This method return the operations of the declared type.
		/// For the case the declared type is Operationable it returns
		/// the operations of it. In the case the declared type is a
		/// ListableType it returns the operations of the listable type.
		/// </summary>
		/// <param name="type"> a type. </param>
		/// <returns> the operations of the declared type.
		/// If there is not operations declared or it's not an operationable type
		/// it returns null. </returns>
		protected internal virtual List getOperations(Type type)
		{
			// Operationable is checked before ListableType, so a type that is both reports its own
			// operations. A listable type is unwrapped, recursively, to the type it holds.
			if( type is Operationable )
			{
				return ((Operationable) type).getOperations();
			}

			if( type is ListableType )
			{
				return getOperations( ((ListableType) type).getType() );
			}

			return null;
		}

	}

}
