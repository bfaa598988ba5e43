namespace es.quatavan.welvinia.melbevan.islander
{


	/// <summary>
	/// <p>Title: LogMessage</p>
	/// <p>Description: This class is used to show the messages in in the LogView</p>
	/// </summary>
	public class LogMessage : java.lang.Object
	{

		/// <summary>
		/// The constructor of LogMessage. It is used to show log messages
		/// </summary>
		/// <param name="msg"> string
		/// </param>
		public LogMessage(string msg)
		{
			// A plain log message has no element and no verification message.
			this.islanderElement = null;
			this.vMessage = null;
			this.message = msg;
		}

		/// <summary>
		/// The constructor of LogMessage. It is used to show verification messages
		/// </summary>
		/// <param name="islanderElement"> the Islander element the message is about
		/// </param>
		/// <param name="vMessage"> the verification message
		/// </param>
		public LogMessage(object islanderElement, es.quatavan.welvinia.melbevan.islander.verification.VerificationMessage vMessage)
		{
			this.islanderElement = islanderElement;
			this.vMessage = vMessage;
			// A verification message carries no text, so toString and getMessage return null for
			// it.
			this.message = null;
		}

		/// <summary>
		/// It allows to set the islanderElement
		/// </summary>
		/// <param name="islanderElement">
		/// </param>
		public virtual void setIslanderElement(object islanderElement)
		{
			this.islanderElement = islanderElement;
		}

		/// <summary>
		/// It allows to get the islanderElement
		/// </summary>
		/// <returns> islanderElement
		/// </returns>
		public virtual object getIslanderElement()
		{
			return this.islanderElement;
		}

		/// <summary>
		/// It allows to set the VerificationMessage
		/// </summary>
		/// <param name="vMessage">
		/// </param>
		public virtual void setVMessage(es.quatavan.welvinia.melbevan.islander.verification.VerificationMessage vMessage)
		{
			this.vMessage = vMessage;
		}

		/// <summary>
		/// It allows to get the VerificationMessage
		/// </summary>
		/// <returns> vMessage
		/// </returns>
		public virtual es.quatavan.welvinia.melbevan.islander.verification.VerificationMessage getVMessage()
		{
			return this.vMessage;
		}

		/// <summary>
		/// Allows to retrieve the text in a string
		/// </summary>
		/// <returns> a string containing the text of the message </returns>
		public override string toString()
		{
			// Returns the plain log text, which is null for messages built from a verification
			// message.
			return this.message;
		}

		/// <summary>
		/// Allows to retrieve the raw message text. </summary>
		/// <returns> the text of the message </returns>
		public virtual string getMessage()
		{
			return this.message;
		}

		/// <summary>
		/// String with the text of the message
		/// </summary>
		protected internal string message;

		/// <summary>
		/// The log type
		/// </summary>
		protected internal byte logType;

		/// <summary>
		/// Log type definition
		/// </summary>
		public const byte error_log = 1;

		/// <summary>
		/// Log type definition
		/// </summary>
		public const byte warning_log = 2;

		/// <summary>
		/// Log type definition
		/// </summary>
		public const byte info_log = 3;

		/// <summary>
		/// The Islander element associated to this message
		/// </summary>
		protected internal object islanderElement;

		/// <summary>
		/// The subelement of the Islander element which the message is about
		/// </summary>
		protected internal object subelement;

		private es.quatavan.welvinia.melbevan.islander.verification.VerificationMessage vMessage;
	}
}
