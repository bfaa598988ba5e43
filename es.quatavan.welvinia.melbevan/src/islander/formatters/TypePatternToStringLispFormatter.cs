/*
 * Converts type patterns (data types, function types, lists and instances) to and from a Lisp-like
 * text form, with "nil" standing for a null pattern. Each toString overload writes a parenthesized
 * form and calls toString again on nested patterns. Each parser strips the outer delimiters,
 * splits the body with separator searches, and passes every piece back to toTypePattern. The
 * startsWith predicates tell the parenthesized forms apart, and startsWithListPattern relies on
 * the other two to rule out the unquoted case. Parsers throw FormatException on null text and on
 * any shape they reject, using messages looked up by key in properties.
 */
using java.lang;

using es.quatavan.welvinia.melbevan;
using es.quatavan.welvinia.melbevan.islander;
using es.quatavan.welvinia.melbevan.common;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.formatters;

namespace es.quatavan.welvinia.melbevan.islander.formatters {
	/// <summary>
	/// Formats a data type as "(ctor :key pattern ...)", a function type as "(name arg ...)", a
	/// list as "'(e ...)", and a function instance with a leading '@'.
	/// </summary>
	public class TypePatternToStringLispFormatter : TypePatternToStringFormatter {
		public const string NIL = "nil";
		public const char LIST_START = '(';
		public const char LIST_END = ')';
		public const char KEY_START = ':';
		public const char QUOTE = '\'';
		public const char ELEMENT_SEPARATOR = ' ';
		public const char FUNCTION_INSTANCE_START = '@';
		public TypePatternToStringLispFormatter(es.quatavan.welvinia.melbevan.common.model.PatternFactory patternFactory, es.quatavan.welvinia.melbevan.common.model.InstanceFactory instanceFactory) : base(patternFactory, instanceFactory) {
			// Adds a bundle tied to the base formatter type as grandparent of properties, which
			// supplies every error message looked up below.
			properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(typeof(TypePatternToStringFormatter)));
		}
		public override string getNullRepresentation() {
			return NIL;
		}			
		protected internal override bool startsWithDataTypePattern(string value) {
			// The length minimum of 4 rejects bodies too short to hold a constructor, a colon and
			// a key. A closing parenthesis is not checked here.
			if (value == null || isNullPattern(value) || value.Length < 4 || LIST_START != value[0]) {
				return false;
			}
			int index = value.IndexOf(':');
			if (index == -1) {
				return false;
			}
			// For "(point :x nil)" the first ':' is at 7, so Substring(1,6) gives "point ",
			// trimmed to "point". A nil constructor also passes.
			string constructor = value.Substring(1,index-1).Trim();
			return (isNullPattern(constructor) || instanceFormatter.isIdentifier(constructor));
		}
		protected internal override bool startsWithFunctionTypePattern(string value) {
			if (value == null || isNullPattern(value) || value.Length < 3 || LIST_START != value[0] || LIST_END != value[value.Length-1]) {
				return false;
			}
			// After the parentheses are removed, the leading identifier must be followed by
			// nothing or by text not starting with ':'. So "(f a b)" and "(f)" match, while
			// "(point :x nil)" is left for the data type test.
			value = value.Substring(1,value.Length-2).Trim();
			int index = searchIdentifierEnds(value);
			if (index < 1) {
				return false;
			}
			string key = value.Substring(index).Trim();
			return (key.Equals("") || KEY_START != key[0]);
		}		
		public override string toString(es.quatavan.welvinia.melbevan.common.model.DataTypePattern pattern) {
			if (pattern == null) {
				return getNullRepresentation();
			}
			// A null constructor is allowed and is written as nil. A constructor that is present
			// must be a non-nil identifier.
			if (pattern.getConstructor() != null && (isNullPattern(pattern.getConstructor()) || !instanceFormatter.isIdentifier(pattern.getConstructor()))) {
				string message = properties.getValue("BAD_DATA_TYPE_CONSTRUCTOR",new object[]{pattern.getConstructor()});
				throw new FormatException(message);
			}
			string[] keys = pattern.getElementKeys();
			// A data type with no keys has no text form, so it is refused rather than written as
			// "(ctor)", which would read back as a function type.
			if (keys == null || keys.Length == 0) {
				string message = properties.getValue("EMPTY_DATA_TYPE",new object[]{pattern});
				throw new FormatException(message);
			}
			StringBuffer buffer = new StringBuffer();
			buffer.append(LIST_START);
			buffer.append(pattern.getConstructor() == null ? getNullRepresentation() : pattern.getConstructor());
			// Each element is written as " :key pattern". For constructor point with keys x and y
			// bound to null patterns, this gives "(point :x nil :y nil)".
			for (int i=0; i<keys.Length; i++) {
				if (keys[i] == null || isNullPattern(keys[i]) || !instanceFormatter.isIdentifier(keys[i])) {
					string message = properties.getValue("BAD_DATA_TYPE_KEYS",new object[]{pattern,keys[i]});
					throw new FormatException(message);
				}
				buffer.append(ELEMENT_SEPARATOR);
				buffer.append(KEY_START);
				buffer.append(keys[i]);
				buffer.append(ELEMENT_SEPARATOR);
				buffer.append(toString(pattern.getElementPattern(keys[i])));
			}
			buffer.append(LIST_END);
			return buffer.ToString();			
		}
		public override es.quatavan.welvinia.melbevan.common.model.DataTypePattern toDataTypePattern(string value) {
			if (value == null) {
				string message = properties.getValue("NULL_VALUE");
				throw new FormatException(message);
			}
			if (isNullPattern(value)) {
				return null;
			}
			if (value.Length >= 4 && LIST_START == value[0] && LIST_END == value[value.Length-1]) {
				value = value.Substring(1,value.Length-2).Trim();			
				// Only the first ':' splits the constructor off. The rest is parsed as alternating
				// keys and element patterns.
				int index = value.IndexOf(':');
				if (index == -1) {
					string message = properties.getValue("EMPTY_DATA_TYPE",new object[]{value});
					throw new FormatException(message);
				}
				string constructor = value.Substring(0,index).Trim();
				if (isNullPattern(constructor)) {
					constructor = null;
				} else if (!instanceFormatter.isIdentifier(constructor)) {
					string message = properties.getValue("BAD_DATA_TYPE_CONSTRUCTOR",new object[]{constructor});
					throw new FormatException(message);
				} 
				es.quatavan.welvinia.melbevan.common.model.DataTypePattern pattern = patternFactory.buildDataTypePattern(constructor);
				value = value.Substring(index+1).Trim();			
				// A ':' marks the end of the current element's pattern text, and the next key
				// starts right after it. "x nil :y nil" yields key x with pattern "nil", then "y
				// nil". If no identifier end is found, the key stays null.
				while (!value.Equals("")) {
					string key = null;
					index = searchIdentifierEnds(value);
					if (index > 0) {
						key = value.Substring(0,index);
						value = value.Substring(index).Trim();
					}
					index = instanceFormatter.indexOfSeparator(value,':');
					// A pattern that starts with '?' and a valid variable name keeps its own first
					// ':'. The search then moves on to the next ':' found by plain IndexOf.
					if (index != -1 && '?' == value[0] && isValidVariableName(value.Substring(1,index-1))) {
						index = value.IndexOf(':', index+1);
					}
					es.quatavan.welvinia.melbevan.common.model.TypePattern keyPattern;
					if (index == -1) {
						keyPattern = toTypePattern(value);
						value = "";
					} else {
						keyPattern = toTypePattern(value.Substring(0,index).Trim());
						value = value.Substring(index+1).Trim();			
					}
					pattern.setElementPattern(key,keyPattern);
				}
				return pattern;
			}
			string unknown = properties.getValue("UNKNOWN_VALUE",new object[]{value});
			throw new FormatException(unknown);
		}
		public override string toString(es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern pattern) {
			if (pattern == null) {
				return getNullRepresentation();
			}
			// The name is checked as an identifier before the nil test. A name that is nil or not
			// an identifier stops formatting.
			if (!instanceFormatter.isIdentifier(pattern.getFunctionName()) || isNullPattern(pattern.getFunctionName())) {
				string message = properties.getValue("BAD_FUNCTION_TYPE_NAME",new object[]{pattern.getFunctionName()});
				throw new FormatException(message);
			}
			StringBuffer buffer = new StringBuffer();
			buffer.append(LIST_START);
			buffer.append(pattern.getFunctionName());
			java.util.List list = pattern.getArgumentPatterns();
			if (list != null) {
				// The argument list is locked so its size and elements are read consistently. A
				// null list or an empty one yields "(name)".
				lock(list) {
					int size = list.size();
					for (int i=0; i<size; i++) {
						buffer.append(ELEMENT_SEPARATOR);
						buffer.append(toString((es.quatavan.welvinia.melbevan.common.model.TypePattern) list.get(i)));
					}
				}
			}
			buffer.append(LIST_END);
			return buffer.ToString();			
		}		
		public override es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern toFunctionTypePattern(string value) {
			if (value == null) {
				string message = properties.getValue("NULL_VALUE");
				throw new FormatException(message);
			}
			if (isNullPattern(value)) {
				return null;
			}
			if (value.Length >= 3 && LIST_START == value[0] && LIST_END == value[value.Length-1]) {
				value = value.Substring(1,value.Length-2).Trim();			
				// Everything up to the identifier end is the function name. The remainder is split
				// into arguments at the separator that instanceFormatter finds.
				int index = searchIdentifierEnds(value);
				string functionName = value.Substring(0,index).Trim();
				value = value.Substring(index).Trim();			
				if (isNullPattern(functionName) || !instanceFormatter.isIdentifier(functionName)) {
					string message = properties.getValue("BAD_FUNCTION_TYPE_NAME",new object[]{functionName});
					throw new FormatException(message);
				}
				es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern pattern = patternFactory.buildFunctionTypePattern(functionName);
				while (!value.Equals("")) {
					index = instanceFormatter.indexOfSeparator(value,ELEMENT_SEPARATOR);
					string arg;
					if (index == -1) {
						arg = value;						
						value = "";
					} else {
						arg = value.Substring(0,index).Trim();
						value = value.Substring(index+1).Trim();			
					}
					// Each argument is parsed through toTypePattern, so nested lists, data types
					// or instances can appear as arguments.
					pattern.getArgumentPatterns().add(toTypePattern(arg));
				}
				return pattern;
			}
			string unknown = properties.getValue("UNKNOWN_VALUE",new object[]{value});
			throw new FormatException(unknown);
		}		
		public override string toString(es.quatavan.welvinia.melbevan.common.model.ListPattern pattern) {
			if (pattern == null) {
				return getNullRepresentation();
			}
			StringBuffer buffer = new StringBuffer();
			// The quote prefix marks a list explicitly. An empty or null element list gives "'()".
			buffer.append(QUOTE);
			buffer.append(LIST_START);
			java.util.List list = pattern.getElementPatterns();
			if (list != null) {
				lock(list) {
					int size = list.size();
					if (size > 0) {
						buffer.append(toString((es.quatavan.welvinia.melbevan.common.model.TypePattern) list.get(0)));
						for (int i=1; i<size; i++) {
							buffer.append(ELEMENT_SEPARATOR);
							buffer.append(toString((es.quatavan.welvinia.melbevan.common.model.TypePattern) list.get(i)));
						}
					}
				}
			}
			buffer.append(LIST_END);
			return buffer.ToString();
		}
		protected internal override bool startsWithListPattern(string value) {
			if (value == null || isNullPattern(value) || value.Length < 2 || LIST_END != value[value.Length-1]) {
				return false;
			}		
			// A quoted form is always a list. An unquoted parenthesized form counts as a list only
			// when neither the data type test nor the function type test claims it. For example,
			// "()" is too short for either test.
			if (QUOTE == value[0])
				return (LIST_START == value[1]);
			if (LIST_START == value[0])
				return (!startsWithDataTypePattern(value) && !startsWithFunctionTypePattern(value));
			return false;
		}
		public override es.quatavan.welvinia.melbevan.common.model.ListPattern toListPattern(string value) {
			if (value == null) {
				string message = properties.getValue("NULL_VALUE");
				throw new FormatException(message);
			}
			if (isNullPattern(value)) {
				return null;
			}
			if (value.Length >= 2 && 
					((QUOTE == value[0] && LIST_START == value[1]) || LIST_START == value[0])
					&& LIST_END == value[value.Length-1]) {
				
				// The quoted form drops two leading characters. For "'(a b)", Substring(2,3) gives
				// "a b", and the unquoted form drops only "(".
				if (QUOTE == value[0]) {
					value = value.Substring(2,value.Length-3).Trim();			
				} else {
					value = value.Substring(1,value.Length-2).Trim();			
				}
				es.quatavan.welvinia.melbevan.common.model.ListPattern result = patternFactory.buildListPattern();	
				while (!value.Equals("")) {
					// The body is split at top-level element separators, and each element is
					// parsed again through toTypePattern. An empty body gives an empty list.
					int index = instanceFormatter.indexOfSeparator(value,ELEMENT_SEPARATOR);
					string v;
					if (index == -1) {
						v = value;						
						value = "";
					} else {
						v = value.Substring(0,index).Trim();
						value = value.Substring(index+1).Trim();			
					}
					result.getElementPatterns().add(toTypePattern(v));
				}
				return result;
			}
			string unknown = properties.getValue("UNKNOWN_VALUE",new object[]{value});
			throw new FormatException(unknown);
		}
		public override string toString(es.quatavan.welvinia.melbevan.common.model.InstancePattern pattern) {
			if (pattern == null) {
				return getNullRepresentation();
			}
			// Function instances get an '@' prefix ahead of the instance formatter's own text.
			// Every other instance is written by the instance formatter alone.
			if (pattern.getInstance() is es.quatavan.welvinia.melbevan.common.model.FunctionInstance) {
				StringBuffer buffer = new StringBuffer();		
				buffer.append(FUNCTION_INSTANCE_START);			
				buffer.append(instanceFormatter.toString(pattern.getInstance()));
				return buffer.ToString();
			}
			return instanceFormatter.toString(pattern.getInstance());
		}
		public override es.quatavan.welvinia.melbevan.common.model.InstancePattern toInstancePattern(string value) {
			if (value == null) {
				string message = properties.getValue("NULL_VALUE");
				throw new FormatException(message);
			}
			if (isNullPattern(value)) {
				return null;
			}
			// A leading '@' is removed before parsing. The instance formatter then decides on its
			// own what kind of instance the remaining text holds.
			if (FUNCTION_INSTANCE_START == (value[0])) {
				value = value.Substring(1);
			}
			object instance = instanceFormatter.toInstance(value);
			return patternFactory.buildInstancePattern(instance);
		}
	}
}
