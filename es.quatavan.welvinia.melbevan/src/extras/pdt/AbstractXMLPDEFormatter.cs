/*
 * Reads and writes JDOM element attributes with surrounding whitespace trimmed, treating a missing
 * or blank attribute as absent.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	public abstract class AbstractXMLPDEFormatter : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 38, 134 })]
		protected internal AbstractXMLPDEFormatter()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			58, 104, 131, 194, 103, 141, 162
		})]
		protected internal virtual string getStringAttribute(Element element, string attribute)
		{
			// Returns the trimmed value, or null for both a missing and a blank attribute, so
			// callers cannot tell those two cases apart.
			string text = element.getAttributeValue(attribute);
			if (text == null)
			{
				return null;
			}
			text = java.lang.String.instancehelper_trim(text);
			if ("".Equals(text))
			{
				return null;
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			88, 104, 131, 194, 103, 141, 226, 70, 149, 129
		})]
		protected internal virtual int getIntAttribute(Element element, string attribute)
		{
			// Missing, blank and unparsable values all give 0: " 12 " reads as 12, while "12a"
			// reads as 0, so 0 also stands for absent.
			string text = element.getAttributeValue(attribute);
			if (text == null)
			{
				return 0;
			}
			text = java.lang.String.instancehelper_trim(text);
			if ("".Equals(text))
			{
				return 0;
			}
			int value;
			try
			{
				value = java.lang.Integer.parseInt(text);
			}
			catch (java.lang.NumberFormatException)
			{
				return 0;
			}
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			127, 104, 131, 194, 103, 141, 194, 103
		})]
		protected internal virtual bool getBooleanAttribute(Element element, string attribute)
		{
			string text = element.getAttributeValue(attribute);
			if (text == null)
			{
				return false;
			}
			text = java.lang.String.instancehelper_trim(text);
			if ("".Equals(text))
			{
				return false;
			}
			// java.lang.Boolean(String) is true only for "true" in any letter case, so "yes" or
			// "1" read as false.
			global::java.lang.Boolean boolean2 = new global::java.lang.Boolean(text);
			return boolean2.booleanValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 100, 131, 104, 141, 201 })]
		protected internal virtual void setAttributeValue(Element element, string attributeName, string value)
		{
			// A null or blank value leaves the element untouched, so an attribute already present
			// keeps its old value instead of being cleared.
			if (value != null)
			{
				string text = java.lang.String.instancehelper_trim(value);
				if (!"".Equals(text))
				{
					element.setAttribute(attributeName, text);
				}
			}
		}
	}
}
