	/*
	 * Converts type patterns to and from text; subclasses supply the text forms of data type,
	 * function type and list patterns, their recognizers, and the text for null. Parsing in
	 * toTypePattern first asks the subclass recognizers (function, then data, then list). Failing
	 * those, it chooses by the first character: '!' for a bound pattern, '?' for a variable
	 * pattern, anything else an instance pattern. Formatting in toString(TypePattern) dispatches
	 * on the runtime type. Both directions build through the shared pattern factory and use the
	 * shared instance formatter for identifier checks and instance text, and both treat the null
	 * representation and "" as a null pattern.
	 */
	using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.islander.formatters
{
	
	
	/// <summary>
	/// The abstract startsWith checks must agree with the matching to...Pattern parsers, because
	/// toTypePattern picks a parser only from what those checks report.
	/// </summary>
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {
		"es.quatavan.welvinia.melbevan.islander.IslanderFormatter"})]
	public abstract class TypePatternToStringFormatter : global::es.quatavan.welvinia.melbevan.islander.DefaultIslanderComponent, global::es.quatavan.welvinia.melbevan.islander.IslanderFormatter
	{
		
		// Prefix of a variable pattern, as in "?x.y:T", which names variable x.y with type name T.
		public const char VARIABLE_START = '?';
		
		// Splits a variable name from its type name; parsing splits only at the first colon, so
		// any later colon stays in the type text and must pass isIdentifier.
		public const char VARIABLE_TYPE_START = ':';
		
		// Prefix of a bound pattern; the variable name after it is optional, so "!" alone is
		// valid.
		public const char BOUND_START = '!';
		
		// Separates the segments of a dotted variable name; isValidVariableName checks each
		// segment as an identifier.
		public const char VARIABLE_NAME_SEPARATOR = '.';
		
	
		// Builds every pattern the parsing methods return.
		protected internal global::es.quatavan.welvinia.melbevan.common.model.PatternFactory patternFactory;
		// Checks identifiers and converts instances to and from text; the constructor sets it, and
		// a setter can replace it.
		protected internal global::es.quatavan.welvinia.melbevan.islander.formatters.InstanceToStringFormatter instanceFormatter;
		// The returned text reads as null in every parser, because isNullPattern compares against
		// it.
		public abstract global::System.String getNullRepresentation();
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		public abstract global::System.String toString(global::es.quatavan.welvinia.melbevan.common.model.DataTypePattern dtp);
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		public abstract global::System.String toString(global::es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern ftp);
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		public abstract global::System.String toString(global::es.quatavan.welvinia.melbevan.common.model.ListPattern lp);
		// Tested before the data and list checks, so text that more than one recognizer accepts is
		// parsed as a function type pattern.
		protected internal abstract global::System.Boolean startsWithFunctionTypePattern(global::System.String str);
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		public abstract global::es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern toFunctionTypePattern(global::System.String str);
		protected internal abstract global::System.Boolean startsWithDataTypePattern(global::System.String str);
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		public abstract global::es.quatavan.welvinia.melbevan.common.model.DataTypePattern toDataTypePattern(global::System.String str);
		protected internal abstract global::System.Boolean startsWithListPattern(global::System.String str);
		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		public abstract global::es.quatavan.welvinia.melbevan.common.model.ListPattern toListPattern(global::System.String str);
		[MethodImpl(MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			160, 130, 131, 137, 136, 143, 136, 143, 136, 143, 136, 143, 136, 143, 136, 
			175})]
		public virtual global::System.String toString(global::es.quatavan.welvinia.melbevan.common.model.TypePattern pattern)
		{
			
			// A null pattern formats as the null representation rather than failing.
			if (pattern == null)
			{
				return getNullRepresentation();
			}
			// Bound is tested first, so a pattern that implements several of these types takes the
			// first matching branch.
			if (pattern is global::es.quatavan.welvinia.melbevan.common.model.BoundPattern)
			{
				return toString((global::es.quatavan.welvinia.melbevan.common.model.BoundPattern) pattern);
			}
			if (pattern is global::es.quatavan.welvinia.melbevan.common.model.DataTypePattern)
			{
				return toString((global::es.quatavan.welvinia.melbevan.common.model.DataTypePattern) pattern);
			}
			if (pattern is global::es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern)
			{
				return toString((global::es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern) pattern);
			}
			if (pattern is global::es.quatavan.welvinia.melbevan.common.model.InstancePattern)
			{
				return toString((global::es.quatavan.welvinia.melbevan.common.model.InstancePattern) pattern);
			}
			if (pattern is global::es.quatavan.welvinia.melbevan.common.model.ListPattern)
			{
				return toString((global::es.quatavan.welvinia.melbevan.common.model.ListPattern) pattern);
			}
			// VariablePattern is the last accepted type; any other TypePattern raises
			// UNKNOWN_PATTERN with the pattern as argument.
			if (!(pattern is global::es.quatavan.welvinia.melbevan.common.model.VariablePattern))
			{
				throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("UNKNOWN_PATTERN", new object[] { pattern }));
			}
			return toString((global::es.quatavan.welvinia.melbevan.common.model.VariablePattern) pattern);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			160, 183, 131, 155, 137, 130, 137, 138, 137, 138, 137, 138, 137, 218, 202, 
			202, 234, 69})]
		public virtual global::es.quatavan.welvinia.melbevan.common.model.TypePattern toTypePattern(global::System.String value)
		{
			
			// A null string is an error here, while a null pattern formats without error; "null"
			// in text is expressed by the null representation or "".
			if (value == null)
			{
				throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("NULL_VALUE"));
			}
			// Text equal to the null representation, or empty, gives null before any recognizer
			// runs.
			if (isNullPattern(value))
			{
				return null;
			}
			if (startsWithFunctionTypePattern(value))
			{
				return toFunctionTypePattern(value);
			}
			if (startsWithDataTypePattern(value))
			{
				return toDataTypePattern(value);
			}
			if (startsWithListPattern(value))
			{
				return toListPattern(value);
			}
			if (global::java.lang.String.instancehelper_length(value) > 0)
			{
				// Chooses by the first character, for example "!a" gives a bound pattern, "?a:T" a
				// variable pattern, and any other start goes to toInstancePattern.
				switch (global::java.lang.String.instancehelper_charAt(value, 0))
				{
					case BOUND_START:
					{
						return toBoundPattern(value);
					}
					case VARIABLE_START:
					{
						return toVariablePattern(value);
					}
					default:
					{
						return toInstancePattern(value);
					}
				}
			}
			throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("UNKNOWN_VALUE", new object[] { value }));

		}
		[MethodImpl(MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			161, 134, 131, 201, 102, 105, 103, 108, 136, 137, 255, 11, 70, 136, 103, 
			131, 105, 136, 142, 255, 6, 70, 105, 168})]
		public virtual global::System.String toString(global::es.quatavan.welvinia.melbevan.common.model.VariablePattern pattern)
		{
			
			if (pattern == null)
			{
				return getNullRepresentation();
			}
			global::java.lang.StringBuffer stringBuffer;
			(stringBuffer = new global::java.lang.StringBuffer()).append(VARIABLE_START);
			global::System.String variableName;
			global::System.String text = variableName = pattern.getVariableName();
			// A missing or null-like name is written as nothing, so parsing the result again gives
			// a null name.
			if (variableName == null || isNullPattern(text))
			{
				text = "";
			}
			else
			{
				if (!isValidVariableName(text))
				{
					// The message argument is the raw name from the pattern, which equals text
					// here.
					throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("BAD_VARIABLE_NAME", new object[] { pattern.getVariableName() }));
				}
			}
			stringBuffer.append(text);
			global::System.String value;
			text = (value = pattern.getTypeName());
			// A null type name omits the colon entirely; a null-like type name writes "?x:", which
			// toVariablePattern reads back as a null type.
			if (value != null)
			{
				if (isNullPattern(text))
				{
					text = "";
				}
				else
				{
					if (!instanceFormatter.isIdentifier(text))
					{
						throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("BAD_IDENTIFIER_CODIFICATION", new object[] { text }));
					}
				}
				stringBuffer.append(VARIABLE_TYPE_START);
				stringBuffer.append(text);
			}
			return stringBuffer.toString();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			161, 194, 131, 155, 137, 130, 218, 104, 98, 105, 100, 106, 137, 105, 132, 
			105, 255, 6, 71, 108, 132, 177, 255, 6, 71, 176})]
		public virtual global::es.quatavan.welvinia.melbevan.common.model.VariablePattern toVariablePattern(global::System.String value)
		{
			
			if (value == null)
			{
				throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("NULL_VALUE"));
			}
			if (isNullPattern(value))
			{
				return null;
			}
			// Only text starting with '?' is accepted; anything else raises UNKNOWN_VALUE.
			if (global::java.lang.String.instancehelper_length(value) >= 1 && VARIABLE_START == global::java.lang.String.instancehelper_charAt(value, 0))
			{
				global::System.String text;
				text = global::java.lang.String.instancehelper_substring(value, 1);
				global::System.String nextType = null;
				int colon;
				// Trace for "?a.b:Int": text is "a.b:Int", the colon is at 3, nextType becomes
				// "Int" and text becomes "a.b".
				colon = global::java.lang.String.instancehelper_indexOf(text, VARIABLE_TYPE_START);
				if (colon != -1)
				{
					nextType = global::java.lang.String.instancehelper_substring(text, colon + 1);
					text = global::java.lang.String.instancehelper_substring(text, 0, colon);
				}
				// "?" or "?:T" produces a variable with a null name.
				if (isNullPattern(text))
				{
					text = null;
				}
				else
				{
					if (!isValidVariableName(text))
					{
						throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("BAD_VARIABLE_NAME", new object[] { text }));
					}
				}
				// "?x:" has an empty type text, which is null-like and becomes a null type;
				// without a colon nextType stays null and no type check runs.
				if (nextType != null && isNullPattern(nextType))
				{
					nextType = null;
				}
				else
				{
					if (nextType != null && !instanceFormatter.isIdentifier(nextType))
					{
						throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("BAD_IDENTIFIER_CODIFICATION", new object[] { nextType }));
					}
				}
				// The name and type may each be null when handed to the factory.
				return patternFactory.buildVariablePattern(text, nextType);
			}
			throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("UNKNOWN_VALUE", new object[] { value }));
		}
		
		// Also called from the constructor; since it is virtual, an override runs before the
		// subclass constructor body.
		public virtual void setPatternFactory(global::es.quatavan.welvinia.melbevan.common.model.PatternFactory patternFactory)
		{
			
			this.patternFactory = patternFactory;
		}
		
		// Replacing this changes identifier rules for variable names, type names and identifier
		// scanning, along with instance text.
		public virtual void setInstanceFormatter(global::es.quatavan.welvinia.melbevan.islander.formatters.InstanceToStringFormatter instanceFormatter)
		{
			
			this.instanceFormatter = instanceFormatter;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			161, 9, 131, 201, 102, 105, 103, 108, 136, 137, 255, 6, 69, 104})]
		public virtual global::System.String toString(global::es.quatavan.welvinia.melbevan.common.model.BoundPattern pattern)
		{
			
			// Output is '!' followed by the name, or just "!" when the name is null or null-like.
			if (pattern == null)
			{
				return getNullRepresentation();
			}
			global::java.lang.StringBuffer stringBuffer;
			(stringBuffer = new global::java.lang.StringBuffer()).append(BOUND_START);
			global::System.String variableName;
			global::System.String text = variableName = pattern.getVariableName();
			if (variableName == null || isNullPattern(text))
			{
				text = "";
			}
			else
			{
				if (!isValidVariableName(text))
				{
					throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("BAD_VARIABLE_NAME", new object[] { text }));
				}
			}
			stringBuffer.append(text);
			return stringBuffer.toString();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			162, 8, 131, 169})]
		public virtual global::System.String toString(global::es.quatavan.welvinia.melbevan.common.model.InstancePattern pattern)
		{
			
			if (pattern == null)
			{
				return getNullRepresentation();
			}
			// Instance text comes entirely from the instance formatter.
			return instanceFormatter.toString(pattern.getInstance());
		}
		[MethodImpl(MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.LineNumberTableAttribute(356)]
		public virtual global::System.Boolean isNullPattern(global::System.String value)
		{
			
			// A null argument yields false, since Java equals against null is false; callers
			// reject null strings before calling.
			if (!global::java.lang.String.instancehelper_equals(getNullRepresentation(), value) && !global::java.lang.String.instancehelper_equals("", value))
			{
				return false;
			}
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			161, 87, 131, 155, 137, 130, 215, 104, 105, 143, 105, 175, 255, 6, 70})]
		public virtual global::es.quatavan.welvinia.melbevan.common.model.BoundPattern toBoundPattern(global::System.String value)
		{
			
			if (value == null)
			{
				throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("NULL_VALUE"));
			}
			if (isNullPattern(value))
			{
				return null;
			}
			// Requires a leading '!'; anything else raises UNKNOWN_VALUE.
			if (global::java.lang.String.instancehelper_length(value) >= 1 && BOUND_START == global::java.lang.String.instancehelper_charAt(value, 0))
			{
				global::System.String text;
				text = global::java.lang.String.instancehelper_substring(value, 1);
				// "!" alone, or '!' followed by the null representation, builds a bound pattern
				// with a null name.
				if (isNullPattern(text))
				{
					return patternFactory.buildBoundPattern(null);
				}
				if (isValidVariableName(text))
				{
					return patternFactory.buildBoundPattern(text);
				}
				// Trace for "!a.1": text "a.1" is rejected if "1" fails isIdentifier, giving
				// BAD_VARIABLE_NAME.
				throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("BAD_VARIABLE_NAME", new object[] { text }));
			}
			throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("UNKNOWN_VALUE", new object[] { value }));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.ThrowsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.islander.FormatException"})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			162, 35, 131, 155, 137, 162, 109})]
		public virtual global::es.quatavan.welvinia.melbevan.common.model.InstancePattern toInstancePattern(global::System.String value)
		{
			
			if (value == null)
			{
				throw new global::es.quatavan.welvinia.melbevan.islander.FormatException(properties.getValue("NULL_VALUE"));
			}
			if (isNullPattern(value))
			{
				return null;
			}
			object @object;
			// Every non-null, non-null-like text that reaches here is handed to the instance
			// formatter, so toTypePattern's default branch relies on it to accept or reject the
			// text.
			@object = instanceFormatter.toInstance(value);
			return patternFactory.buildInstancePattern(@object);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			161, 49, 139, 194, 105, 132, 149, 162, 107, 203})]
		public virtual global::System.Boolean isValidVariableName(global::System.String name)
		{
			
			// Null or empty names are invalid before any identifier check.
			if (name == null || global::java.lang.String.instancehelper_length(name) == 0)
			{
				return false;
			}
			int dot;
			// Walks the dotted segments left to right; for "a.b.c" it checks "a", then "b", and
			// the loop ends leaving "c" for the final check.
			dot = global::java.lang.String.instancehelper_indexOf(name, VARIABLE_NAME_SEPARATOR);
			while (true)
			{
				if (dot == -1)
				{
					break;
				}
				if (!instanceFormatter.isIdentifier(global::java.lang.String.instancehelper_substring(name, 0, dot)))
				{
					return false;
				}
				// Keeps only the text after the dot, so each pass removes one segment.
				name = global::java.lang.String.instancehelper_substring(name, dot + 1);
				dot = global::java.lang.String.instancehelper_indexOf(name, VARIABLE_NAME_SEPARATOR);
			}
			// The last segment, which is the whole name when there is no dot, must also be an
			// identifier.
			return instanceFormatter.isIdentifier(name);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			124, 136, 103, 140})]
		public TypePatternToStringFormatter(global::es.quatavan.welvinia.melbevan.common.model.PatternFactory patternFactory, global::es.quatavan.welvinia.melbevan.common.model.InstanceFactory instanceFactory)
		{
			
			// Each formatter creates its own InstanceToStringFormatter from the given instance
			// factory; setInstanceFormatter can swap it afterwards.
			setPatternFactory(patternFactory);
			setInstanceFormatter(new global::es.quatavan.welvinia.melbevan.islander.formatters.InstanceToStringFormatter(instanceFactory));
		}
		
		public virtual global::es.quatavan.welvinia.melbevan.common.model.PatternFactory getPatternFactory()
		{
			
			return patternFactory;
		}
		
		public virtual global::es.quatavan.welvinia.melbevan.islander.formatters.InstanceToStringFormatter getInstanceFormatter()
		{
			
			return instanceFormatter;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]

		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			162, 63, 108, 130, 142, 194, 103, 98, 132, 110, 226, 61, 230, 73, 223, 
			6, 194})]
		protected internal virtual int searchIdentifierEnds(global::System.String value)
		{
			
			// Returns the length of the leading identifier in value: -1 for null or null-like
			// text, or when that prefix is rejected; 0 when the first character cannot start a
			// Java identifier.
			if (value == null || isNullPattern(value))
			{
				return -1;
			}
			// charAt(0) is in range here, because empty text was already treated as null-like.
			if (!global::java.lang.Character.isJavaIdentifierStart(global::java.lang.String.instancehelper_charAt(value, 0)))
			{
				return 0;
			}
			int length;
			length = global::java.lang.String.instancehelper_length(value);
			int i = 1;
			while (true)
			{
				// Extends i while characters are Java identifier parts; for "abc(x)" the loop
				// stops at '(' with i = 3.
				if (i < length)
				{
					if (!global::java.lang.Character.isJavaIdentifierPart(global::java.lang.String.instancehelper_charAt(value, i)))
					{
						break;
					}
					i++;
					continue;
				}
				break;
			}
			// The prefix must also satisfy the instance formatter's identifier rule and must not
			// equal the null representation; otherwise -1 is returned.
			if (!instanceFormatter.isIdentifier(global::java.lang.String.instancehelper_substring(value, 0, i)) || isNullPattern(global::java.lang.String.instancehelper_substring(value, 0, i)))
			{
				return -1;
			}
			return i;
		}
	}
}
