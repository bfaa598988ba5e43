/*
 * Renders Message objects in a list as a label showing an icon for the message type, with the text
 * turned into HTML so that line breaks show. The three icons are loaded once, in the constructor,
 * from the resource bundle for this class. Each cell is drawn by the base renderer first, and then
 * the icon and text are set here.
 */
namespace es.quatavan.welvinia.renvilor.gui.log
{
	using System;
	using System.Runtime.Serialization;
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
	using DefaultListCellRenderer = javax.swing.DefaultListCellRenderer;
	using Icon = javax.swing.Icon;
	using ImageIcon = javax.swing.ImageIcon;
	using JList = javax.swing.JList;
	using SwingConstants = javax.swing.SwingConstants;

	[Serializable]
	public class MessageListCellRenderer : DefaultListCellRenderer
	{
		private const long serialVersionUID = 1L;
		public const string HTML_HEADER = "<html>";
		public const string HTML_FOOTER = "</html>";

		private Icon informationIcon;
		private Icon warningIcon;
		private Icon errorIcon;

		public MessageListCellRenderer() : base()
		{
			// The bundle is tied to this class itself and not the runtime class, so subclasses use
			// the same resources.
			DoubleResourceBundle bundle = new DoubleResourceBundle(ikvm.runtime.Util.getFriendlyClassFromType(typeof(MessageListCellRenderer)));
			java.net.URL url = bundle.getResource("INFORMATION_ICON");
			informationIcon = new ImageIcon(url);

			url = bundle.getResource("WARNING_ICON");
			warningIcon = new ImageIcon(url);

			url = bundle.getResource("ERROR_ICON");
			errorIcon = new ImageIcon(url);
		}

		public override java.awt.Component getListCellRendererComponent(JList list, object value, int index, bool isSelected, bool cellHasFocus)
		{
			// Calling the base renderer with an empty string applies its selection and focus
			// styling; a value that is not a Message, or a Message with null text, leaves the text
			// empty.
			base.getListCellRendererComponent(list, "", index, isSelected, cellHasFocus);
			if (value is Message)
			{
				Message message = (Message) value;

				// Set approriate icon.
				int type = message.getMessageType();
				// A type other than the three constants sets no icon here.
				if (type == Message.INFORMATION_MESSAGE)
				{
					setIcon(informationIcon);
				}
				else if (type == Message.WARNING_MESSAGE)
				{
					setIcon(warningIcon);
				}
				else if (type == Message.ERROR_MESSAGE)
				{
					setIcon(errorIcon);
				}

				// Set message's text.
				string text = message.getMessageText();
				// Text that already starts with the HTML header is used as it is, without the
				// line-break conversion or the top text position.
				if (text != null)
				{
					// Check if text is already using HTML.
					if (text.StartsWith(HTML_HEADER))
					{
						// Don't need to modify text anymore.
						setText(text);
					}
					else
					{
						// Set text placing it at the top of the icon.
						setVerticalTextPosition(SwingConstants.__Fields.TOP);

						// Add new lines.
						text = text.Replace("\n", "<br>");

						// Add new original text as HTML.
						setText(HTML_HEADER + text + HTML_FOOTER);
					}
				}
			}
			// The renderer returns itself, so the same label is reused for every cell.
			return this;
		}

		protected MessageListCellRenderer(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
