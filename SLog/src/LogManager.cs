/*
 * Holds the process-wide list of targets and the per-logger color table. It creates loggers tied
 * to the calling class and passes each announced event to every registered target.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Diagnostics;
namespace SLog
{
    public static class LogManager
    {
        public static List<TargetBase> Targets { get; private set; }
        /// <summary>
        /// Keyed by logger name, as matched against LogEventInfo.LoggerName in ConsoleTarget.
        /// </summary>
        public static Dictionary<String,ConsoleColor> Colors { get; private set; }

        static LogManager()
        {
            Targets = new List<TargetBase>();
            Colors = new Dictionary<string, ConsoleColor>();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Logger GetCurrentClassLogger(object loggerName = null)
        {
            // Frame 1 is the method that called GetCurrentClassLogger. NoInlining keeps this
            // method's own frame on the stack, so skipping one frame lands on that caller, whose
            // declaring type becomes the logger's type.
            StackFrame frame = new StackFrame(1, false);
            return new Logger(frame.GetMethod().DeclaringType, loggerName);
        }

        public static void Announce(LogEventInfo item)
        {
            // With no registered targets, the loop body never runs and the event goes nowhere.
            if (Targets.Count == 1)
                Targets[0].Announce(item);
            else
                foreach (var t in Targets)
                    t.Announce(item);
        }
    }
}
