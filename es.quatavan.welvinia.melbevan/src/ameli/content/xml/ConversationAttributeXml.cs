using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.content.xml
{
	/// <summary>
	/// Writes and reads a conversation attribute as
	/// <c>&lt;ConversationAttribute&gt;&lt;Identifier&gt;3&lt;/Identifier&gt;&lt;Name&gt;a&lt;/Name&gt;&lt;Type&gt;t&lt;/Type&gt;&lt;psInstance&gt;…&lt;/psInstance&gt;&lt;/ConversationAttribute&gt;</c>;
	/// the performative structure that contains it is written the same way inside
	/// <c>psInstance</c>. A null name or type is left out and reads back as null.
	/// </summary>
	public class ConversationAttributeXml : java.lang.Object
	{
		public const string CONVERSATION_ATTRIBUTE_TAG = "ConversationAttribute";
		public const string IDENTIFIER_TAG = "Identifier";
		public const string NAME_TAG = "Name";
		public const string TYPE_TAG = "Type";
		public const string PERFORMATIVE_STRUCTURE_TAG = "psInstance";

		/// <summary>
		/// Returns null for a null attribute.
		/// </summary>
		public static Element toElement(ConversationAttribute conversation)
		{
			return conversation == null ? null : fill(new Element(CONVERSATION_ATTRIBUTE_TAG), conversation);
		}

		private static Element fill(Element element, ConversationAttribute conversation)
		{
			addText(element, IDENTIFIER_TAG, java.lang.Long.toString(conversation.getIdentifier()));
			addText(element, NAME_TAG, conversation.getName());
			addText(element, TYPE_TAG, conversation.getType());
			if (conversation.getPerformativeStructure() != null)
			{
				element.addContent(fill(new Element(PERFORMATIVE_STRUCTURE_TAG), conversation.getPerformativeStructure()));
			}
			return element;
		}

		/// <summary>
		/// Returns null for a null element, one of another name, or an identifier that is missing
		/// or not a number.
		/// </summary>
		public static ConversationAttribute toConversationAttribute(Element element)
		{
			if (element == null || !CONVERSATION_ATTRIBUTE_TAG.Equals(element.getName()))
			{
				return null;
			}
			return read(element);
		}

		private static ConversationAttribute read(Element element)
		{
			long identifier;
			try
			{
				identifier = java.lang.Long.parseLong(element.getChildTextTrim(IDENTIFIER_TAG));
			}
			catch (java.lang.NumberFormatException)
			{
				return null;
			}
			ConversationAttribute performativeStructure = null;
			Element psElement = element.getChild(PERFORMATIVE_STRUCTURE_TAG);
			if (psElement != null)
			{
				performativeStructure = read(psElement);
				if (performativeStructure == null)
				{
					return null;
				}
			}
			return new ConversationAttribute(identifier, element.getChildText(NAME_TAG), element.getChildText(TYPE_TAG), performativeStructure);
		}

		/// <summary>
		/// Adds a child with the text, unless the text is null.
		/// </summary>
		internal static void addText(Element element, string name, string text)
		{
			if (text != null)
			{
				element.addContent(new Element(name).setText(text));
			}
		}
	}
}
