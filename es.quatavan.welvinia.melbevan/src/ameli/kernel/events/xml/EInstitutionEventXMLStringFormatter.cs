/*
 * Converts institution events, conversation attributes and reasons to XML text and back, using one
 * outputter, string writer and SAX builder shared within each instance. Each toXMLString turns its
 * object into an element through the matching Xml helper, clears the shared writer's buffer,
 * writes the element into it and returns the buffer's text. Each reverse method parses the string
 * with the builder and hands the root element to the matching helper. Locks on the outputter and
 * the builder serialize use of these shared objects. Failures come back as null: a null element
 * from a helper, a write error that is logged, or any exception while parsing.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;
using es.quatavan.welvinia.melbevan.common.model;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.util;
using org.apache.log4j;
using org.jdom;
using org.jdom.input;
using org.jdom.output;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml
{
    
    public class EInstitutionEventXMLStringFormatter : java.lang.Object
    {
				/// <summary>
				/// Passed to EInstitutionEventXml when events are parsed; it is null when the
				/// no-argument constructor is used.
				/// </summary>
				protected internal Ontology ontology;
				protected internal XMLOutputter outputter;
				/// <summary>
				/// A single buffer reused by every toXMLString call; it is guarded by the lock on
				/// outputter, because concurrent writes would interleave their text.
				/// </summary>
				protected internal StringWriter writer;
				/// <summary>
				/// Shared parser, guarded by its own lock in the three parse methods.
				/// </summary>
				protected internal SAXBuilder builder;
        [LineNumberTable(new byte[]
        {
            64, 136, 107, 107, 139, 135
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public EInstitutionEventXMLStringFormatter(Ontology ontology)
        {
            this.outputter = new XMLOutputter();
            this.writer = new StringWriter();
            this.builder = new SAXBuilder();
            // These features stop the parser from resolving external general and parameter
            // entities and from loading an external DTD, so parsing reads nothing beyond the given
            // string.
            this.builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
            this.builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
            this.builder.setFeature("http://apache.org/xml/features/nonvalidating/load-external-dtd", false);
            this.setOntology(ontology);
        }

        /// <summary>
        /// Takes effect for later toEInstitutionEvent calls, the only method that reads the
        /// ontology.
        /// </summary>
        public virtual void setOntology(Ontology ontology)
        {
            this.ontology = ontology;
        }

        /// <summary>
        /// Leaves the ontology null, so events are then parsed with a null ontology.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            52, 135
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public EInstitutionEventXMLStringFormatter() : this(null)
        {
        }

        public virtual Ontology getOntology()
        {
            return this.ontology;
        }

        [LineNumberTable(new byte[]
        {
            114, 103, 134, 205, 108, 174, 114, 159,
            49, 130, 109, 142, 238, 71, 175
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string toXMLString(EInstitutionEvent @event)
        {
            Element xmlEvent = EInstitutionEventXml.toElement(@event);
            string result;
            if (xmlEvent != null)
            {
                // Locking the outputter also covers the writer. The clear, write and read steps
                // must run as one unit, or another thread could clear or append to the buffer
                // between this call's write and its read.
                lock (this.outputter)
                {
                    try
                    {
                        StringBuffer output_buffer = this.writer.getBuffer();
                        // The buffer must be cleared first because the writer persists across
                        // calls; otherwise a second call would return the first call's XML
                        // followed by its own.
                        output_buffer.delete(0, output_buffer.length());
                        this.outputter.output(xmlEvent, this.writer);
                        result = this.writer.getBuffer().toString();
                        return result;
                    }
                    catch (IOException e)
                    {
                        // The logger is looked up by runtime class, so a subclass logs under its
                        // own name. The error is only logged, and control falls through to return
                        // null.
                        Logger logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
                        if (logger.isEnabledFor(Level.ERROR))
                        {
                            logger.error("Can't convert to XML representation to a string one.", e);
                        }
                    }
                }
            }
            // Reached when the helper returned null or the write failed.
            result = null;
            return result;
        }

        [LineNumberTable(new byte[]
        {
            160, 94, 205, 103, 114, 159, 42, 225,
            69, 143
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EInstitutionEvent toEInstitutionEvent(string content)
        {
            EInstitutionEvent result;
            // One lock per builder, separate from the outputter lock, so parsing and writing can
            // run at the same time.
            lock (this.builder)
            {
                try
                {
                    StringReader xmlString = new StringReader(content);
                    // Malformed XML, or any exception from the builder or the helper, is caught
                    // below, and the method returns null.
                    Element xmlEvent = this.builder.build(xmlString).getRootElement();
                    // Only the root element is converted, together with the current ontology
                    // field.
                    EInstitutionEvent @event = EInstitutionEventXml.toEInstitutionEvent(xmlEvent, this.ontology);
                    result = @event;
                    return result;
                }
                catch (System.Exception)
                {
                }
            }
            // Reached only when parsing or conversion threw; unlike the write path, the exception
            // is discarded without logging.
            result = null;
            return result;
        }

        [LineNumberTable(new byte[]
        {
            160, 124, 103, 134, 205, 108, 174, 114,
            159, 49, 130, 109, 142, 238, 71, 175
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string toXMLString(ConversationAttribute conversation)
        {
            // Follows the same clear, write and read steps as the event overload, with the same
            // writer and lock, so all three toXMLString overloads are serialized against one
            // another.
            Element xmlConversation = ConversationAttributeXml.toElement(conversation);
            string result;
            if (xmlConversation != null)
            {
                lock (this.outputter)
                {
                    try
                    {
                        StringBuffer output_buffer = this.writer.getBuffer();
                        output_buffer.delete(0, output_buffer.length());
                        this.outputter.output(xmlConversation, this.writer);
                        result = this.writer.getBuffer().toString();
                        return result;
                    }
                    catch (IOException e)
                    {
                        Logger logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
                        if (logger.isEnabledFor(Level.ERROR))
                        {
                            logger.error("Can't convert to XML representation to a string one.", e);
                        }
                    }
                }
            }
            // Reached when the conversation could not be turned into an element or the write
            // failed.
            result = null;
            return result;
        }

        [LineNumberTable(new byte[]
        {
            160, 169, 205, 103, 114, 159, 36, 225,
            69, 143
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ConversationAttribute toConversationAttribute(string content)
        {
            ConversationAttribute result;
            lock (this.builder)
            {
                try
                {
                    StringReader xmlString = new StringReader(content);
                    Element xmlConversation = this.builder.build(xmlString).getRootElement();
                    // The root element goes straight to ConversationAttributeXml; no ontology is
                    // involved.
                    ConversationAttribute conversation = ConversationAttributeXml.toConversationAttribute(xmlConversation);
                    result = conversation;
                    return result;
                }
                catch (System.Exception)
                {
                }
            }
            // Any parse or conversion exception ends here without being logged.
            result = null;
            return result;
        }

        [LineNumberTable(new byte[]
        {
            160, 199, 103, 134, 205, 108, 174, 114,
            159, 49, 130, 109, 142, 238, 71, 175
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string toXMLString(Reason reason)
        {
            // The same pattern as the other overloads, with ReasonXml producing the element.
            Element xmlReason = ReasonXml.toElement(reason);
            string result;
            if (xmlReason != null)
            {
                lock (this.outputter)
                {
                    try
                    {
                        StringBuffer output_buffer = this.writer.getBuffer();
                        output_buffer.delete(0, output_buffer.length());
                        this.outputter.output(xmlReason, this.writer);
                        result = this.writer.getBuffer().toString();
                        return result;
                    }
                    catch (IOException e)
                    {
                        Logger logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
                        if (logger.isEnabledFor(Level.ERROR))
                        {
                            logger.error("Can't convert to XML representation to a string one.", e);
                        }
                    }
                }
            }
            // A null element from ReasonXml or a write failure both return null.
            result = null;
            return result;
        }

        [LineNumberTable(new byte[]
        {
            160, 243, 205, 103, 114, 159, 36, 225,
            69, 143
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Reason toReason(string content)
        {
            Reason result;
            lock (this.builder)
            {
                try
                {
                    StringReader xmlString = new StringReader(content);
                    Element xmlReason = this.builder.build(xmlString).getRootElement();
                    // The root element goes to ReasonXml; as with the other parse methods, any
                    // exception leads to a null result.
                    Reason reason = ReasonXml.toReason(xmlReason);
                    result = reason;
                    return result;
                }
                catch (System.Exception)
                {
                }
            }
            result = null;
            return result;
        }
    }
}
