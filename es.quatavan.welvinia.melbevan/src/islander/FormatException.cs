using System;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// A text that does not read as the pattern, value or type it should (thrown by the
	/// to-string formatters of the editor); the message says what is wrong.
	/// </summary>
	[Serializable]
	public class FormatException : java.lang.Exception
	{
		public FormatException(string message) : base(message)
		{
		}

		public FormatException(string message, Exception cause) : base(message, cause)
		{
		}

		protected FormatException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
