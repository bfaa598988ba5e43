/*
 * Writes each accepted log event to the console as one line, "<source> message", followed by the
 * exception text when one is attached. The color comes from a per-logger entry in
 * LogManager.Colors, or else from the event's level.
 */
using System;

namespace SLog
{
    public class ConsoleTarget : TargetBase
    {
        public event Action<LogEventInfo> Logged;
        protected override void Process(LogEventInfo item)
        {
            // A color registered for the logger name overrides the level color, so one logger's
            // output can be told apart from the rest.
            if (LogManager.Colors.ContainsKey(item.LoggerName))
                Console.ForegroundColor = LogManager.Colors[item.LoggerName];
            else
            {
                // A level outside these five cases leaves whatever foreground color is already
                // set.
                switch (item.Level)
                {
                    case LogLevel.Info:
                        Console.ForegroundColor = ConsoleColor.Green;
                        break;
                    case LogLevel.Debug:
                        Console.ForegroundColor = ConsoleColor.White;
                        break;
                    case LogLevel.Warn:
                        Console.ForegroundColor = ConsoleColor.Yellow;
                        break;
                    case LogLevel.Error:
                        Console.ForegroundColor = ConsoleColor.Red;
                        break;
                    case LogLevel.Fatal:
                        Console.ForegroundColor = ConsoleColor.DarkMagenta;
                        break;
                }
            }

            // Source is written through its ToString, so the brackets hold the type or object that
            // created the logger.
            Console.WriteLine("<{0}> {1}", item.Source, item.FormattedMessage);

            if (item.Exception != null)
            {
                // TooltipMessage holds every section of the exception chain, innermost first.
                Console.WriteLine(item.TooltipMessage);
            }
            // The color is reset to white after each event, so the next event or unrelated console
            // output does not inherit it.
            Console.ForegroundColor = ConsoleColor.White;
        }
    }
}
