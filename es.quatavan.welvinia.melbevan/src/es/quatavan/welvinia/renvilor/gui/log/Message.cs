/*
 * Holds one log entry's text and its type constant, with value equality over both fields.
 */
namespace es.quatavan.welvinia.renvilor.gui.log
{
	public class Message : java.lang.Object
	{
		public const int INFORMATION_MESSAGE = 0;
		public const int WARNING_MESSAGE = 1;
		public const int ERROR_MESSAGE = 2;

		protected internal string messageText;
		protected internal int messageType;

		public Message(string messageText, int messageType)
		{
			this.messageText = messageText;
			this.messageType = messageType;
		}

		public virtual int getMessageType()
		{
			return messageType;
		}

		public virtual string getMessageText()
		{
			return messageText;
		}

		public virtual void setMessageText(string messageText)
		{
			this.messageText = messageText;
		}

		public virtual void setMessageType(int messageType)
		{
			this.messageType = messageType;
		}

		/// <summary>
		/// Equal when the other object is a Message with the same type and texts that are both null
		/// or the same string; because the setters change these fields, editing a Message changes
		/// its equality and hash.
		/// </summary>
		public override bool equals(object @object)
		{
			if (!(@object is Message))
			{
				return false;
			}

			Message message = (Message) @object;
			if (messageType != message.getMessageType())
			{
				return false;
			}
			if (messageText == null && message.getMessageText() != null)
			{
				return false;
			}
			if (!string.Equals(messageText, message.getMessageText()))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Combines type and text with a multiplier of 31; type 2 with null text gives (1*31 +
		/// 2)*31 = 1023.
		/// </summary>
		public override int hashCode()
		{
			int hash = 1;
			hash = hash * 31 + (new int?(messageType)).GetHashCode();
			hash = hash * 31;
			if (messageText != null)
			{
				hash += messageText.GetHashCode();
			}
			return hash;
		}
	}
}
