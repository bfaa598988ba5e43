using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.content.xml
{
	/// <summary>
	/// Writes and reads a reason as
	/// <c>&lt;Reason&gt;&lt;code&gt;104&lt;/code&gt;&lt;reason&gt;text&lt;/reason&gt;&lt;/Reason&gt;</c>;
	/// a reason without its own message has no <c>reason</c> child.
	/// </summary>
	public class ReasonXml : java.lang.Object
	{
		public const string REASON_TAG = "Reason";
		public const string CODE_TAG = "code";
		public const string MESSAGE_TAG = "reason";

		/// <summary>
		/// Returns null for a null reason.
		/// </summary>
		public static Element toElement(Reason reason)
		{
			if (reason == null)
			{
				return null;
			}
			Element element = new Element(REASON_TAG);
			ConversationAttributeXml.addText(element, CODE_TAG, java.lang.Integer.toString(reason.getCode()));
			ConversationAttributeXml.addText(element, MESSAGE_TAG, reason.getMessage());
			return element;
		}

		/// <summary>
		/// Returns null for a null element, one of another name, or a code that is missing or not
		/// a number.
		/// </summary>
		public static Reason toReason(Element element)
		{
			if (element == null || !REASON_TAG.Equals(element.getName()))
			{
				return null;
			}
			try
			{
				return new Reason(java.lang.Integer.parseInt(element.getChildTextTrim(CODE_TAG)), element.getChildText(MESSAGE_TAG));
			}
			catch (java.lang.NumberFormatException)
			{
				return null;
			}
		}
	}
}
