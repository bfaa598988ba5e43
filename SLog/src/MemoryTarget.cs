/*
 * Hands each accepted event to Logged subscribers; without subscribers, events are dropped.
 */
using System;

namespace SLog
{
    public class MemoryTarget : TargetBase
    {
    public event Action<LogEventInfo> Logged;
        protected override void Process(LogEventInfo item)
        {
            if(Logged != null)
                Logged(item);
        }
    }
}
