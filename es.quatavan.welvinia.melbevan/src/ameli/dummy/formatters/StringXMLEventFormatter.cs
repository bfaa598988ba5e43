/*
 * Converts events to and from XML strings, handing element mapping to the inherited toElement and
 * toMELBEVANEvent(Element) methods. One builder and one outputter are set up in the constructor
 * and reused by every call.
 */
using org.jdom;
using org.jdom.input;
using org.jdom.output;

using java.io;

using es.quatavan.welvinia.melbevan.common.events;



namespace es.quatavan.welvinia.melbevan.ameli.dummy.formatters
{
public class StringXMLEventFormatter : XMLEventFormatter
{
    public const string XML_DECLARATION = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>";

    protected internal SAXBuilder builder;
    protected internal XMLOutputter outputter;

    public StringXMLEventFormatter() : base()
    {
        builder = new SAXBuilder();
        // Turning off external general and parameter entities keeps the parser from resolving
        // entity references to outside resources.
        builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
        builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
        outputter = new XMLOutputter();
        outputter.getFormat().setLineSeparator("");
        outputter.getFormat().setIndent("");
        outputter.getFormat().setEncoding("ISO-8859-1");
    }

    public virtual string toString(MELBEVANEvent @event)
    {
        return outputter.outputString(this.toElement(@event));
    }

    public virtual MELBEVANEvent toMELBEVANEvent(string @string)
    {
        if (@string == null)
            throw new java.lang.IllegalArgumentException("Can't extract the XML representation of a null.");

        @string = @string.Trim();

        // Checked after trimming; input without a declaration gets one prepended so it is parsed
        // as ISO-8859-1, e.g. "<event/>" becomes XML_DECLARATION followed by "<event/>".
        if (!@string.StartsWith("<?xml", System.StringComparison.Ordinal))
            @string = XML_DECLARATION + @string;

        Element root;
        try
        {
            StringReader reader = new StringReader(@string);

            Document document = builder.build(reader);

            root = document.getRootElement();

        }
        catch (System.Exception e)
        {
            // Any failure while parsing is rethrown as IllegalArgumentException with the trimmed,
            // possibly prefixed text and the original cause.
            throw (java.lang.IllegalArgumentException)(new java.lang.IllegalArgumentException("Can't extract the XML representation of '" + @string + "'.").initCause(e));
        }

        return this.toMELBEVANEvent(root);
    }
}
}
