/*
 * Stores a ConversationEvent's conversation attribute in a JDOM element and reads it back, leaving
 * the element format to ConversationAttributeXml. addConversation returns the root, or null when
 * an argument is null or the attribute cannot be turned into an element. setConversation returns
 * false when an argument is null or when a present child cannot be turned back into an attribute.
 * A missing conversation counts as success in both directions.
 */
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;
using IKVM.Attributes;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml
{
    
    public class ConversationEventXml : Object
    {
        [LineNumberTable(60)]
[MethodImpl(MethodImplOptions.NoInlining)]
        public ConversationEventXml()
        {
        }

        [LineNumberTable(new byte[]
        {
            31, 134, 194, 103, 99, 135, 99, 104,
            194, 194
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public static Element addConversation(ConversationEvent @event, Element root)
        {
            Element result;
            if (@event == null || root == null)
            {
                result = null;
            }
            else
            {
                ConversationAttribute conversation = @event.getConversation();
                if (conversation != null)
                {
                    Element conversationElement = ConversationAttributeXml.toElement(conversation);
                    // A null element from the converter counts as failure, and the root is left
                    // unmodified.
                    if (conversationElement != null)
                    {
                        root.addContent(conversationElement);
                        result = root;
                    }
                    else
                    {
                        result = null;
                    }
                }
                else
                {
                    // No conversation on the event is not an error; the root is returned
                    // untouched.
                    result = root;
                }
            }
            return result;
        }

        [LineNumberTable(new byte[]
        {
            72, 134, 194, 140, 99, 140, 173
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool setConversation(Element root, ConversationEvent @event)
        {
            bool result;
            if (root == null || @event == null)
            {
                result = false;
            }
            else
            {
                // Only a direct child named ConversationAttribute is read; any deeper match is
                // ignored.
                Element conversationElement = root.getChild("ConversationAttribute");
                if (conversationElement != null)
                {
                    @event.setConversation(ConversationAttributeXml.toConversationAttribute(conversationElement));
                    // Success is judged by reading the event back, so a child that fails to
                    // convert yields false after the converter's null result has been passed to
                    // the event.
                    result = (@event.getConversation() != null);
                }
                else
                {
                    // An absent child leaves the event's conversation as it was and still reports
                    // success.
                    result = true;
                }
            }
            return result;
        }
    }
}
