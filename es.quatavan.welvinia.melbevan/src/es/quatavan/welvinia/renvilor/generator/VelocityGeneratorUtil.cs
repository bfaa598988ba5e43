using java.util;
using java.text;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.renvilor.generator
{
	/// <summary>
	/// Utilitary methods that are made available to the velocity templates.
	/// </summary>
	/// <seealso cref= VelocityGeneratorWizardStep </seealso>
	public class VelocityGeneratorUtil
	{

		/// <summary>
		/// The <code>null</code> string.
		/// </summary>
		public const string NULL = "null";

		/// <summary>
		/// Returns a printable representation of the object.
		/// 
		/// The string returned by this method is not guaranteed to be identical between calls, in the case of an Object null it returns the <code>VelocityGeneratorUtil.NULL</code> constant.
		/// <p>
		/// The string returned by this method takes into account arrays. You may want the resulting string to have matrix or vector notation by using the velocity method:
		/// 
		/// #set ($x = $util.toString($y))
		/// 
		/// @param o the object to convert
		/// @return a string representation of the object
		/// </summary>
		public virtual string toString(object @object)
		{
			if (@object is string)
			{
				return (string) @object;
			}
			else if (@object is null)
			{
				return NULL;
			}
			else if (@object.GetType().IsArray)
			{
				// The elements are copied into an object[] so that arrays of value types such as
				// int[] are boxed and printed as well.
				System.Array array = (System.Array) @object;
				object[] elements = new object[array.Length];
				array.CopyTo(elements, 0);
				return java.util.Arrays.toString(elements);
			}
				return @object.ToString();
		}

		/// <summary>
		/// Splits the object into the corresponding lines of its string representation
		/// </summary>
		/// <param name="object">the object to split into lines</param>
		/// <returns>an array with the lines to the corresponding object</returns>
		public virtual string[] splitLines(object @object)
		{
			// A null object gives no lines rather than the one-line "null" that toString would
			// give.
			if (@object == null)
			{
				return new string[0];
			}
			string value = toString(@object);
			// The Java split takes a regular expression, so "\\n" matches a newline character; a
			// trailing newline yields no trailing empty line.
			return java.lang.String.instancehelper_split(value, "\\n");
		}

		/// <summary>
		/// Returns a string representation of some date. The data is represented directly with a pattern. This is:
		/// 
		/// $util.date("dd-mm-yyyy")
		/// </summary>
		/// <param name="pattern">the date format</param>
		/// <returns>the text representing the current date</returns>
		public virtual string date(string pattern)
		{
			// The pattern follows SimpleDateFormat, where "mm" means minutes, so "dd-mm-yyyy"
			// gives day-minutes-year.
			SimpleDateFormat myFormat = new SimpleDateFormat(pattern);
			return myFormat.format(new java.util.Date());
		}

		/// <summary>
		/// Returns a string with the same repeated value.
		/// 
		/// $util.repeat("#", 5) returns "#####"
		/// $util.repeat("#", 1) returns "#"
		/// $util.repeat("#", 0) returns ""
		/// $util.repeat("#", -1) returns ""
		/// $util.repeat(null, 1) returns "null"
		/// $util.repeat(2, 1) returns "2"
		/// $util.repeat(, 1) returns ""
		/// </summary>
		/// <param name="value"> value to repeat</param>
		/// <param name="times"> number of times the repeat should be done</param>
		/// <returns>the times value repeated</returns>
		public virtual string repeat(string value, int times)
		{
			java.lang.StringBuffer result = new java.lang.StringBuffer();
			// A zero or negative count skips the loop and gives "", and appending a null value
			// adds the text "null".
			for (int i = 0; i < times; ++i)
			{
				result.append(value);
			}
			return result.ToString();
		}
	}
}
