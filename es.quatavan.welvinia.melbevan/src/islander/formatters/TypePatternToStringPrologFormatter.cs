/*
 * Converts type patterns to and from a Prolog-like text form. Data types are written as
 * constructor(key:pattern,...), function types as name(arg,...) or name., lists as [e1,e2], and
 * list or null instances with a leading '@'; a null pattern is written as "null". The toString
 * overloads build text by recursing into element patterns. The to...Pattern parsers peel the
 * string from the left, cut each element at the next separator reported by
 * instanceFormatter.indexOfSeparator and pass it back to toTypePattern. The startsWith...
 * overrides classify a string without parsing it, and a data type is told apart from a function
 * type only by the ':' after its first key.
 */
using System;
using System.Text;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.islander.formatters
{
	public class TypePatternToStringPrologFormatter : TypePatternToStringFormatter
	{
		public const string NULL = "null";
		public const char ELEMENTS_START = '(';
		public const char ELEMENTS_END = ')';
		public const char LIST_START = '[';
		public const char LIST_END = ']';
		public const char KEY_SEPARATOR = ':';
		public const char ELEMENT_SEPARATOR = ',';
		public const char LIST_INSTANCE_START = '@';
		public const char PREDICATE_END = '.';
		
		public TypePatternToStringPrologFormatter(PatternFactory patternFactory, InstanceFactory instanceFactory) : base(patternFactory, instanceFactory)
		{
			// Adds a DoubleResourceBundle built for TypePatternToStringFormatter as the
			// grandparent of properties, which is where the error messages below are read from.
			properties.setGrandParent(new DoubleResourceBundle(typeof(TypePatternToStringFormatter)));
		}
		
		public override string getNullRepresentation()
		{
			return NULL;
		}
		
		protected internal override bool startsWithListPattern(string value)
		{
			// Checks only the first and last characters, so "[]" passes and the contents are not
			// inspected.
			return (value != null && !isNullPattern(value) && value.Length >= 2 && LIST_START == value[0] && LIST_END == value[value.Length - 1]);
		}

		/// <summary>
		/// Writes constructor(key:pattern,...), each value coming from a recursive toString. For
		/// example, constructor point with keys x and y gives "point(x:..,y:..)". The constructor
		/// and every key must be identifiers other than the null pattern, and a pattern with no
		/// keys is rejected, which matches the first key and ':' that startsWithDataTypePattern
		/// requires.
		/// </summary>
		public override string toString(DataTypePattern pattern)
		{
			if (pattern == null) {
				return getNullRepresentation();
			}
			else {
				if (pattern.getConstructor() == null || isNullPattern(pattern.getConstructor()) || !instanceFormatter.isIdentifier(pattern.getConstructor())) {
					throw new FormatException(properties.getValue("BAD_DATA_TYPE_CONSTRUCTOR", new object[] {pattern.getConstructor()}));
				}
				
				string[] keys = pattern.getElementKeys();
				if (keys == null || keys.Length == 0) {
					throw new FormatException(properties.getValue("EMPTY_DATA_TYPE", new object[] {pattern}));
				}
				
				StringBuilder sb = new StringBuilder();
				sb.Append(pattern.getConstructor());
				sb.Append(ELEMENTS_START);
				if (keys[0] == null || isNullPattern(keys[0]) || !instanceFormatter.isIdentifier(keys[0])) {
					throw new FormatException(properties.getValue("BAD_DATA_TYPE_KEYS", new object[] {pattern, keys[0]}));
				}
				// The first entry is written outside the loop so a ',' only goes between entries.
				sb.Append(keys[0]);
				sb.Append(KEY_SEPARATOR);
				sb.Append(toString(pattern.getElementPattern(keys[0])));
				for (int i = 1; i < keys.Length; i++) {
					if (keys[i] == null || isNullPattern(keys[i]) || !instanceFormatter.isIdentifier(keys[i])) {
						throw new FormatException(properties.getValue("BAD_DATA_TYPE_KEYS", new object[] {pattern, keys[i]}));
					}
					sb.Append(ELEMENT_SEPARATOR);
					sb.Append(keys[i]);
					sb.Append(KEY_SEPARATOR);
					sb.Append(toString(pattern.getElementPattern(keys[i])));
				}
				sb.Append(ELEMENTS_END);
				return sb.ToString();
			}
		}

		protected internal override bool startsWithDataTypePattern(string value)
		{
			// Five characters is the shortest text holding a constructor, '(', a key, ':' and one
			// more character, as in "a(b:c".
			if (value == null || isNullPattern(value) || value.Length < 5 || searchIdentifierEnds(value) < 1) {
				return false;
			}
			
			// Search for data type constructor
			int end = searchIdentifierEnds(value);
			value = value.Substring(end).Trim();
			
			// Search for a elements start character
			if ("" == value || ELEMENTS_START != value[0]) {
				return false;
			}
			value = value.Substring(1).Trim();
			
			if (searchIdentifierEnds(value) < 1) {
				return false;
			}
			
			// Search for a element key and key separator character
			end = searchIdentifierEnds(value);
			value = value.Substring(end).Trim();
			// The ':' after the first key is what separates a data type from a function type;
			// startsWithFunctionTypePattern returns false in exactly this case.
			if ("" == value || KEY_SEPARATOR != value[0]) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Parses constructor(key:pattern,...); a value equal to the null pattern yields null, and
		/// a missing key or ':' throws. For example, "p(x:a,y:b)" leaves s = "(x:a,y:b". The first
		/// pass drops '(' and reads x and "a", cutting at the ',' at index 1 and keeping it in s as
		/// ",y:b". The second pass drops that ',', reads y and "b", finds no separator and ends the
		/// loop.
		/// </summary>
		public override DataTypePattern toDataTypePattern(string value)
		{
			if (value == null) {
				throw new FormatException(properties.getValue("NULL_VALUE"));
			}
			
			if (isNullPattern(value)) {
				return null;
			}
			
			// Search for data type constructor
			int end = searchIdentifierEnds(value);
			if (end < 1) {
				throw new FormatException(properties.getValue("BAD_DATA_TYPE_CONSTRUCTOR", new object[] {value}));
			}
			DataTypePattern pattern = patternFactory.buildDataTypePattern(value.Substring(0, end));
			string s = value.Substring(end).Trim();
			
			// Search for a elements starter ('(')
			if (s.Length < 3 || ELEMENTS_START != s[0] || ELEMENTS_END != s[s.Length - 1]) {
				throw new FormatException(properties.getValue("UNKNOWN_VALUE", new object[] {value}));
			}
			// Only the closing ')' is removed; the opening '(' stays so the first pass can drop it
			// with the same Substring(1) that later passes use to drop the leading ','.
			s = s.Substring(0, s.Length - 1).Trim();
			
			string key;
			int p;
			do {
				s = s.Substring(1).Trim();
				
				// Search for a element key
				end = searchIdentifierEnds(s);
				if (end < 1) {
					throw new FormatException(properties.getValue("UNEXPECTED_KEY", new object[] {s, value}));
				}
				key = s.Substring(0, end);
				s = s.Substring(end).Trim();
				
				// Search for a key delimiter character (':')
				if ("" == s || KEY_SEPARATOR != s[0]) {
					throw new FormatException(properties.getValue("MISSING_KEY_SEPARATOR", new object[] {s, value}));
				}
				s = s.Substring(1).Trim();
				
				// -1 means the element runs to the end of s; otherwise the cut is at whatever
				// separator position instanceFormatter reports.
				p = instanceFormatter.indexOfSeparator(s, ELEMENT_SEPARATOR);
				TypePattern element;
				if (p == -1) {
					element = toTypePattern(s);
					s = "";
				}
				else {
					element = toTypePattern(s.Substring(0, p).Trim());
					s = s.Substring(p).Trim();
				}
				pattern.setElementPattern(key, element);
			} while (p != -1);
			
			return pattern;
		}

		/// <summary>
		/// Writes name(arg,...) with each argument from a recursive toString. An empty or null
		/// argument list gives "name()", never the "name." form that toFunctionTypePattern also
		/// accepts.
		/// </summary>
		public override string toString(FunctionTypePattern pattern)
		{
			if (pattern == null) {
				return getNullRepresentation();
			}
			else {
				if (!instanceFormatter.isIdentifier(pattern.getFunctionName()) || isNullPattern(pattern.getFunctionName())) {
					throw new FormatException(properties.getValue("BAD_FUNCTION_TYPE_NAME", new object[] {pattern.getFunctionName()}));
				}
				
				StringBuilder sb = new StringBuilder();
				sb.Append(pattern.getFunctionName());
				sb.Append(ELEMENTS_START);
				java.util.List argumentPatterns = pattern.getArgumentPatterns();
				if (argumentPatterns != null) {
					// Holding the lock across size() and every get(i) keeps the count and the
					// indexed reads consistent against other code that locks the same list.
					lock (argumentPatterns)
					{
						int size = argumentPatterns.size();
						if (size > 0) {
							sb.Append(toString((TypePattern) argumentPatterns.get(0)));
							for (int i = 1; i < size; ++i) {
								sb.Append(ELEMENT_SEPARATOR);
								sb.Append(toString((TypePattern) argumentPatterns.get(i)));
							}
						}
						
					}
				}
				sb.Append(ELEMENTS_END);
				return sb.ToString();
			}
		}

		/// <summary>
		/// Accepts "name." and "name(...)" unless the first argument is an identifier followed by
		/// ':'. For example, "f(x)" leaves "x)" after the '(' and the ')' after x is not ':', so
		/// the result is true; "f(x:a)" gives false and is left to the data type check.
		/// </summary>
		protected internal override bool startsWithFunctionTypePattern(string value)
		{
			if (value == null || isNullPattern(value)) {
				return false;
			}
			
			// Search for the functor
			int end = searchIdentifierEnds(value);
			
			if (end < 1) {
				return false;
			}
			
			// Test if value is in the form 'functor.'
			if (PREDICATE_END == value[value.Length-1]
			    && end == value.Length - 1) {
				return true;
			}
			
			// Search for a arguments starter
			value = value.Substring(end).Trim();
			if (value.Length < 2 || ELEMENTS_START != value[0] || ELEMENTS_END != value[value.Length - 1]) {
				return false;
			}
			
			// Search for arguments if any
			value = value.Substring(1).Trim();
			
			end = searchIdentifierEnds(value);
			// If there are not arguments return true
			if (end < 1) {
				// No identifier right after '(' covers both "f()" and arguments that begin with
				// other text, such as a list.
				return true;
			}
			else {
				value = value.Substring(end).Trim();
				return ("" == value || KEY_SEPARATOR != value[0]);
			}
		}

		/// <summary>
		/// Parses "name." and "name()" into a pattern with no arguments; otherwise it splits the
		/// text between the parentheses at each separator and parses each piece with toTypePattern.
		/// </summary>
		public override FunctionTypePattern toFunctionTypePattern(string value)
		{
			if (value == null) {
				throw new FormatException(properties.getValue("NULL_VALUE"));
			}
			
			if (isNullPattern(value)) {
				return null;
			}
			
			// Search for function name
			int end = searchIdentifierEnds(value);
			if (end < 1) {
				throw new FormatException(properties.getValue("BAD_FUNCTION_TYPE_NAME", new object[] {value}));
			}
			string functionName = value.Substring(0, end);
			FunctionTypePattern pattern = patternFactory.buildFunctionTypePattern(functionName);
			string s = value.Substring(end).Trim();
			
			// Test if value is in the form 'functor.'
			if (1 == s.Length &&
			    PREDICATE_END == s[0]) {
				return pattern;
			}
			
			// Search for a arguments starter (and ender) ('(' and ')')
			if (s.Length < 1 || ELEMENTS_START != s[0] || ELEMENTS_END != s[s.Length - 1]) {
				throw new FormatException(properties.getValue("UNKNOWN_VALUE", new object[] {value}));
			}
			s = s.Substring(1, s.Length - 2).Trim();
			
			if ("" == s) {
				return pattern;
			}
			// else (There are argument patterns):
			
			int p;
			do {
				 p = instanceFormatter.indexOfSeparator(s, ELEMENT_SEPARATOR);
				 if (p == -1) {
				 	pattern.getArgumentPatterns().add(toTypePattern(s));
				 	break;
				 }
				 pattern.getArgumentPatterns().add
				 	(toTypePattern(s.Substring(0, p).Trim()));
				 s = s.Substring(p + 1).Trim();
			} while ("" != s);
			
			// s is empty here only when the text ended with a separator. In "f(a,)" the loop adds
			// a, leaves s = "" and exits, so the trailing ',' becomes a null argument. A last
			// argument with no trailing ',' leaves through the break with s non-empty.
			if ("" == s) {
				pattern.getArgumentPatterns().add(null);
			}
			
			return pattern;
		}

		/// <summary>
		/// Writes [e1,e2,...] from recursive toString calls, locking the element list as the
		/// function form does; a null or empty list gives "[]".
		/// </summary>
		public override string toString(ListPattern pattern)
		{
			if (pattern == null) {
				return getNullRepresentation();
			}
			else {
				StringBuilder sb = new StringBuilder();
				sb.Append(LIST_START);
				java.util.List elementPatterns = pattern.getElementPatterns();
				if (elementPatterns != null) {
					lock (elementPatterns)
					{
						int size = elementPatterns.size();
						if (size > 0) {
							sb.Append(toString((TypePattern) elementPatterns.get(0)));
							for (int i = 1; i < size; ++i) {
								sb.Append(ELEMENT_SEPARATOR);
								sb.Append(toString((TypePattern) elementPatterns.get(i)));
							}
						}
						
					}
				}
				sb.Append(LIST_END);
				return sb.ToString();
			}
		}

		/// <summary>
		/// Accepts only strings that startsWithListPattern accepts, then strips the brackets and
		/// splits the rest at each separator. "[]" gives an empty pattern, and "[a,]" adds a and
		/// then a null element, as toFunctionTypePattern does for a trailing ','.
		/// </summary>
		public override ListPattern toListPattern(string value)
		{
			if (value == null) {
				throw new FormatException(properties.getValue("NULL_VALUE"));
			}
			
			if (isNullPattern(value)) {
				return null;
			}
			
			if (startsWithListPattern(value)) {
				value = value.Substring(1, value.Length - 2).Trim();
				ListPattern pattern = patternFactory.buildListPattern();
				int p;
				do {
					if ("" == value) {
						break;
					}
					p = instanceFormatter.indexOfSeparator(value, ELEMENT_SEPARATOR);
					if (p == -1) {
						pattern.getElementPatterns().add(toTypePattern(value));
						break;
					}
					pattern.getElementPatterns().add(toTypePattern(value.Substring(0, p).Trim()));
					value = value.Substring(p + 1).Trim();
					if ("" == value) {
						pattern.getElementPatterns().add(null);
						break;
					}
				}while (true);
				return pattern;
			}
			// else:
			throw new FormatException(properties.getValue("UNKNOWN_VALUE", new object[] {value}));
		}

		public override string toString(InstancePattern pattern)
		{
			if (pattern == null) {
				return getNullRepresentation();
			}
			else {
				// Instances that are java.util.List, and a null instance, are written as '@'
				// followed by the instanceFormatter text; toInstancePattern strips that mark
				// again.
				if (pattern.getInstance() is java.util.List || pattern.getInstance() == null) {
					StringBuilder sb = new StringBuilder();
					sb.Append(LIST_INSTANCE_START);
					sb.Append(instanceFormatter.toString(pattern.getInstance()));
					return sb.ToString();
				}
				else {
					return instanceFormatter.toString(pattern.getInstance());
				}
			}
		}
		
		public override InstancePattern toInstancePattern(string value)
		{
			if (value == null) {
				throw new FormatException(properties.getValue("NULL_VALUE"));
			}
			
			if (isNullPattern(value)) {
				return null;
			}
			
			// Removes one leading '@'; text without it goes to instanceFormatter unchanged.
			if (LIST_INSTANCE_START == value[0]) {
				value = value.Substring(1);
			}
			
			object instance = instanceFormatter.toInstance(value);
			return patternFactory.buildInstancePattern(instance);
		}
	}
}
