/*
 * Parses a constructor call such as a name, an opening token and an argument list from the
 * tokenizer into a list of expression instructions for one requested type identifier, or returns
 * null when the tokens are not such a constructor. CONSTRUCTOR reads the name and the type-40
 * token, then calls parseEmptyConstructor when the list closes at once and parseConstructor
 * otherwise. Both search the ontology's types for ones whose type identifier and constructor
 * string both match. Data types are filled key by key through parseDataTypeConstructorArgument,
 * while other extended types take positional values of their underlying type. Each value is parsed
 * by the ExpressioParser through getExpressionInstructionsFor, and the code relies on that parser
 * advancing the same token position that is later moved back with reset or previousToken when an
 * attempt gives no result.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli.kernel.constraints;
using es.quatavan.welvinia.melbevan.ameli.kernel.scene;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using j = global::java.lang;
using ju = global::java.util;
namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
    public class ConstructorMethodParser : j.Object
    {
        protected internal ExpressioParser parser;
        protected internal ExpressioTokenizer tokens;
        protected internal Ontology ontology;
        /// <summary>
        /// Obtained from InstanceFactoryImpl.getInstanceFactory in the constructor; supplies
        /// default instances of data types and copies of extended-type defaults.
        /// </summary>
        protected internal InstanceFactory instanceFactory;
        /// <summary>
        /// Handles a constructor with an empty argument list by returning one CONSTANT instruction
        /// holding a default value for the first matching type that yields one. A matching type
        /// without a default records an ExceptionParser, but the search goes on; that error is
        /// thrown only if no matching type gave a value. Null means the ontology has no types or
        /// none matched, and the caller treats that as "not a constructor".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
            "es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExceptionParser"
        })]
        [LineNumberTableAttribute(new byte[] {
            159, 73, 164, 108, 145, 98, 103, 139, 111, 219, 
            99, 137, 105, 175, 139, 105, 105, 175, 100, 255, 
            19, 71, 104, 176, 227, 31, 235, 103, 131, 199
        })]
        protected internal virtual ju.List parseEmptyConstructor(string constructor, byte type)
        {
            // Casting through sbyte makes a byte above 127 negative, for example 200 becomes -56,
            // so the comparison is made against a signed identifier.
            int typeId = (sbyte)type;
            ju.List ties = ontology.getTypes();
            if (ties == null || ties.isEmpty())
            {
                return null;
            }
            ExceptionParser exceptionParser = null;
            int count = ties.size();
            for (int i = 0; i < count; i++)
            {
                NamedType namedType = (NamedType)ties.get(i);
                // A type is a candidate only when both its identifier and its constructor string
                // match; all others are skipped.
                if (Variable.toTypeIdentifier(namedType) != typeId || !equalsConstructor(constructor, namedType))
                {
                    continue;
                }
                object value = null;
                if (namedType is DataType)
                {
                    DataType type2 = (DataType)namedType;
                    value = instanceFactory.buildDefaultInstanceOf(type2);
                }
                else if (namedType is ExtendedType)
                {
                    ExtendedType type3 = (ExtendedType)namedType;
                    // The extended type's stored default is passed through buildCopyOf before use;
                    // if the default or the copy is null, the error below is recorded.
                    value = type3.getDefaultValue();
                    value = instanceFactory.buildCopyOf(value);
                }
                // Also reached for a matching type that is neither DataType nor ExtendedType,
                // because value stays null, so it reports that arguments are needed.
                if (value == null)
                {
                    // A later failing candidate overwrites this message, so only the last one is
                    // thrown.
                    exceptionParser = new ExceptionParser(new j.StringBuilder().append("The constructor of the type '").append(namedType.getName()).append("' need arguments because it doesn't exist a default value.").toString());
                    continue;
                }
                // Returning at the first success means later matching types are never tried.
                ju.List list = new ju.ArrayList(1);
                list.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTANT, value));
                return list;
            }
            if (exceptionParser != null)
            {
                throw exceptionParser;
            }
            return null;
        }

        /// <summary>
        /// Handles a constructor with arguments by trying, in ontology order, every type whose
        /// identifier and constructor string match, and returning the first parse that succeeds.
        /// Data types, and extended types that resolve to a data type, use key = value parsing;
        /// other extended types use positional parsing. A failed attempt keeps its ExceptionParser
        /// and rewinds the tokens so the next candidate starts again at the first argument. If
        /// every candidate failed, the last error is thrown. A matching type of any other kind
        /// stops the search with IllegalStateException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
            "es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExceptionParser"
        })]
        [LineNumberTableAttribute(new byte[] {
            159, 55, 164, 108, 145, 108, 98, 104, 140, 111, 
            251, 70, 137, 105, 159, 11, 137, 105, 106, 132, 
            191, 15, 255, 4, 69, 255, 36, 70, 130, 99, 
            236, 27, 235, 108, 131, 199
        })]
        protected internal virtual ju.List parseConstructor(string constructor, byte type)
        {
            int typeId = (sbyte)type;
            ju.List ties = ontology.getTypes();
            if (ties == null || ties.isEmpty())
            {
                return null;
            }
            // CONSTRUCTOR steps back before calling, so this mark is the first argument token.
            int position = tokens.mark();
            ExceptionParser exceptionParser = null;
            int count = ties.size();
            for (int i = 0; i < count; i++)
            {
                NamedType namedType = (NamedType)ties.get(i);
                if (Variable.toTypeIdentifier(namedType) != typeId || !equalsConstructor(constructor, namedType))
                {
                    continue;
                }
                if (namedType is DataType)
                {
                    DataType dataType = (DataType)namedType;
                    try
                    {
                        return parseDataTypeConstructor(dataType);
                    }
                    catch (ExceptionParser ex)
                    {
                        exceptionParser = ex;
                    }
                }
                else if (namedType is ExtendedType)
                {
                    ExtendedType extendedType = (ExtendedType)namedType;
                    // A non-list extended type whose wrapper chain ends in a data type is parsed
                    // exactly like that data type.
                    DataType type2 = extendsDataType(extendedType);
                    if (type2 != null)
                    {
                        try
                        {
                            return parseDataTypeConstructor(type2);
                        }
                        catch (ExceptionParser ex)
                        {
                            exceptionParser = ex;
                        }
                    }
                    else
                    {
                        // Extended types that are lists, or that do not lead to a data type, take
                        // positional values instead.
                        try
                        {
                            return parseExtendedTypeConstructor(extendedType);
                        }
                        catch (ExceptionParser ex)
                        {
                            exceptionParser = ex;
                        }
                    }
                }
                else
                {
                    string msg = new j.StringBuilder().append("Can't parse the constructor of the type '").append(namedType.getName()).append("' because this type is unknown.").toString();
                    throw new j.IllegalStateException(msg);
                }
                // Reached only after a caught ExceptionParser, because every successful branch
                // returns. Without this reset, the next candidate would start partway through the
                // arguments.
                tokens.reset(position);
            }
            if (exceptionParser != null)
            {
                throw exceptionParser;
            }
            return null;
        }

        /// <summary>
        /// Compares the parsed name with the type's constructor string using case-sensitive
        /// String.Equals. A type that is neither DataType nor ExtendedType has a null constructor
        /// string, so it matches only a null name. Two nulls count as equal, while a null name
        /// against a non-null string does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute(new byte[] {
            160, 132, 98, 136, 142, 136, 172
        })]
        protected internal virtual bool equalsConstructor(string constructor, Type type)
        {
            string text = null;
            if (type is DataType)
            {
                text = ((DataType)type).getConstructor();
            }
            else if (type is ExtendedType)
            {
                text = ((ExtendedType)type).getConstructor();
            }
            if (!(constructor == (object)text) && (constructor == null || !constructor.Equals(text)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses arguments of the form key = value, separated by type-44 tokens and ended by a
        /// type-41 token, into a default instance built for the data type. It returns one
        /// CONSTRUCTOR_DADES instruction whose arguments are that instance and the set of keys
        /// supplied. For example, "a=1, b=2" followed by the end token gives keys {a, b}, while
        /// "a=1, a=2" fails on the second a.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
            "es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExceptionParser"
        })]
        [LineNumberTableAttribute(new byte[] {
            162, 36, 98, 242, 69, 167, 201, 105, 255, 42,
            70, 141, 206, 255, 26, 70, 141, 138, 255, 26,
            70, 104, 255, 3, 70
        })]
        protected internal virtual ju.List parseDataTypeConstructor(DataType dataType)
        {
            // The cast expects the factory to return a DataTypeInstance for a DataType.
            DataTypeInstance dataTypeInstance = (DataTypeInstance)instanceFactory.buildDefaultInstanceOf(dataType);
            ju.HashSet hashSet = new ju.HashSet(1);
            string text;
            ExpressioToken token;
            do
            {
                text = parseDataTypeConstructorArgument(dataType, dataTypeInstance);
                // HashSet.add returns false for a key already present, so a repeated key is
                // rejected here.
                if (!hashSet.add(text))
                {
                    string msg = new j.StringBuilder().append("The filed '").append(text).append("' is duplicated in the data type constructor at '").append(tokens.expandTokens()).append("'.")
                        .toString();
                    throw new ExceptionParser(msg);
                }
                // Every argument must be followed by either a separator or the end token; running
                // out of tokens first is an error.
                if (!tokens.hasNextToken())
                {
                    string msg2 = new j.StringBuilder().append("Unexpected end of the constructor at '").append(tokens.expandTokens()).append("'.")
                        .toString();
                    throw new ExceptionParser(msg2);
                }
                token = tokens.nextToken();
            }
            while (token.getType() == 44);
            if (token.getType() != 41)
            {
                string msg3 = new j.StringBuilder().append("Unexpected end of the constructor at '").append(tokens.expandTokens()).append("'.")
                    .toString();
                throw new ExceptionParser(msg3);
            }
            ju.List constructorArguments = new ju.ArrayList(1);
            constructorArguments.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTRUCTOR_DADES, new object[2]
            {
                dataTypeInstance,
                hashSet
            }));
            return constructorArguments;
        }

        /// <summary>
        /// Follows a chain of ExtendedType wrappers down to a DataType. It returns null if any
        /// level is a list or the chain ends in something else. For example, E1 over E2 over D,
        /// with neither E1 nor E2 a list, gives D; if E2 is a list, it gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute(new byte[] {
            161, 78, 136, 162, 103, 136, 135, 136, 207
        })]
        protected internal virtual DataType extendsDataType(ExtendedType extendedType)
        {
            if (extendedType.isList())
            {
                return null;
            }
            Type type = extendedType.getType();
            if (type is DataType)
            {
                return (DataType)type;
            }
            if (type is ExtendedType)
            {
                return extendsDataType((ExtendedType)type);
            }
            return null;
        }

        /// <summary>
        /// Parses positional values of the extended type's underlying type. A non-list type takes
        /// exactly one value followed by the type-41 end token. A list type takes values separated
        /// by type-44 tokens and then appends a COMPTADOR instruction with the count. A
        /// CONSTRUCTOR_ESTES instruction carrying the extended type always closes the list. For
        /// example, three list values give the instructions for v1, v2 and v3, then COMPTADOR(3),
        /// then CONSTRUCTOR_ESTES.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
            "es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExceptionParser"
        })]
        [LineNumberTableAttribute(new byte[] {
            161, 225, 103, 104, 144, 108, 136, 98, 138, 110,
            100, 109, 238, 72, 249, 72, 138, 255, 26, 70,
            175, 194
        })]
        protected internal virtual ju.List parseExtendedTypeConstructor(ExtendedType extendedType)
        {
            Type type = extendedType.getType();
            // The first value is parsed before any separator is looked at, so at least one value
            // is required here; an empty list is handled by parseEmptyConstructor.
            ju.List expressionInstructionsFor = getExpressionInstructionsFor(type);
            if (!tokens.hasNextToken())
            {
                string msg = new j.StringBuilder().append("Not found the end of the constructor at '").append(tokens.expandTokens()).append("'.")
                    .toString();
                throw new ExceptionParser(msg);
            }
            ExpressioToken expressioToken = tokens.nextToken();
            if (extendedType.isList())
            {
                int count = 1;
                while (expressioToken.getType() == 44)
                {
                    // Later values are appended to the first value's list, which grows in place
                    // and is the list that is returned.
                    expressionInstructionsFor.addAll(getExpressionInstructionsFor(type));
                    count++;
                    if (!tokens.hasNextToken())
                    {
                        // If the stream ends just after a separator, expressioToken is still that
                        // separator, so the end-token check below throws.
                        break;
                    }
                    expressioToken = tokens.nextToken();
                }
                expressionInstructionsFor.add(new ExpressioInstruccio(ExpressioAvaluar.COMPTADOR, new j.Integer(count)));
            }
            // For a non-list type, a separator after the single value is rejected here as well.
            if (expressioToken.getType() != 41)
            {
                string msg2 = new j.StringBuilder().append("Unexpected end of the constructor at '").append(tokens.expandTokens()).append("'.")
                    .toString();
                throw new ExceptionParser(msg2);
            }
            expressionInstructionsFor.add(new ExpressioInstruccio(ExpressioAvaluar.CONSTRUCTOR_ESTES, extendedType));
            return expressionInstructionsFor;
        }

        /// <summary>
        /// True for an IntegerType, or for a non-list ListableType that wraps an integer type at
        /// any depth. A list of integers is not treated as an integer type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute(new byte[] {
            161, 51, 136, 130, 213, 212
        })]
        protected internal virtual bool isIntegerType(Type type)
        {
            if (type is IntegerType)
            {
                return true;
            }
            return type is ListableType && !((ListableType)type).isList() && isIntegerType(((ListableType)type).getType());
        }

        /// <summary>
        /// Before validating against an integer type, converts a number with an integral double
        /// value to a Long. For example, Double 3.0 becomes Long 3, while Double 3.5 gives Long 3,
        /// which does not equal 3.5, so it is left unchanged. An Integer value never equals a
        /// Double, so it is also passed on as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute(new byte[] {
            161, 197, 145, 118, 120, 195
        })]
        protected internal virtual bool isValidValue(Type type, object value)
        {
            if (isIntegerType(type) && value is j.Number)
            {
                j.Long @long = new j.Long(((j.Number)value).longValue());
                if (value.Equals(new j.Double(@long.doubleValue())))
                {
                    value = @long;
                }
            }
            return type.isValidValue(value);
        }

        /// <summary>
        /// Parses one value with the ExpressioParser method chosen by the type identifier and
        /// rejects a null result. It then checks a lone instruction of instruction type 1 with
        /// isValidValue, and appends ENTER for integer types. An identifier outside the listed
        /// cases throws IllegalArgumentException rather than ExceptionParser, so the
        /// ExceptionParser handlers in the callers do not catch it and no tokens are rewound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
            "es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExceptionParser"
        })]
        [LineNumberTableAttribute(new byte[] {
            161, 115, 98, 191, 8, 108, 165, 108, 165, 108,
            162, 108, 162, 108, 162, 108, 194, 255, 16, 72,
            131, 255, 42, 72, 140, 141, 185, 255, 37, 71,
            105, 238, 69
        })]
        protected internal virtual ju.List getExpressionInstructionsFor(Type type)
        {
            ju.List list;
            switch (Variable.toTypeIdentifier(type))
            {
                case 3:
                    list = parser.BOOLEAN();
                    break;
                case 5:
                    list = parser.DataType();
                    break;
                case 6:
                    list = parser.ElementBasic();
                    break;
                case 2:
                    list = parser.NUMERIC();
                    break;
                case 4:
                    list = parser.SET();
                    break;
                case 1:
                    list = parser.STRING();
                    break;
                default:
                    string msg = new j.StringBuilder().append("Can't obtain the respective expression type for the ontology type'").append(type).append("'")
                        .toString();
                    throw new j.IllegalArgumentException(msg);
            }
            if (list == null)
            {
                string msg2 = new j.StringBuilder().append("Can't obtain a valid value of the type '").append(type).append("' form the specific point of the expression '")
                    .append(tokens.expandTokens())
                    .append("'.")
                    .toString();
                throw new ExceptionParser(msg2);
            }
            // Only a result made of exactly one instruction is checked here; longer instruction
            // lists pass without validation.
            if (list.size() == 1)
            {
                ExpressioInstruccio expressioInstruccio = (ExpressioInstruccio)list.get(0);
                if (expressioInstruccio.getType() == 1 && !isValidValue(type, expressioInstruccio.getArguments()))
                {
                    string msg3 = new j.StringBuilder().append("The expression value '").append(expressioInstruccio.getArguments()).append("' isn't a valid value for the type '").append(type).append("'.")
                        .toString();
                    throw new ExceptionParser(msg3);
                }
            }
            // ENTER is appended after validation, however many instructions the value produced.
            if (isIntegerType(type))
            {
                list.add(new ExpressioInstruccio(ExpressioAvaluar.ENTER));
            }
            return list;
        }

        /// <summary>
        /// Reads one argument: a type-4 token naming an element defined in the data type, a type-61
        /// token, and then a value parsed for that element's type. The resulting instruction list,
        /// not an evaluated value, is stored in the instance under the key, and the key is returned
        /// so the caller can detect duplicates. A failure while parsing the value is rethrown with
        /// the key in the message and the original error as the cause.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
            "es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExceptionParser"
        })]
        [LineNumberTableAttribute(new byte[] {
            162, 107, 141, 255, 26, 70, 108, 214, 255, 26,
            71, 108, 137, 255, 42, 71, 108, 138, 255, 26,
            71, 104, 131, 255, 16, 73, 104, 104, 156, 130
        })]
        protected internal virtual string parseDataTypeConstructorArgument(DataType dataType, DataTypeInstance instance)
        {
            if (!tokens.hasNextToken())
            {
                string msg = new j.StringBuilder().append("Waiting for the name of the key element for the constructor at '").append(tokens.expandTokens()).append("'.")
                    .toString();
                throw new ExceptionParser(msg);
            }
            ExpressioToken expressioToken = tokens.nextToken();
            // Requiring another token after the key is what makes the nextToken call below safe.
            if (expressioToken.getType() != 4 || !tokens.hasNextToken())
            {
                string msg2 = new j.StringBuilder().append("Unexpected start of an argument for a data type constructor at '").append(tokens.expandTokens()).append("'.")
                    .toString();
                throw new ExceptionParser(msg2);
            }
            string text = (string)expressioToken.getValue();
            if (!dataType.isDefined(text))
            {
                string msg3 = new j.StringBuilder().append("The filed '").append(text).append("' of the constructor expression '").append(tokens.expandTokens()).append("' isn't valid, because it isn't defined in the data type.")
                    .toString();
                throw new ExceptionParser(msg3);
            }
            expressioToken = tokens.nextToken();
            if (expressioToken.getType() != 61)
            {
                string msg4 = new j.StringBuilder().append("Unexpected separator between the key and the element value at '").append(tokens.expandTokens()).append("' for a data type constructor.")
                    .toString();
                throw new ExceptionParser(msg4);
            }
            // Separate from the isDefined check above: a key can be defined yet have no element,
            // and each case has its own message.
            DataTypeElement element = dataType.getElement(text);
            if (element == null)
            {
                string msg5 = new j.StringBuilder().append("The element with the key '").append(text).append("' doesn't have a defined type in the data type.")
                    .toString();
                throw new ExceptionParser(msg5);
            }
            try
            {
                // The DataTypeElement itself is passed as the Type, so its identifier selects
                // which parser method reads the value.
                ju.List expressionInstructionsFor = getExpressionInstructionsFor(element);
                instance.setElementValue(text, expressionInstructionsFor);
                return text;
            }
            catch (ExceptionParser ex)
            {
                string msg6 = new j.StringBuilder().append("Can't obtain a valid value for the element with the key '").append(text).append("'.")
                    .toString();
                throw new ExceptionParser(msg6, ex);
            }
        }

        /// <summary>
        /// Stores the given tokenizer, parser and ontology and takes the shared instance factory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute(new byte[] {
            99, 136, 103, 103, 103, 139
        })]
        public ConstructorMethodParser(ExpressioTokenizer tokens, ExpressioParser parser, Ontology ontology)
            : base()
        {
            this.parser = parser;
            this.tokens = tokens;
            this.ontology = ontology;
            instanceFactory = InstanceFactoryImpl.getInstanceFactory();
        }

        /// <summary>
        /// Entry point that returns null, with the tokens moved back to where it started, when the
        /// next tokens are not a constructor for the given type. For example, with name, type-40
        /// token and type-41 token, a failed empty parse steps back once at the empty-constructor
        /// branch and twice at the end, which is three steps. With arguments, it steps back once
        /// before parseConstructor and twice on a null result. If an exception escapes, the tokens
        /// are not rewound here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
            "es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExceptionParser"
        })]
        [LineNumberTableAttribute(new byte[] {
            159, 98, 164, 253, 69, 194, 108, 214, 108, 194,
            108, 108, 215, 108, 108, 194, 98, 108, 138, 105,
            131, 206, 108, 169, 99, 108, 140
        })]
        public virtual ju.List CONSTRUCTOR(byte type)
        {
            // A missing tokenizer or ontology, or an exhausted stream, gives null without
            // consuming anything.
            if (tokens == null || !tokens.hasNextToken() || ontology == null)
            {
                return null;
            }
            ExpressioToken expressioToken = tokens.nextToken();
            // The name must be a type-4 token with something after it; otherwise only that one
            // token is undone.
            if (expressioToken.getType() != 4 || !tokens.hasNextToken())
            {
                tokens.previousToken();
                return null;
            }
            string constructor = (string)expressioToken.getValue();
            expressioToken = tokens.nextToken();
            // The name and this token are both undone, including when the type-40 token is the
            // last in the stream.
            if (expressioToken.getType() != 40 || !tokens.hasNextToken())
            {
                tokens.previousToken();
                tokens.previousToken();
                return null;
            }
            expressioToken = tokens.nextToken();
            ju.List list;
            if (expressioToken.getType() == 41)
            {
                list = parseEmptyConstructor(constructor, type);
                if (list == null)
                {
                    tokens.previousToken();
                }
            }
            else
            {
                // The first argument token is put back so parseConstructor can mark and read from
                // it.
                tokens.previousToken();
                list = parseConstructor(constructor, type);
            }
            if (list == null)
            {
                tokens.previousToken();
                tokens.previousToken();
            }
            return list;
        }
    }
}
