/*
 * Holds settings as a hash map from string keys to loosely typed values (numbers, booleans,
 * strings, lists, files, classes) and converts them when read: each typed getter accepts a stored
 * value of its own type, a number, or text it can parse, and otherwise falls back to a default.
 * Loading from a properties stream or from XML entries sends every value's text through toValue,
 * which trims it and turns numeric text into the narrowest of Integer, Long, Float or Double.
 * Storing writes keys in sorted order and renders values with printValue, so lists, files and
 * classes are written as text the getters can read back. Puts made through the map's put(Object,
 * Object) are routed to put(String, Object), where a null value removes the key instead of storing
 * it.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System;
using System.Runtime.CompilerServices;
using java.io;
using java.lang;
using java.net;
using java.util;
using es.quatavan.welvinia.renvilor;

namespace es.quatavan.welvinia.renvilor 
{ 
		/// <summary> A map stored as a hashmap of string keys mapping to string or numeric value. Provides convenience serialization and parsing methods from the underlying
		/// Properties class. </summary>
		/// <see cref="java.util.HashMap"/>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[Serializable]
        public class StringMapWrapper: java.util.HashMap
        {
			/// <summary>
			/// Java serialization version constant kept with the class; the .NET serialization
			/// constructor below passes its data straight to the base map.
			/// </summary>
			private const long serialVersionUID = 1L;
			/// <summary>
			/// The zero, empty and false defaults below are what the one-argument getters return
			/// for a missing or unusable value, and what the typed put overloads return when there
			/// was no earlier value.
			/// </summary>
			public const int DEFAULT_INT_VALUE = 0;
			public const long DEFAULT_LONG_VALUE = 0L;
			public const float DEFAULT_FLOAT_VALUE = 0f;
			public const double DEFAULT_DOUBLE_VALUE = 0d;
			public const System.String DEFAULT_STRING_VALUE = "";
			public const bool DEFAULT_BOOLEAN_VALUE = false;

			public StringMapWrapper()
			{
			}

			/// <summary>
			/// Deserialization constructor: it only hands the serialized data to the base map and
			/// restores no state of its own.
			/// </summary>
			protected StringMapWrapper(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
			{
			}

			virtual public long getLong(System.String key)
			{
				return getLong(key, DEFAULT_LONG_VALUE);
			}

			virtual public int getInt(System.String key)
			{
				return getInt(key, DEFAULT_INT_VALUE);
			}

			/// <summary>
			/// A Number is narrowed with intValue, so a Float 2.9 gives 2. Text is parsed strictly:
			/// the string "2.5" fails parseInt and yields defaultValue, while the same text loaded
			/// from a file became a Float and yields 2.
			/// </summary>
			virtual public int getInt(System.String key, int defaultValue)
			{
				// Value is not null.
				// Value is already a number.
				// Value is an integer within a String.
				var value = get(key);
				if (value == null)
				{
					return defaultValue;
				}
				if (value is java.lang.Number)
				{
					return ((java.lang.Number) value).intValue();
				}
				System.String propertyValue;
				if (value is System.String)
				{
					propertyValue = (System.String) value;
				}
				else
				{
					propertyValue = value.ToString();
				}
				try
				{
					return java.lang.Integer.parseInt(propertyValue);
				}
				catch (java.lang.NumberFormatException nfex)
				{
					// Do nothing.
				}

				return defaultValue;
			}

			/// <summary>
			/// Stores a boxed Integer and returns the replaced value converted to int, or 0 when
			/// the key was new or the old value can't be parsed; for example, replacing the string
			/// "7" returns 7.
			/// </summary>
			virtual public int put(System.String key, int value)
			{
				var result = put(key, new java.lang.Integer(value));
				
				if (result == null) {
					return DEFAULT_INT_VALUE;
				}
				
				if (result is java.lang.Number) {
					return ((java.lang.Number) result).intValue();
				}
				
				System.String propertyValue;
				if (result is System.String) {
					propertyValue = (System.String) result;
				}
				else {
					propertyValue = result.ToString();
				}
				
				try {
					return java.lang.Integer.parseInt(propertyValue);
				}
				catch (java.lang.NumberFormatException nfex) {
					
				}
				
				return DEFAULT_INT_VALUE;
			}

			/// <summary>
			/// Same pattern as the int overload, but it stores a Double and converts the old value
			/// with doubleValue or parseDouble, returning 0 when none can be read.
			/// </summary>
			virtual public double put(System.String key, double value)
			{
				var result = put(key, new java.lang.Double(value));
				if (result == null) {
					return DEFAULT_FLOAT_VALUE;
				}
				if (result is java.lang.Number) {
					return ((java.lang.Number) result).doubleValue();
				}
				System.String propertyValue;
				if (result is System.String) {
					propertyValue = (System.String) result;
				}
				else {
					propertyValue = result.ToString();
				}
				try {
					return java.lang.Double.parseDouble(propertyValue);
				}
				catch (java.lang.NumberFormatException nfex) {
					
				}
				return DEFAULT_FLOAT_VALUE;
			}

			/// <summary>
			/// Central store path for every typed put. A null value removes the key, so the map
			/// never holds null values through this path and the old value is still returned. It
			/// calls base.put rather than put so it doesn't loop back through the put(Object,
			/// Object) override.
			/// </summary>
			virtual public System.Object put(System.String key, System.Object value)
			{
				if (value == null) {
					return remove(key);
				}
				return base.put(key, value);
			}

			/// <summary>
			/// Turns raw text from a properties or XML source into a stored value. Null and blank
			/// text become the empty string; otherwise the trimmed text is kept as a number when
			/// toNumericValue accepts it, or as a trimmed string. For example, " 42 " becomes
			/// Integer 42, and " red " becomes "red".
			/// </summary>
			virtual protected internal System.Object toValue(System.String propertyValue)
			{
				if (propertyValue == null) {
					return DEFAULT_STRING_VALUE;
				}
				
				propertyValue = java.lang.String.instancehelper_trim(propertyValue);
				if (DEFAULT_STRING_VALUE.Equals(propertyValue)) {
					return propertyValue;
				}
				
				try {
					var value = toNumericValue(propertyValue);
					return value;
				}
				catch (java.lang.NumberFormatException ignore) {
					
				}
				return propertyValue;
			}

			/// <summary>
			/// Properties.load resolves escapes and line continuations first; each value is then
			/// converted by toValue and stored with put. Keys already in the map that are absent
			/// from the stream are kept, and keys present in it are overwritten.
			/// </summary>
			virtual public void  load(java.io.InputStream stream)
			{
				var prop = new java.util.Properties();
				prop.load(stream);
				
				var keys = prop.keySet().iterator();
				while (keys.hasNext())
				{
					var key = (System.String) keys.next();
					var value = prop.getProperty(key);
					var result = toValue(value);
					put(key, result);
				}
			}

			/// <summary>
			/// Tries each type in order and keeps the first that parses: "42" gives an Integer,
			/// "3000000000" overflows Integer and gives a Long, and "2.5" fails both and gives a
			/// Float, because Float is tried before Double. Text that none of them accepts ends
			/// with a NumberFormatException from the Double constructor, which toValue catches.
			/// </summary>
			virtual protected internal java.lang.Number toNumericValue(System.String propertyValue)
			{
				try {
					var value = new java.lang.Integer(propertyValue);
					return value;
				}
				catch (java.lang.NumberFormatException ex1) {
					
				}
				try {
					var value = new java.lang.Long(propertyValue);
					return value;
				}
				catch (java.lang.NumberFormatException ex2) { }
				
				try {   
					var value = new java.lang.Float(propertyValue);
					return value;
				}
				catch (java.lang.NumberFormatException ex3) { }
				
				return new java.lang.Double(propertyValue);
			}

			virtual protected internal void  printHeader(java.io.PrintWriter writer)
			{
				// Each header line begins with '#', which Properties.load treats as a comment, so
				// the header is skipped when the file is read back.
				writer.println("#");
				var className = java.lang.Object.instancehelper_getClass(this).getName();
				// Keeps only the simple class name: "a.b.Foo" gives index 4 and prints "Foo". A
				// name without a dot gives -1 + 1 = 0 and prints in full.
				var index = java.lang.String.instancehelper_lastIndexOf(className, ".") + 1;
				writer.print("#  ");
				writer.print(className.Substring(index));
				writer.print(" at  ");
				writer.println(new java.util.Date());
				writer.println("#");
			} 

			/// <summary>
			/// A null value prints nothing. Files print as a URI, which getFile parses back, and
			/// fall back to the absolute path when a SecurityException is thrown. Collection
			/// elements are printed recursively and joined with ", " so toListValue can split them
			/// again; an empty collection prints nothing.
			/// </summary>
			virtual protected internal void  printValue(java.io.PrintWriter writer, System.Object value)
			{
				if (value == null) {
					return ;
				}
				else if (value is java.io.File) {
					var file = (java.io.File) value;
					try {
						writer.print(file.toURI());
					}
					catch (java.lang.SecurityException se) {
						writer.print(file.getAbsolutePath());
					}
				}
				else if (value is java.util.Collection) {
					var itr = ((java.util.Collection) value).iterator();
					if (itr.hasNext()) {
						printValue(writer, itr.next());
						while (itr.hasNext()) {
							writer.print(", ");
							printValue(writer, itr.next());
						}
					}
				}
				else if (value is java.lang.Class) {
					writer.print(((java.lang.Class) value).getName());
				}
				else {
					System.String text;
					if (value is System.String) {
						text = (System.String) value;
					}
					else {
						text = value.ToString();
					}
					
					// The regex replacement writes each newline as the escape \n, which the
					// properties loader reads back as a newline, so multi-line text survives a
					// store and load round trip.
					writer.print(java.lang.String.instancehelper_replaceAll(text, "\n", "\\\\n"));
				}
			}

			/// <summary>
			/// Same lookup as getInt, widened to long: a Number gives longValue, text is parsed
			/// with parseLong, and a missing or unparsable value yields defaultValue.
			/// </summary>
			virtual public long getLong(System.String key, long defaultValue)
			{
				// Value is not null.
				// Value is already a number.
				// Value is an integer within a String.
				var value = get(key);
				if (value == null) {
					return defaultValue;
				}
				
				if (value is java.lang.Number) {
					return ((java.lang.Number) value).longValue();
				}
				
				System.String propertyValue;
				if (value is System.String) {
					propertyValue = (System.String) value;
				}
				else {
					propertyValue = value.ToString();
				}
				
				try {
					return java.lang.Long.parseLong(propertyValue);
				}
				catch (java.lang.NumberFormatException nfex) {
					
				}
				
				return defaultValue;
			}

			/// <summary>
			/// Accepts any Number through floatValue, and text through parseFloat, so "1e3" gives
			/// 1000; failures give defaultValue.
			/// </summary>
			virtual public float getFloat(System.String key, float defaultValue)
			{
				// Value is not null.
				// Value is already a number.
				var value = get(key);
				if (value == null){
					return (float) defaultValue;
				}
				
				if (value is java.lang.Number) {
					return ((java.lang.Number) value).floatValue();
				}
				
				System.String propertyValue;
				
				if (value is System.String) {
					propertyValue = (System.String) value;
				}
				else {
					propertyValue = value.ToString();
				}
				
				try {
					return java.lang.Float.parseFloat(propertyValue);
				}
				catch (java.lang.NumberFormatException nfex) {
					
				}
				
				return (float) defaultValue;
			}

			/// <summary>
			/// Mirrors getFloat at double precision: a Number gives doubleValue, text is parsed
			/// with parseDouble, and a missing or unparsable value yields defaultValue.
			/// </summary>
			virtual public double getDouble(System.String key, double defaultValue)
			{
				// Value is not null.
				// Value is already a number.
				var value = get(key);
				if (value == null) {
					return (double) defaultValue;
				}
				
				if (value is java.lang.Number) {
					return ((java.lang.Number) value).doubleValue();
				}
				
				System.String propertyValue;
				if (value is System.String) {
					propertyValue = (System.String) value;
				}
				else {
					propertyValue = value.ToString();
				}
				
				try {
					
					return java.lang.Double.parseDouble(propertyValue);
				}
				catch (java.lang.NumberFormatException nfex) {
					
				}
				return (double) defaultValue;
			}

			/// <summary>
			/// Strings come back unchanged. Numbers, booleans and collections are rendered through
			/// printValue, so a list [1, 2] reads as "1, 2". A File gives its absolute path here
			/// rather than the URI that store writes, and a Class gives its name. Null and any
			/// other type give defaultValue.
			/// </summary>
			virtual public System.String getString(System.String key, System.String defaultValue)
			{
				var value = get(key);
				
				if (value is System.String)
				{
					return (System.String) value;
				}

				if (value is java.lang.Number || value is java.lang.Boolean || value is java.util.Collection) {
					try {
						var sw = new java.io.StringWriter();
						printValue(new java.io.PrintWriter(sw), value);
						var propertyValue = sw.getBuffer().toString();
						return propertyValue;
					}
					catch (java.io.IOException ioe) {
						
					}
				}
				else if (value is java.io.File) {
					var file = (java.io.File) value;
					return file.getAbsolutePath();
				}
				else if (value is java.lang.Class) {
					return ((java.lang.Class) value).getName();
				}
				
				return defaultValue;
			}

			/// <summary>
			/// Only a missing key gives defaultValue. Any other non-Boolean value is parsed with
			/// Boolean(String), which is true only for "true" in any case, so "yes", "1" or an
			/// Integer 1 all give false even when defaultValue is true.
			/// </summary>
			virtual public bool getBoolean(System.String key, bool defaultValue)
			{
				int tempAux = defaultValue?1:0;
				var value = get(key);
				if (value == null) {
					return (tempAux != 0);
				}
				
				if (value is java.lang.Boolean) {
					return ((java.lang.Boolean) value).booleanValue();
				}
				System.String propertyValue;
				if (value is System.String) {
					propertyValue = (System.String) value;
				}
				else {
					propertyValue = value.ToString();
				}
				return new java.lang.Boolean(propertyValue).booleanValue();
			}

			/// <summary>
			/// Null or blank text gives an empty list. Otherwise the text is cut at each comma, and
			/// each trimmed token goes through toValue: "1, x ,2.5" gives [Integer 1, "x", Float
			/// 2.5]. Empty tokens are kept as empty strings, so "a,,b" gives three elements and
			/// "a," gives ["a", ""].
			/// </summary>
			virtual protected internal java.util.List toListValue(System.String propertyValue)
			{
				var list = new java.util.ArrayList();
				if (propertyValue != null) {
					propertyValue = java.lang.String.instancehelper_trim(propertyValue);
					if (!propertyValue.Equals(DEFAULT_STRING_VALUE)) {
						
						var index = java.lang.String.instancehelper_indexOf(propertyValue, ',');
						while (index != - 1) {
							var token = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(propertyValue, 0, index + 0));
							propertyValue = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(propertyValue, index + 1));
							list.add(toValue(token));
							index = java.lang.String.instancehelper_indexOf(propertyValue, ',');
						}
						// Whatever follows the last comma, or the whole text when there is no
						// comma, is the final element.
						list.add(toValue(propertyValue));
					}
				}
				return list;
			}

			/// <summary>
			/// String values are read first as a URI, matching what printValue writes, so
			/// "file:/data/a.txt" gives that file. A relative path such as "data/a.txt" makes
			/// File(URI) throw, and the text is then used as a plain path. Values of any other type
			/// give the caller's file.
			/// </summary>
			virtual public java.io.File getFile(System.String key, java.io.File file)
			{
				var propertyValue = get(key);
				if (propertyValue is java.io.File) {
					return (java.io.File) propertyValue;
				}
				if (propertyValue is System.String) {
					
					try {
						var valueUri = new URI((System.String) propertyValue);

						var value = new File(valueUri);
						return (value);
					}
					catch (System.Exception ex) { }
					return new File((System.String) propertyValue);
				}
				return file;
			}

			/// <summary>
			/// Class.forName both loads and initializes the named class. Any failure, such as an
			/// unknown name, gives the caller's clazz, as does a value that is neither a Class nor
			/// a String.
			/// </summary>
			virtual public java.lang.Class getClass(System.String key, java.lang.Class clazz)
			{
				var value = get(key);
				if (value is java.lang.Class) {
					return (java.lang.Class) value;
				}
				if (value is System.String) {
					try {
						return java.lang.Class.forName((System.String) value);
					}
					catch (System.Exception ex) {
						
					}
					return clazz;
				}
				return clazz;
			}

			virtual public java.lang.Class getClass(System.String key)
			{
				return getClass(key, null);
			}

			/// <summary>
			/// The three features stop the SAX parser from reading external entities and loading
			/// external DTDs while it builds the document. Only "entry" children of the root are
			/// read; each one's key attribute names the key, and its text, which toValue trims,
			/// becomes the value.
			/// </summary>
			virtual public void  loadFromXML(java.io.InputStream stream)
			{
				var docBuilder = new org.jdom.input.SAXBuilder();
				docBuilder.setFeature("http://xml.org/sax/features/external-general-entities", false);
				docBuilder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
				docBuilder.setFeature("http://apache.org/xml/features/nonvalidating/load-external-dtd", false);
				var doc = docBuilder.build(stream);
				var root = doc.getRootElement();
				var children = root.getChildren("entry");
				var itr = children.iterator();
				while (itr.hasNext())
				{
					System.Object tempObject;
					tempObject = itr.next();
					var entry = (org.jdom.Element) tempObject;
					var key = entry.getAttributeValue("key");
					var value = toValue(entry.getText());
					put(key, value);
				}
			}

			/// <summary>
			/// Gives the same simple class name and current date as printHeader, on one line ending
			/// in a newline, for the XML comment element.
			/// </summary>
			private System.String buildXMLComment()
			{
				var buffer = new java.lang.StringBuffer();
				var className = java.lang.Object.instancehelper_getClass(this).getName();
				var index = java.lang.String.instancehelper_lastIndexOf(className, ".") + 1;
				buffer.append(className.Substring(index));
				buffer.append(" at  ");
				buffer.append(new java.util.Date());
				buffer.append('\n');
				return buffer.toString();
			}

			/// <summary>
			/// Opens the URL's stream, loads it through load(InputStream), then closes it;
			/// load(File) below does the same with a file stream.
			/// </summary>
			virtual public void  load(java.net.URL url)
			{
				var stream = url.openStream();
				load(stream);
				stream.close();
			}

			virtual public void  load(java.io.File file)
			{
				var stream = new java.io.FileInputStream(file);
				load(stream);
				stream.close();
			}

			private static System.String escapeForProperties(System.String text)
			{
				var buffer = new java.lang.StringBuffer();
				for (int i = 0; i < text.Length; i++)
				{
					char c = text[i];
					if (c > 0xFF) {
						buffer.append("\\u").append(System.String.Format("{0:X4}", (int) c));
					}
					else {
						buffer.append(c);
					}
				}
				return buffer.toString();
			}

			virtual public void  store(java.io.File file)
			{
				var writer = new java.io.PrintWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(file), "ISO-8859-1"));
				printHeader(writer);
				// A TreeSet over the key set sorts keys in natural string order, so output is
				// stable from one store to the next.
				var keys = new java.util.TreeSet(keySet()).iterator();
				while (keys.hasNext())
				{
					var key = keys.next();
					var value = get(key);
					writer.print(key);
					writer.print(" = ");
					var sw = new java.io.StringWriter();
					// Backslashes are doubled before printValue writes each newline as \n, so the
					// loader reads both back unchanged.
					printValue(new java.io.PrintWriter(sw), value is System.String ? ((System.String) value).Replace("\\", "\\\\") : value);
					// Unicode escaping runs last, on the already-escaped text, so the backslashes
					// it adds are not doubled again.
					writer.print(escapeForProperties(sw.toString()));
					writer.println();
				}
				writer.close();
			}

			/// <summary>
			/// Stores a boxed Long and returns the replaced value as a long, using longValue or
			/// parseLong, or 0 when it is absent or unparsable.
			/// </summary>
			virtual public long put(System.String key, long value)
			{
				var result = put(key, new java.lang.Long(value));
				if (result == null) {
					return DEFAULT_LONG_VALUE;
				}
				if (result is java.lang.Number) {
					return ((java.lang.Number) result).longValue();
				}
				System.String propertyValue;
				if (result is System.String) {
					propertyValue = (System.String) result;
				}
				else {
					propertyValue = result.ToString();
				}
				try {
					return java.lang.Long.parseLong(propertyValue);
				}
				catch (java.lang.NumberFormatException nfex) {
					
				}
				return DEFAULT_LONG_VALUE;
			}

			virtual public float getFloat(System.String key)
			{
				return getFloat(key, DEFAULT_FLOAT_VALUE);
			}

			/// <summary>
			/// Stores a boxed Float and returns the replaced value as a float, using floatValue or
			/// parseFloat, or 0 when it is absent or unparsable.
			/// </summary>
			virtual public float put(System.String key, float value)
			{
				var result = put(key, new java.lang.Float(value));
				if (result == null) {
					return DEFAULT_FLOAT_VALUE;
				}
				if (result is java.lang.Number) {
					return ((java.lang.Number) result).floatValue();
				}
				System.String propertyValue;
				if (result is System.String) {
					propertyValue = (System.String) result;
				}
				else {
					propertyValue = result.ToString();
				}
				try {
					return java.lang.Float.parseFloat(propertyValue);
				}
				catch (java.lang.NumberFormatException nfex) {
					
				}
				return DEFAULT_FLOAT_VALUE;
			}

			virtual public double getDouble(System.String key)
			{
				return getDouble(key, DEFAULT_DOUBLE_VALUE);
			}

			virtual public System.String getString(System.String key)
			{
				return getString(key, DEFAULT_STRING_VALUE);
			}

			/// <summary>
			/// A null value removes the key. Only a replaced String is returned; any other earlier
			/// value, or none, gives the empty string.
			/// </summary>
			virtual public System.String put(System.String key, System.String value)
			{
				var result = put(key, (System.Object) value);
				if (result is System.String) {
					return (System.String) result;
				}
				return DEFAULT_STRING_VALUE;
			}

			virtual public bool getBoolean(System.String key)
			{
				return getBoolean(key, DEFAULT_BOOLEAN_VALUE);
			}

			/// <summary>
			/// Returns the replaced value as a boolean; non-Boolean values go through
			/// Boolean(String), so the text "TRUE" returns true and "1" returns false.
			/// </summary>
			virtual public bool put(System.String key, bool value)
			{
				var result = put(key, new java.lang.Boolean(value));
				if (result == null) {
					return DEFAULT_BOOLEAN_VALUE;
				}
				if (result is java.lang.Boolean) {
					return ((java.lang.Boolean) result).booleanValue();
				}
				System.String propertyValue;
				if (result is System.String) {
					propertyValue = (System.String) result;
				}
				else {
					propertyValue = result.ToString();
				}
				return new java.lang.Boolean(propertyValue).booleanValue();
			}

			/// <summary>
			/// A stored List is returned itself, so changes to it change the map's value. Other
			/// collections are copied into an ArrayList, and strings are split by toListValue. A
			/// missing key or a single value of any other type gives a new empty list.
			/// </summary>
			virtual public java.util.List getList(System.String key)
			{
				var value = get(key);
				if (value is java.util.List) {
					return (java.util.List) value;
				}
				if (value is java.util.Collection) {
					return new java.util.ArrayList((java.util.Collection) value);
				}
				if (value is System.String) {
					return toListValue((System.String) value);
				}
				return new java.util.ArrayList();
			}

			/// <summary>
			/// Unlike getList(key), a missing key gives defaultValue, and a value that is neither a
			/// List nor a String is wrapped as the only element of the list. A Set holding two
			/// items therefore gives a list with one element, the Set itself.
			/// </summary>
			virtual public java.util.List getList(System.String key, java.util.List defaultValue)
			{
				var value = get(key);
				if (value == null) {
					return defaultValue;
				}
				if (value is java.util.List) {
					return (java.util.List) value;
				}
				if (value is System.String) {
					return toListValue((System.String) value);
				}
				var list = new java.util.ArrayList(1);
				list.add(value);
				return list;
			}

			/// <summary>
			/// Returns the replaced value as a list: none gives a new empty list, a List is
			/// returned as it is, and anything else is turned into text and split, so an earlier
			/// "a,b" gives ["a", "b"].
			/// </summary>
			virtual public java.util.List put(System.String key, java.util.List value)
			{
				var result = put(key, (System.Object) value);
				if (result == null) {
					return new java.util.ArrayList();
				}
				if (result is java.util.List) {
					return (java.util.List) result;
				}
				System.String propertyValue;
				if (result is System.String) {
					propertyValue = (System.String) result;
				}
				else {
					propertyValue = result.ToString();
				}
				return toListValue(propertyValue);
			}

			virtual public java.io.File getFile(System.String key)
			{
				return getFile(key, null);
			}

			/// <summary>
			/// The earlier value is read with getClass before the put overwrites it; a stored class
			/// name is loaded through Class.forName, and one that can't be resolved returns null. A
			/// null clazz removes the key.
			/// </summary>
			virtual public java.lang.Class put(System.String key, java.lang.Class clazz)
			{
				var previous = getClass(key);
				put(key, (System.Object) clazz);
				return previous;
			}

			/// <summary>
			/// Opens the URL's stream, parses it with loadFromXML(InputStream), then closes it.
			/// </summary>
			virtual public void  loadFromXML(java.net.URL url)
			{
				var stream = url.openStream();
				loadFromXML(stream);
				stream.close();
			}

			virtual public void  loadFromXML(java.io.File file)
			{
				var stream = new java.io.FileInputStream(file);
				loadFromXML(stream);
				stream.close();
			}

			/// <summary>
			/// Builds a "properties" root holding the header element and one "entry" per key in
			/// sorted order. loadFromXML reads only "entry" children, so the header element is
			/// ignored on reload. Strings are set as element text directly, other values are
			/// rendered through printValue, and the output is pretty-printed.
			/// </summary>
			virtual public void  storeToXML(java.io.File file)
			{
				var root = new org.jdom.Element("properties");
				root.setAttribute("version", "1.0");
				var comment = new org.jdom.Element("commnet");
				comment.setText(buildXMLComment());
				root.addContent(comment);
				var keys = new java.util.TreeSet(keySet()).iterator();
				while (keys.hasNext())
				{
					var key = (System.String) keys.next();
					var entry = new org.jdom.Element("entry");
					entry.setAttribute("key", key);
					var value = get(key);
					if (value is System.String) {
						entry.setText((System.String) value);
					}
					else if (value != null) {
						var sw = new java.io.StringWriter();
						printValue(new java.io.PrintWriter(sw), value);
						entry.setText(sw.toString());
					}
					root.addContent(entry);
				}
				var outputter = new org.jdom.output.XMLOutputter(org.jdom.output.Format.getPrettyFormat());
				var writer = new java.io.PrintWriter(new java.io.FileOutputStream(file));
				outputter.output(new org.jdom.Document(root), writer);
				writer.close();
			}

			/// <summary>
			/// Routes map-typed puts through put(String, Object) so the null-removal rule applies
			/// to them as well; a key that is not a string fails the cast with an
			/// InvalidCastException.
			/// </summary>
			public override System.Object put(System.Object key, System.Object value)
			{
				return put((System.String) key, value);
			}
        } 
} 
