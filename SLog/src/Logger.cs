/*
 * Turns each level call into a LogEventInfo handed to LogManager.Announce. Every public method
 * funnels into Write with its level and, for the Exception variants, the exception.
 */
using System;

namespace SLog
{
    /// <summary>
    /// Named logger: each call builds a LogEventInfo and hands it to LogManager.Announce.
    /// The logger name is the declaring type's full name (the key of LogManager.Colors).
    /// </summary>
    public class Logger
    {
        private readonly Type _declaringType;
        private readonly object _loggerName;

        public object Source { get; set; }

        public Logger(Type declaringType, object loggerName)
        {
            _declaringType = declaringType;
            _loggerName = loggerName;
        }

        private void Write(LogLevel level, Exception ex, string fmt, object[] args)
        {
            // The source falls back in order: the settable Source, then the constructor's logger
            // name, then the declaring type. The event's name is always the declaring type's full
            // name, or null when no type was given.
            var source = Source ?? _loggerName ?? _declaringType;
            LogManager.Announce(new LogEventInfo(source, _declaringType != null ? _declaringType.FullName : null, level, fmt, args, ex));
        }

        public void Debug(string fmt, params object[] args) { Write(LogLevel.Debug, null, fmt, args); }
        public void Info(string fmt, params object[] args) { Write(LogLevel.Info, null, fmt, args); }
        public void Warn(string fmt, params object[] args) { Write(LogLevel.Warn, null, fmt, args); }
        public void Error(string fmt, params object[] args) { Write(LogLevel.Error, null, fmt, args); }
        public void Fatal(string fmt, params object[] args) { Write(LogLevel.Fatal, null, fmt, args); }

        /// <summary>
        /// These pass the exception along with the message, and the plain methods above pass null.
        /// </summary>
        public void InfoException(Exception ex, string fmt, params object[] args) { Write(LogLevel.Info, ex, fmt, args); }
        public void WarnException(Exception ex, string fmt, params object[] args) { Write(LogLevel.Warn, ex, fmt, args); }
        public void ErrorException(Exception ex, string fmt, params object[] args) { Write(LogLevel.Error, ex, fmt, args); }
        public void FatalException(Exception ex, string fmt, params object[] args) { Write(LogLevel.Fatal, ex, fmt, args); }
    }
}
