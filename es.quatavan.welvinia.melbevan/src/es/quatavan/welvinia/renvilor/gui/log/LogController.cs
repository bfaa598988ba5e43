/*
 * Receives log calls as a LogListener and turns each one into a list entry through the inherited
 * addMessage, tagged with the Message type for its level: information, warning or error.
 */
namespace es.quatavan.welvinia.renvilor.gui.log
{
	using System;
	using LogListener = es.quatavan.welvinia.renvilor.log.LogListener;
	using StringWriter = java.io.StringWriter;
	using PrintWriter = java.io.PrintWriter;
	using Throwable = java.lang.Throwable;

	public class LogController : MessageListController, LogListener
	{
		public LogController() : base()
		{
		}

		public virtual void error(string message)
		{
			addMessage(message, Message.ERROR_MESSAGE);
		}

		/// <summary>
		/// The entry text is the message on its own line followed by the throwable's printed stack
		/// trace, so one entry holds several lines; the list renderer turns those line breaks into
		/// HTML breaks.
		/// </summary>
		public virtual void error(string message, Exception throwable)
		{
			// Converts throwable's stack trace to a string.
			StringWriter stackStringWriter = new StringWriter();
			PrintWriter writer = new PrintWriter(stackStringWriter);
			writer.println(message);
			Throwable.instancehelper_printStackTrace(throwable, writer);

			addMessage(stackStringWriter.toString(), Message.ERROR_MESSAGE);
		}

		public virtual void warning(string message)
		{
			addMessage(message, Message.WARNING_MESSAGE);
		}

		public virtual void warning(string message, Exception throwable)
		{
			// Converts throwable's stack trace to a string.
			StringWriter stackStringWriter = new StringWriter();
			PrintWriter writer = new PrintWriter(stackStringWriter);
			writer.println(message);
			Throwable.instancehelper_printStackTrace(throwable, writer);

			addMessage(stackStringWriter.toString(), Message.WARNING_MESSAGE);
		}

		public virtual void info(string message)
		{
			addMessage(message, Message.INFORMATION_MESSAGE);
		}
	}
}
