using System;
using java.lang;
using Type = System.Type;
using ikvm.@internal;
using ikvm.lang;


namespace es.quatavan.welvinia.melbevan.islander.formatters
{
	using DataTypeInstance = es.quatavan.welvinia.melbevan.common.model.DataTypeInstance;
	using FunctionInstance = es.quatavan.welvinia.melbevan.common.model.FunctionInstance;
	using InstanceFactory = es.quatavan.welvinia.melbevan.common.model.InstanceFactory;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	
	/// <summary> Implementación de un traductor de instancias a texto basado en un factoría
	/// de instancias.
	/// 
	/// </summary>
	/// <version>  2.0 Noviembre 2010
	/// </version>
	/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.DataTypeInstance">
	/// </seealso>
	/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.FunctionInstance">
	/// </seealso>
	[IKVM.Attributes.Implements(new System.String[]{"es.quatavan.welvinia.melbevan.islander.IslanderFormatter"})]
	public class InstanceToStringFormatter:DefaultIslanderComponent, IslanderFormatter
	{
		// Escape character inside quoted text: when parsing, a backslash makes the next character
		// be taken literally.
		public const char SCAPE_CHARACTER = '\\';
		public const char STRING_DELIMITER = '\"';
		public const char DATA_TYPE_START = '{';
		public const char DATA_TYPE_END = '}';
		public const char FUNCTION_START = '(';
		public const char FUNCTION_END = ')';
		public const char LIST_START = '[';
		public const char LIST_END = ']';
		public const char KEY_SEPARATOR = '=';
		public const char ELEMENT_SEPARATOR = ',';
		public const char ELEMENT_START = ':';
		// Text for an absent value. When parsing, the empty string is also read as null (see
		// isNullInstance).
		public const System.String NULL_INSTANCE = "null";
		public const System.String TRUE_INSTANCE = "true";
		public const System.String FALSE_INSTANCE = "false";
		// Suffixes that mark the number's Java type so it survives a round trip: 5 is an Integer,
		// 5l a Long, 2.5d a Double.
		public const System.String LONG_END = "l";
		public const System.String DOUBLE_END = "d";
		protected internal InstanceFactory factory;
		// The factory builds the records and function terms while parsing. It must be set before
		// any toDataTypeInstance or toFunctionInstance call.
		public virtual void  setInstanceFactory(InstanceFactory factory)
		{
			this.factory = factory;
		}
		
		/// <summary> Traduce un instancia de la clase {@link DataTypeInstance} a su representación
		/// textual.<br>
		/// Sea T un identificador válido, las instancías 
		/// <code>DataTypeInstance <b>t</b> = factory.buildDataTypeInstance(<b>"T"</b>)</code>
		/// se representarĆ­an como texto como:
		/// <pre>
		/// <code>"</code>
		/// <code>{T}</code>
		/// code<i>"</i>
		/// </pre>
		/// Sea T un identificador válido, Sea E1,...,En un conjunto de identificadores válidos
		/// con nombres distintos, sean <i>e1</i> , ..., <i>en</i> instancías cualesquiera
		/// (aunque sean instancias de las clases {@link DataTypeInstance} o
		/// {@link FunctionInstance}), la instancía <code><b>t</b></code> seguramente
		/// se representarĆ­a como texto como:
		/// <pre>
		/// <code>{</code>
		/// code<code>T : <code>E1=</code>
		/// <i>e1</i><code>, </code>
		/// code<code>E2=</code>
		/// <i>e2</i><code>, </code>
		/// code...<code>, </code>
		/// code<code>En=</code>
		/// <i>en</i><code>}</code>
		/// </pre>
		/// La instancía que representarĆ­a el texto <code>"<b>t</b>"</code> o <code>"
		/// {T:E1=<i>e1</i>, E2=<i>e2</i>, ..., En=<i>en</i>}"</code> es la instancía <code>
		/// <b>t</b></code></p>
		/// 
		/// </summary>
		/// <param name="instance">La instancía a traducir
		/// 
		/// </param>
		/// <returns> La representación textual de la instancía <code>instance</code>
		/// 
		/// </returns>
		/// <exception cref="FormatException"> Si la instancía <code>instance</code> no cumple el
		/// formato de instancias definido en la clase
		/// 
		/// </exception>
		/// <throws>  FormatException Si la instancía <code>instance</code> no cumple el
		/// formato de instancias definido en la clase </throws>
		/// <seealso cref="String toString(FunctionInstance)">
		/// </seealso>
		/// <seealso cref="String toString(List)">
		/// </seealso>
		/// <seealso cref="String toString(String)">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String  toString(DataTypeInstance instance)
		{
			// A null record is written as the bare word null, which the parsers turn back into
			// null.
			if (instance == null)
			{
				return NULL_INSTANCE;
			}
			StringBuffer buffer = new StringBuffer();
			buffer.append(DATA_TYPE_START);
			// A null name is written as null. A name that is not a valid identifier throws
			// FormatException (see appendIdentifier).
			appendIdentifier(buffer, instance.getName(), instance);
			System.String[] keys = instance.getElementKeys();
			// With no keys the output is just {T}, with no colon. Both null and an empty key array
			// give this form.
			if (keys != null && keys.Length > 0)
			{
                buffer.append(ELEMENT_START);
                appendIdentifier(buffer, keys[0], instance);
                buffer.append(KEY_SEPARATOR);
                // Values are written through toString(Object), so nested records, terms and lists
                // recurse. Any value of an unsupported type makes the whole call fail.
                buffer.append(toString(instance.getElementValue(keys[0])));
                for (int i = 1; i < keys.Length; i++)
                {
                    buffer.append(ELEMENT_SEPARATOR);
                    appendIdentifier(buffer, keys[i], instance);
                    buffer.append(KEY_SEPARATOR);
                    buffer.append(toString(instance.getElementValue(keys[i])));
                }
			}
			buffer.append(DATA_TYPE_END);
			return buffer.ToString();
		}
		
		/// <summary> Traduce un instancia de la clase {@link FunctionInstance} a su representación
		/// textual.<br>
		/// Sea P un identificador válido, la instancía<code>FunctionInstance <b>p</b> = 
		/// factory.buildFunctionInstance(<b>"P"</b>)</code>se representarĆ­a como texto
		/// como:
		/// <pre>
		/// <code>"</code>
		/// <code>(P)</code>
		/// code<i>"</i>
		/// </pre>
		/// Sea P un identificador válido, sean <i>a1</i>, ..., <i>ak</i> instancías 
		/// cualesquiera (aunque sean istancias de las clases {@link DataTypeInstance} o
		/// {@link FunctionInstance}), la instancía <code><b>p</b></code> seguramente se 
		/// representarĆ­a como texto como:
		/// <pre>
		/// <code>(</code>
		/// code<code>P : </code>
		/// code<i>a1</i><code>, </code>
		/// code<i>a2</i><code>, </code>
		/// code...<code>, </code>
		/// code<i>ak</i><code>)</code>
		/// </pre>
		/// La instancía que representarĆ­a el texto <code>"<b>a</b>"</code> o <code>
		/// "(P:<i>a1</i>, ..., <i>ak</i>)"</code> es la instancía <code><b>p</b></code></p>
		/// 
		/// </summary>
		/// <param name="instance">La instancía a traducir
		/// 
		/// </param>
		/// <returns> La representación textual de la instancía <code>instance</code>
		/// 
		/// </returns>
		/// <exception cref="FormatException"> Si la instancía <code>instance</code> no cumple el
		/// formato de instancias definido en la clase
		/// 
		/// </exception>
		/// <throws>  FormatException Si la instancía <code>instance</code> no cumple el
		/// formato de instancias definido en la clase </throws>
		/// <seealso cref="String toString(DataTypeInstance)">
		/// </seealso>
		/// <seealso cref="String toString(List)">
		/// </seealso>
		/// <seealso cref="String toString(String)">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String  toString(FunctionInstance instance)
		{
			if (instance == null)
			{
				return NULL_INSTANCE;
			}
			StringBuffer buffer = new StringBuffer();
			buffer.append(FUNCTION_START);
			appendIdentifier(buffer, instance.getName(), instance);
			// A null argument array gives (P). An empty array gives (P:). The two forms differ
			// only by the colon.
			System.Object[] arguments = instance.getArguments();
			if (arguments != null)
			{
				buffer.append(ELEMENT_START);
				if (arguments.Length > 0)
				{
					buffer.append(toString(arguments[0]));
					for (int i = 1; i < arguments.Length; i++)
					{
						buffer.append(ELEMENT_SEPARATOR);
						buffer.append(toString(arguments[i]));
					}
				}
			}
			buffer.append(FUNCTION_END);
			return buffer.ToString();
		}
		
		/// <summary> Traduce un instancia que sea una {@link List lista} de instancias a su
		/// representación textual.<br>
		/// La representación textual una lista de instancias válida se construye como un
		/// texto que comienza con <code>[</code>, contiene a continuación la representación
		/// textual de la primera instancía de la lista, si las hay, continúa con una 
		/// secuencia vacía o varias repeticiones de la pareja de caracteres <code>,</code> e
		/// instancía y termina con <code>]</code>.
		/// 
		/// </summary>
		/// <param name="instance">La lista a traducir
		/// 
		/// </param>
		/// <returns> La representación textual de la instancía <code>instance</code> que es una
		/// lista de instancías
		/// 
		/// </returns>
		/// <exception cref="FormatException"> Si la instancía <code>instance</code> no cumple el
		/// formato de instancias definido en la clase
		/// 
		/// </exception>
		/// <throws>  FormatException Si la instancía <code>instance</code> no cumple el
		/// formato de instancias definido en la clase </throws>
		/// <seealso cref="String toString(DataTypeInstance)">
		/// </seealso>
		/// <seealso cref="String toString(FunctionInstance)">
		/// </seealso>
		/// <seealso cref="String toString(String)">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String  toString(java.util.List instance)
		{
			if (instance == null)
			{
				return NULL_INSTANCE;
			}
			StringBuffer buffer = new StringBuffer();
			buffer.append(LIST_START);
			// Locks on the list so the size read and the later get calls see the same contents, as
			// long as other writers lock on the same object. Lists from toListInstance are
			// synchronizedList wrappers, whose methods lock on the wrapper itself.
			lock (instance)
			{
				int size = instance.size();
				if (size > 0)
				{
					buffer.append(toString(instance.get(0)));
					for (int i = 1; i < size; i++)
					{
						buffer.append(ELEMENT_SEPARATOR);
						buffer.append(toString(instance.get(i)));
					}
				}
			}
			buffer.append(LIST_END);
			return buffer.ToString();
		}
		
		/// <summary> Traduce un instancia de tipo {@link String} a su representación
		/// textual.<br>
		/// Si la cadena es un identificador válido se representa tal cual; en otro caso
		/// se construye como un texto que comienza con <code>"</code>, contiene a
		/// continuación la representación textual de la información de la instancía y
		/// termina con <code>"</code>.
		/// 
		/// </summary>
		/// <param name="instance">La cadena a traducir
		/// 
		/// </param>
		/// <returns> La representación textual de la instancía <code>instance</code> que es una
		/// cadena
		/// 
		/// </returns>
		/// <seealso cref="String toString(DataTypeInstance)">
		/// </seealso>
		/// <seealso cref="String toString(FunctionInstance)">
		/// </seealso>
		/// <seealso cref="String toString(List)">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String  toString(System.String instance)
		{
			if (instance == null)
			{
				return NULL_INSTANCE;
			}
			// Text that is a valid identifier is written unquoted, so abc stays abc. isIdentifier
			// rejects null, true and false, so those three words are always quoted and are not
			// read back as keywords.
			if (isIdentifier(instance))
			{
				return instance;
			}
			System.String str = instance;
			// Regex for one backslash. The replacement split + split yields two literal
			// backslashes, so each backslash is doubled before quotes are escaped. Example: a\b"c
			// becomes "a\\b\"c".
			System.String split = "\\\\";
			str = java.lang.String.instancehelper_replaceAll(str, split, split + split);
			// Runs after the backslash doubling; in the other order the backslash added here would
			// be doubled as well.
			str = java.lang.String.instancehelper_replaceAll(str, "\"", split + '\"');
			StringBuffer buffer = new StringBuffer();
			buffer.append('\"');
			buffer.append(str);
			buffer.append('\"');
			return buffer.ToString();
		}
		
		/// <summary> Traduce un instancia de tipo {@link Number} a su representación
		/// textual.<br>
		/// La representación textual se construye como un texto que contiene la
		/// representación textual del número seguida, opcionalmente, de un sufijo:
		/// <code>l</code> cuando la instancía es de tipo {@link Long} y <code>d</code>
		/// cuando la instancía es de tipo {@link Double}.
		/// 
		/// </summary>
		/// <param name="instance">El número a traducir
		/// 
		/// </param>
		/// <returns> La representación textual de la instancía <code>instance</code> que es un
		/// número
		/// 
		/// </returns>
		/// <seealso cref="String toString(DataTypeInstance)">
		/// </seealso>
		/// <seealso cref="String toString(FunctionInstance)">
		/// </seealso>
		/// <seealso cref="String toString(List)">
		/// </seealso>
		/// <seealso cref="String toString(String)">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String  toString(Number instance)
		{
			if (instance == null)
			{
				return NULL_INSTANCE;
			}
			// Long and Double get a suffix. All other Number types (Integer, Float, Short, and so
			// on) are written bare, and they parse back as Integer or Float.
			if (instance is java.lang.Long)
			{
				return "" + instance + LONG_END;
			}
			if (instance is java.lang.Double)
			{
				return "" + instance + DOUBLE_END;
			}
			return "" + instance;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool isNullInstance(System.String value)
		{
			// Both null and the empty string count as the null value. A null argument is not equal
			// to either, so it gives false.
			return NULL_INSTANCE.Equals(value) || "".Equals(value) == true;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool isIdentifier(System.String value)
		{
			// The reserved words null, true and false are never identifiers, even though they are
			// valid Java identifier text. The check uses Java identifier rules, so $ and _ are
			// accepted.
			if (NULL_INSTANCE.Equals(value) == true || TRUE_INSTANCE.Equals(value) == true || FALSE_INSTANCE.Equals(value) == true || value == null || value.Length == 0 || (Character.isJavaIdentifierStart(value[0])) == false)
			{
				return false;
			}
			int size = value.Length;
			for (int i = 1; i < size; i++)
			{
				if ((Character.isJavaIdentifierPart(value[i])) == false)
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary> Traduce a una instancía el texto mediante el que se representa.<br>
		/// La representación textual de las istancías que apareze como parámetro de
		/// este método debe seguir las condiciones definidas por {@link
		/// #toString(String) toString(String)}.
		/// 
		/// </summary>
		/// <param name="value">La codificación textual de la instancía
		/// 
		/// </param>
		/// <returns> La instancía codificada por el texto <code>value</code>
		/// 
		/// </returns>
		/// <exception cref="FormatException"> Si la cadena no cumple el formato de instancias
		/// definido en las clases
		/// 
		/// </exception>
		/// <throws>  FormatException Si la cadena no cumple el formato de instancias
		/// definido en las clases </throws>
		/// <seealso cref="DataTypeInstance toDataTypeInstance(String)">
		/// </seealso>
		/// <seealso cref="FunctionInstance toFunctionInstance(String)">
		/// </seealso>
		/// <seealso cref="List toListInstance(String)">
		/// </seealso>
		/// <seealso cref="Number toNumberInstance(String)">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String  toStringInstance(System.String value)
		{
			// Unlike the writers, the parsers reject a null argument. Null values must be written
			// as null or as the empty string.
			if (value == null)
			{
				throw new FormatException(properties.getValue("NULL_VALUE"));
			}
			if (isNullInstance(value))
			{
				return null;
			}
			// An unquoted identifier is the text itself.
			if (isIdentifier(value))
			{
				return value;
			}
			// A closing quote preceded by a backslash is escaped, so the value has no closing
			// quote and is rejected. Example: "ab\" fails. Quotes in the middle are not checked
			// here.
			if (value.Length >= 2 && STRING_DELIMITER == value[0] && STRING_DELIMITER == value[value.Length - 1])
			{
				StringBuffer buffer = new StringBuffer();
				for (int i = 1, size = value.Length - 1; i < size; i++)
				{
					// Skips the backslash and copies the character after it. Example: "a\"b" gives
					// a"b and "a\\b" gives a\b.
					if (SCAPE_CHARACTER == value[i])
					{
						i++;
						if (i >= size)
						{
							throw new FormatException(properties.getValue("UNKNOWN_VALUE", new System.Object[]{value}));
						}
					}
					buffer.append(value[i]);
				}
				return buffer.ToString();
			}
			throw new FormatException(properties.getValue("UNKNOWN_VALUE", new System.Object[]{value}));
		}
		
		/// <summary> Traduce a una istancía el texto mediante el que se representa.<br>
		/// La representación textual de las istancías que apareze como parámetro de
		/// este método debe seguir las condiciones definidas por {@link
		/// #toString(es.quatavan.welvinia.melbevan.common.model.DataTypeInstance)
		/// toString(DataTypeInstance)}.
		/// 
		/// </summary>
		/// <param name="value">La codificación textual de la instancía
		/// 
		/// </param>
		/// <returns> La instancía codificada por el texto <code>value</code>
		/// 
		/// </returns>
		/// <exception cref="FormatException"> Si la cadena no cumple el formato de instancias
		/// definido en esta clase
		/// 
		/// </exception>
		/// <throws>  FormatException Si la cadena no cumple el formato de instancias
		/// definido en esta clase </throws>
		/// <seealso cref="FunctionInstance toFunctionInstance(String)">
		/// </seealso>
		/// <seealso cref="List toListInstance(String)">
		/// </seealso>
		/// <seealso cref="String toStringInstance(String)">
		/// </seealso>
		/// <seealso cref="Number toNumberInstance(String)">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual DataTypeInstance toDataTypeInstance(System.String value)
		{
			if (value == null)
			{
				throw new FormatException(properties.getValue("NULL_VALUE"));
			}
			if (isNullInstance(value))
			{
				return null;
			}
			if (value.Length >= 2 && DATA_TYPE_START == value[0] && DATA_TYPE_END == value[value.Length - 1])
			{
				// Drops the braces and surrounding blanks. The name runs up to the first colon.
				// With no colon the whole inner text is the name and there are no fields, as in
				// {T}.
				System.String str = value.Substring(1, (value.Length - 1) - (1)).Trim();
				int index = str.IndexOf(ELEMENT_START);
				System.String name;
				if (index != - 1)
				{
					name = str.Substring(0, (index) - (0)).Trim();
					str = str.Substring(index + 1).Trim();
				}
				else
				{
					name = str;
					str = "";
				}
				// A name written as null (or empty) becomes a null name for the factory.
				if (isNullInstance(name))
				{
					name = null;
				}
				else if (!isIdentifier(name))
				{
					throw new FormatException(properties.getValue("BAD_IDENTIFIER_CODIFICATION", new System.Object[]{name, value}));
				}
				DataTypeInstance dataTypeInstance = factory.buildDataTypeInstance(name);
				// Each pass takes key=value up to the next top-level comma and shortens str, until
				// it is empty.
				while (!"".Equals(str))
				{
					// The key ends at the first '='. That search does not skip nested text, so
					// keys come before any nested value.
					index = str.IndexOf(KEY_SEPARATOR);
					System.String key;
					if (index != - 1)
					{
						key = str.Substring(0, (index) - (0)).Trim();
						str = str.Substring(index + 1).Trim();
					}
					else
					{
						// A key with no '=' takes the rest of the text and leaves no value. That
						// value is empty, which is stored as null.
						key = str;
						str = "";
					}
					if (isNullInstance(key))
					{
						key = null;
					}
					else if (!isIdentifier(key))
					{
						throw new FormatException(properties.getValue("BAD_IDENTIFIER_CODIFICATION", new System.Object[]{key, value}));
					}
					// The value ends at a comma outside quotes and brackets, so {T:a=[1,2],b=3}
					// splits after [1,2].
					index = indexOfSeparator(str, ELEMENT_SEPARATOR);
					System.String elementValue;
					if (index != -1)
					{
						elementValue = str.Substring(0, (index) - (0)).Trim();
						str = str.Substring(index + 1).Trim();
					}
					else
					{
						elementValue = str;
						str = "";
					}
					// Values written as null or left empty are stored as null without calling
					// toInstance.
					if (isNullInstance(elementValue))
					{
						dataTypeInstance.setElementValue(key, null);
					}
					else
					{
						// A value in an unknown format throws, and the partly filled record is
						// discarded.
						dataTypeInstance.setElementValue(key, toInstance(elementValue));
					}
				}
				return dataTypeInstance;
			}
			throw new FormatException(properties.getValue("UNKNOWN_VALUE", new System.Object[]{value}));
		}
		
		/// <summary> Traduce a una instancía el texto mediante el que se representa.<br>
		/// La representación textual de las istancías que apareze como parámetro de
		/// este método debe seguir las condiciones definidas por {@link
		/// #toString(es.quatavan.welvinia.melbevan.common.model.FunctionInstance)
		/// toString(FunctionInstance)}.
		/// 
		/// </summary>
		/// <param name="value">La codificación textual de la instancía
		/// 
		/// </param>
		/// <returns> La instancía codificada por el texto <code>value</code>
		/// 
		/// </returns>
		/// <exception cref="FormatException"> Si la cadena no cumple el formato de instancias
		/// definido en esta clase
		/// 
		/// </exception>
		/// <throws>  FormatException Si la cadena no cumple el formato de instancias
		/// definido en esta clase </throws>
		/// <seealso cref="DataTypeInstance toDataTypeInstance(String)">
		/// </seealso>
		/// <seealso cref="List toListInstance(String)">
		/// </seealso>
		/// <seealso cref="String toStringInstance(String)">
		/// </seealso>
		/// <seealso cref="Number toNumberInstance(String)">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual FunctionInstance toFunctionInstance(System.String value)
		{
			if (value == null)
			{
				throw new FormatException(properties.getValue("NULL_VALUE"));
			}
			if (isNullInstance(value))
			{
				return null;
			}
			if (value.Length >= 2 && FUNCTION_START == value[0] && FUNCTION_END == value[value.Length - 1])
			{
				// Same name handling as in toDataTypeInstance: (P) and (P:) both give a term named
				// P with no arguments added.
				System.String str = value.Substring(1, (value.Length - 1) - (1)).Trim();
				int index = str.IndexOf(ELEMENT_START);
				System.String name;
				if (index != - 1)
				{
					name = str.Substring(0, (index) - (0)).Trim();
					str = str.Substring(index + 1).Trim();
				}
				else
				{
					name = str;
					str = "";
				}
				if (isNullInstance(name))
				{
					name = null;
				}
				else if (!isIdentifier(name))
				{
					throw new FormatException(properties.getValue("BAD_IDENTIFIER_CODIFICATION", new System.Object[]{name, value}));
				}
				FunctionInstance functionInstance = factory.buildFunctionInstance(name);
				while (!"".Equals(str))
				{
					// Arguments are split only at top-level commas, so (P:(Q:1,2),3) has two
					// arguments.
					index = indexOfSeparator(str, ELEMENT_SEPARATOR);
					System.String argument;
					if (index != -1)
					{
						argument = str.Substring(0, (index) - (0)).Trim();
						str = str.Substring(index + 1).Trim();
					}
					else
					{
						argument = str;
						str = "";
					}
					if (isNullInstance(argument))
					{
						functionInstance.addArgument(null);
					}
					else
					{
						functionInstance.addArgument(toInstance(argument));
					}
					// A trailing comma means one more, empty, argument. (P:1,) gives arguments 1
					// and null.
					if ("".Equals(str) && index != -1)
					{
						functionInstance.addArgument(null);
					}
				}
				return functionInstance;
			}
			throw new FormatException(properties.getValue("UNKNOWN_VALUE", new System.Object[]{value}));
		}
		
		/// <summary> Traduce a una instancía el texto mediante el que se representa.<br>
		/// La representación textual de las istancías que apareze como parámetro de
		/// este método debe seguir las condiciones definidas por {@link
		/// #toString(List) toString(List)}.
		/// 
		/// </summary>
		/// <param name="value">La codificación textual de la instancía
		/// 
		/// </param>
		/// <returns> La instancía codificada por el texto <code>value</code>
		/// 
		/// </returns>
		/// <exception cref="FormatException"> Si la cadena no cumple el formato de instancias
		/// definido en esta clase
		/// 
		/// </exception>
		/// <throws>  FormatException Si la cadena no cumple el formato de instancias
		/// definido en esta clase </throws>
		/// <seealso cref="DataTypeInstance toDataTypeInstance(String)">
		/// </seealso>
		/// <seealso cref="FunctionInstance toFunctionInstance(String)">
		/// </seealso>
		/// <seealso cref="String toStringInstance(String)">
		/// </seealso>
		/// <seealso cref="Number toNumberInstance(String)">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual java.util.List toListInstance(System.String value)
		{
			if (value == null)
			{
				throw new FormatException(properties.getValue("NULL_VALUE"));
			}
			if (isNullInstance(value))
			{
				return null;
			}
			if (value.Length >= 2 && LIST_START == value[0] && LIST_END == value[value.Length - 1])
			{
				System.String str = value.Substring(1, (value.Length - 1) - (1)).Trim();
				// The result is synchronized so that toString(List), which locks on the list, can
				// read it consistently.
				java.util.List list = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
				while (!"".Equals(str))
				{
					int index = indexOfSeparator(str, ELEMENT_SEPARATOR);
					System.String element;
					if (index != - 1)
					{
						element = str.Substring(0, (index) - (0)).Trim();
						str = str.Substring(index + 1).Trim();
					}
					else
					{
						element = str;
						str = "";
					}
					if (isNullInstance(element))
					{
						list.add(null);
					}
					else
					{
						list.add(toInstance(element));
					}
					// A trailing comma adds a final null, as with function arguments: [1,] has two
					// elements. [] has none.
					if ("".Equals(str) && index != -1)
					{
						list.add(null);
					}
				}
				return list;
			}
			throw new FormatException(properties.getValue("UNKNOWN_VALUE", new System.Object[]{value}));
		}
		
		/// <summary> Traduce a una instancía el texto mediante el que se representa.<br>
		/// La representación textual de las istancías que apareze como parámetro de
		/// este método debe seguir las condiciones definidas por {@link
		/// #toString(Number) toString(Number)}.
		/// 
		/// </summary>
		/// <param name="value">La codificación textual de la instancía
		/// 
		/// </param>
		/// <returns> La instancía codificada por el texto <code>value</code>
		/// 
		/// </returns>
		/// <exception cref="FormatException"> Si la cadena no cumple el formato de instancias
		/// definido en esta clase
		/// 
		/// </exception>
		/// <throws>  FormatException Si la cadena no cumple el formato de instancias
		/// definido en esta clase </throws>
		/// <seealso cref="DataTypeInstance toDataTypeInstance(String)">
		/// </seealso>
		/// <seealso cref="FunctionInstance toFunctionInstance(String)">
		/// </seealso>
		/// <seealso cref="List toListInstance(String)">
		/// </seealso>
		/// <seealso cref="String toStringInstance(String)">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Number toNumberInstance(System.String value)
		{
			if (value == null)
			{
				throw new FormatException(properties.getValue("NULL_VALUE"));
			}
			try
			{
				// The suffix is removed before parsing. 12l gives Long 12, and an l with nothing
				// before it throws FormatException.
				if (value.EndsWith(LONG_END, StringComparison.Ordinal))
				{
					value = value.Substring(0, (value.Length) - (LONG_END.Length));
					return new java.lang.Long(value);
				}
				// 1.5d gives Double 1.5. The d check comes after the l check; the two endings
				// cannot both hold.
				if (value.EndsWith(DOUBLE_END, StringComparison.Ordinal))
				{
					value = value.Substring(0, (value.Length) - (DOUBLE_END.Length));
					return new java.lang.Double(value);
				}
				// Numbers with no suffix are tried as Integer first. Text that is not an integer
				// or overflows it (1.5, 3000000000) falls through to Float.
				try
				{
					return new java.lang.Integer(value);
				}
				catch (NumberFormatException)
				{
				}
				// A Float parse failure is caught below and rethrown as FormatException with the
				// NumberFormatException as cause.
				return new java.lang.Float(value);
			}
			catch (NumberFormatException nfe)
			{
				throw new FormatException(properties.getValue("UNKNOWN_VALUE", new System.Object[]{value}), nfe);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void  appendIdentifier(StringBuffer buffer, System.String identifier, System.Object instance)
		{
			// A null identifier is written as null, which the parsers turn back into a null name
			// or key.
			if (identifier != null)
			{
				if (!isIdentifier(identifier))
				{
					throw new FormatException(properties.getValue("BAD_IDENTIFIER_CODIFICATION", new System.Object[]{identifier, instance}));
				}
				buffer.append(identifier);
			}
			else
			{
				buffer.append(NULL_INSTANCE);
			}
		}

        /// <summary>
        /// Traduce un instancia de cualquiera de los tipos a su representación
        /// textual. 
        /// 
        /// La representación textual se realizará según el método correspondiente
        /// al tipo de la instancia, según el siguiente patrón:
        /// <ul>
        /// <li> Las intancias de tipo {@link DataTypeInstance} se traducen mediante
        ///      el método {@link #toString(DataTypeInstance)}.</li>
        /// <li> Las intancias de tipo {@link FunctionInstance} se traducen mediante
        ///      el método {@link #toString(FunctionInstance)}.</li>
        /// <li> Las intancias de tipo {@link List} se traducen mediante
        ///      el método {@link #toString(List)}.</li>
        /// <li> Las intancias de la subclase {@link String} se traducen mediante
        ///      el método {@link #toString(String)}.</li>
        /// <li> Las intancias de la subclase {@link Number} se traducen mediante
        ///      el método {@link #toString(Number)}.</li>
        /// </ul>
        /// </summary>
        /// <param name="instance"> La instancía a traducir </param>
        /// 
        /// <exception cref="FormatException"> Si la instancía <code>instance</code> no cumple el
        ///      formato de instancias definido en la clase </exception>
		
        /// <returns>
        /// La representación textual de la instancía <code>instance</code>.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String  toString(System.Object instance)
		{
            // Dispatches on the run-time type. DataTypeInstance and FunctionInstance are tested
            // before List, so an object that is several of these is written by the first match.
            if (instance == null)
            {
                return NULL_INSTANCE;
            }
            if (instance is DataTypeInstance)
            {
                return toString((DataTypeInstance)instance);
            }
            if (instance is FunctionInstance)
            {
                return toString((FunctionInstance)instance);
            }
            if (instance is java.util.List)
            {
                return toString((java.util.List)instance);
            }
            if (instance is System.String)
            {
                return toString((System.String)instance);
            }
            // Booleans are written as true or false. Those words are never identifiers, so they
            // are not mistaken for text.
            if (instance is java.lang.Boolean)
            {
                return "" + instance;
            }
            if (instance is Number)
            {
                return toString((Number)instance);
            }
            // Values of any other type cannot be written and throw.
            throw new FormatException(properties.getValue("UNKNOWN_INSTANCE", new System.Object[]{instance}));
		}
		
		/// <summary> Busca un separador en una cadena a codificar o decodificar en la
		/// palabra adecuada. <p>
		/// Las representaciones textuales de las instancias identifican órdenes
		/// mediante delimitadores concretos de elementos. El separador buscado
		/// debe ser uno válido dentro del contexto que contiene a el indicado en
		/// el parámetro <code>buffer</code>, es decir, se ignoran los separadores
		/// que aparecen dentro de cadenas, tipos de datos, funciones o listas.
		/// Este método busca el separador <code>separator</code> en la cadena
		/// <code>buffer</code>. En caso de que exista, el método devuelve la
		/// posición de ese separador en la cadena <code><b>buffer</b></code>.
		/// 
		/// </summary>
		/// <param name="buffer">El hueco de la cadena en el que buscar el separador
		/// 
		/// </param>
		/// <param name="separator">El separador que se buscará
		/// 
		/// </param>
		/// <returns> El entero <code>-1</code> si no aparece el separador
		/// <code>separator</code>, en otro caso devuelve la posición en que se
		/// encuentra el separador <code>separator</code>
		/// 
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int indexOfSeparator(System.String buffer, char separator)
		{
			// Finds the first separator that is at top level: not inside quotes, {}, () or [].
			char sep = separator;
			int index = buffer.IndexOf(sep);
			if (index == - 1)
			{
				return - 1;
			}
			// A quote preceded by an odd run of backslashes is escaped (an even run is doubled
			// backslashes before a closing quote). The search continues after it, and the offset is
			// added back to the result.
			int escapes = 0;
			while (escapes < index && SCAPE_CHARACTER == buffer[index - 1 - escapes])
			{
				escapes++;
			}
			if (STRING_DELIMITER == sep && escapes % 2 == 1)
			{
				index++;
				buffer = buffer.Substring(index);
				int next = indexOfSeparator(buffer, sep);
				if (next == - 1)
				{
					return - 1;
				}
				return index + next;
			}
			// aux2 ends at whichever opener comes before the candidate separator. local holds the
			// closer that ends that nested part.
			int aux2 = index;
			int local = 0;
			int tmp2 = buffer.IndexOf(STRING_DELIMITER);
			if (tmp2 != - 1 && tmp2 < aux2)
			{
				aux2 = tmp2;
				local = '"';
			}
			tmp2 = buffer.IndexOf(DATA_TYPE_START);
			if (tmp2 != - 1 && tmp2 < aux2)
			{
				aux2 = tmp2;
				local = DATA_TYPE_END;
			}
			tmp2 = buffer.IndexOf(FUNCTION_START);
			if (tmp2 != - 1 && tmp2 < aux2)
			{
				aux2 = tmp2;
				local = FUNCTION_END;
			}
			tmp2 = buffer.IndexOf(LIST_START);
			if (tmp2 != - 1 && tmp2 < aux2)
			{
				aux2 = tmp2;
				local = LIST_END;
			}
			// No opener comes first, or the search is for a closing quote (openers inside quoted
			// text are plain characters), so the separator is at top level.
			if (aux2 == index || STRING_DELIMITER == sep)
			{
				return index;
			}
			// Finds the matching closer recursively, so inner openers are skipped too. Then it
			// searches for the separator again after the closer and adds back both offsets.
			// Example: "a,b",c with ',' gives 5, the comma after the closing quote.
			index = aux2 + 1;
			buffer = buffer.Substring(index);
			int aux = indexOfSeparator(buffer, (char) local);
			// An unclosed group or a missing later separator gives -1. The callers then take the
			// whole remaining text as one element.
			if (aux == - 1)
			{
				return - 1;
			}
			aux++;
			index += aux;
			buffer = buffer.Substring(aux);
			aux = indexOfSeparator(buffer, sep);
			if (aux == - 1)
			{
				return - 1;
			}
			return index + aux;
		}
		
		/// <summary> Divide el texto puesto como parámetro en diferentes representaciones
		/// textuales (cadenas) que corresponden a instancias y devuelve la instancía
		/// correspondiente. <p>
		/// Este método redirige la llamada al método de traducción correspondiente:<ul>
		/// <li><p>Si la cadena comienza por <code>{</code>, la instancía ha de ser
		/// de la clase {@link DataTypeInstance} y el método usado es <code>{@link
		/// #toDataTypeInstance(String) toDataTypeInstance(String}</code></p>
		/// 
		/// <li><p>Si la cadena comienza por <code>(</code>, la instancía ha de ser
		/// de la clase {@link FunctionInstance} y el método usado es <code>{@link
		/// #toFunctionInstance(String) toFunctionInstance(String}</code></p>
		/// 
		/// <li><p>Si la cadena comienza por <code>[</code>, la instancía ha de ser
		/// de la clase {@link List} y el método usado es <code>{@link
		/// #toListInstance(String) toListInstance(String}</code></p>
		/// 
		/// <li><p>Si la cadena comienza por <code>"</code>, la instancía ha de ser
		/// de la clase {@link String} y el método usado es <code>{@link
		/// #toStringInstance(String) toStringInstance(String}</code></p>
		/// 
		/// <li><p>Si la cadena no coincide con ninguno de los caracteres
		/// anteriores se supone que es la codificación de una instancía numérica y
		/// el método usado es <code>{@link #toNumberInstance(String)
		/// toNumberInstance(String}</code>, el cuál determinará mediante la
		/// presencia de <code>l</code> al final de la cadena que es una instancía
		/// de la clase {@link Long} y que la cadena que puede ser de la clase {@link
		/// Double} si termina por <code>d</code>.</p> </ul>
		/// 
		/// </summary>
		/// <param name="value">La instancía codificada como un cadena.
		/// 
		/// </param>
		/// <returns> La instancía correspondiente a la cadena puesta como parámetro.
		/// 
		/// </returns>
		/// <exception cref="FormatException"> Si la cadena no cumple el formato de instancias
		/// definido en esta clase
		/// 
		/// </exception>
		/// <throws>  FormatException Si la cadena no cumple el formato de instancias
		/// definido en esta clase </throws>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Object toInstance(System.String value)
		{
			if (value == null)
			{
				throw new FormatException(properties.getValue("NULL_VALUE"));
			}
			// Text written as null and the empty string both become null.
			if (isNullInstance(value))
			{
				return null;
			}
			// true and false are matched ignoring case, before the identifier check. TRUE
			// therefore becomes Boolean.TRUE, not the text TRUE.
			if (System.String.CompareOrdinal(TRUE_INSTANCE.ToLower(), value.ToLower()) == 0)
			{
				return java.lang.Boolean.TRUE;
			}
			if (System.String.CompareOrdinal(FALSE_INSTANCE.ToLower(), value.ToLower()) == 0)
			{
				return java.lang.Boolean.FALSE;
			}
			// Any other bare identifier is read as text, the reverse of toString(String).
			if (isIdentifier(value))
			{
				return value;
			}
			if (value.Length > 0)
			{
				// The first character picks the parser. Anything that is not a quote or an opener
				// is taken as a number, so a stray word with invalid characters fails as a number.
				switch (value[0])
				{
					
					case STRING_DELIMITER: 
						return toStringInstance(value);
					
					case DATA_TYPE_START: 
						return toDataTypeInstance(value);
					
					case FUNCTION_START: 
						return toFunctionInstance(value);
					
					case LIST_START: 
						return toListInstance(value);
					
					default: 
						return toNumberInstance(value);
					
				}
			}
			throw new FormatException(properties.getValue("UNKNOWN_VALUE", new System.Object[]{value}));
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InstanceToStringFormatter(InstanceFactory factory)
		{
			// Goes through the virtual setter, so a subclass override of setInstanceFactory also
			// runs during construction.
			setInstanceFactory(factory);
		}
		/// <seealso cref="IslanderFormatter.getInstanceFactory()">
		/// 
		/// </seealso>
		public virtual InstanceFactory getInstanceFactory()
		{
			return factory;
		}
	}
}
