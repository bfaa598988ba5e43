using System;
using org.jdom;
using org.jdom.input;
using org.jdom.output;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.formatters
{
	/// <summary>
	/// Formats a monitor event as one line of XML text (the element of XMLFormatter, without
	/// declaration or line breaks) and reads such a line back.
	/// </summary>
	public class StringXMLFormatter : XMLFormatter
	{
		/// <summary>
		/// Returns the line ended by a line separator, as writers write it, or null for an event
		/// XMLFormatter does not know.
		/// </summary>
		public override object format(MonitorEvent @event)
		{
			string text = toString(@event);
			return text == null ? null : text + "\n";
		}

		public override MonitorEvent unformat(object @object)
		{
			if (@object is string)
			{
				return toMonitorEvent((string)@object);
			}
			return base.unformat(@object);
		}

		/// <summary>
		/// The line of the event (no line separator), or null for an event XMLFormatter does not
		/// know.
		/// </summary>
		public virtual string toString(MonitorEvent @event)
		{
			Element element = (Element)base.format(@event);
			if (element == null)
			{
				return null;
			}
			return new XMLOutputter(Format.getRawFormat()).outputString(element);
		}

		/// <summary>
		/// The event of a line, or null when the line is no XML or no known event.
		/// </summary>
		public virtual MonitorEvent toMonitorEvent(string text)
		{
			if (text == null)
			{
				return null;
			}
			try
			{
				Document document = new SAXBuilder().build(new java.io.StringReader(text.Trim()));
				return base.unformat(document.getRootElement());
			}
			catch (JDOMException)
			{
				return null;
			}
			catch (java.io.IOException)
			{
				return null;
			}
		}
	}
}
