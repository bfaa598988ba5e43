/*
 * Defines the severity levels and the read-only record each log call produces. The constructor
 * formats the message and keeps only its first line. It also builds a multi-section exception text
 * that targets such as ConsoleTarget print beneath the message.
 */
using System;

namespace SLog
{
    public enum LogLevel
    {
        Debug = 0,
        Info = 1,
        Warn = 2,
        Error = 3,
        Fatal = 4
    }
    public class LogEventInfo
    {
        public string FormattedMessage { get; private set; }
        public string TooltipMessage { get; private set; }
        public string StackTrace { get; private set; }
        public string LoggerName { get; private set; }
        public Exception Exception { get; private set; }
        public LogLevel Level { get; private set; }
        public object Source { get; private set; }
        public DateTime Date { get; private set; }

        public LogEventInfo(object source, string loggerName, LogLevel level, string message, object[] args, Exception exception = null)
        {
            Source = source;
            LoggerName = loggerName;
            Level = level;
            try
            {
                // Formatting runs only when arguments are given, so a bare message containing
                // braces passes through unchanged. For example, "{0} done" with args ["x"] becomes
                // "x done".
                FormattedMessage = (args != null && args.Length > 0) ? String.Format(message, args) : message;
            }
            catch
            {
                // If String.Format throws, for example because a placeholder has no matching
                // argument, the raw template is kept instead.
                FormattedMessage = message;
            }
            
            if (FormattedMessage.IndexOf('\n') > 0)
            {
                // Only the first line is kept, so "a\nb" becomes "a". Exception detail is carried
                // separately in TooltipMessage.
                FormattedMessage = FormattedMessage.Substring(0, FormattedMessage.IndexOf('\n'));
            }
            if (exception != null)
            {
                // Without an exception, TooltipMessage stays null.
                TooltipMessage = BuildExceptionText(exception);
            }
            Exception = exception;
            // StackTrace is the empty string, not null, when no exception is given.
            StackTrace = exception != null ? exception.StackTrace : String.Empty;
            Date = DateTime.Now;
        }

        static string BuildExceptionText(Exception ex)
        {
            // Recursing before appending puts the innermost exception first. If A wraps B, the
            // text is B's section, then a newline, then A's section.
            if (ex.InnerException != null)
            {
                return BuildExceptionText(ex.InnerException) + "\n" + FormatExceptionText(ex);
            }
            return FormatExceptionText(ex);
        }

        static string FormatExceptionText(Exception ex)
        {
            // Each section is the message between two rule lines, followed by that exception's
            // stack trace.
            return "-------------------------------------------------------------\n" + ex.Message + "\n-------------------------------------------------------------\n" + ex.StackTrace;
        }
    }
}
