/*
 * Filters monitor events by platform name, comparing the stored string with the event's platform
 * using Java string equality and treating null as a value of its own. The platform can be given
 * directly, copied from an event, or set later. equals and hashCode combine the base result with
 * it.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Matches events from one platform; a null platform matches only events whose platform is also
    /// null.
    /// </summary>
    public class PlatformMonitorEventFilter : DefaultMonitorEventFilter
    {
        /// <summary>
        /// Compared case-sensitively with Java String equals in apply and in equals.
        /// </summary>
        protected internal string platform;
        public virtual string getPlatform()
        {
            return platform;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 40, 136, 135 })]
        public PlatformMonitorEventFilter()
        {
            platform = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 51, 136, 135 })]
        public PlatformMonitorEventFilter(string platform)
        {
            this.platform = platform;
        }

        /// <summary>
        /// Copies the platform from an existing event, so the filter then matches events from that
        /// same platform.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 63, 136, 131, 206, 167 })]
        public PlatformMonitorEventFilter(PlatformMonitorEvent @event)
        {
            // A null event yields a filter for the null platform rather than throwing.
            if (@event != null)
            {
                platform = @event.getPlatform();
            }
            else
            {
                platform = null;
            }
        }

		public virtual void setPlatform(string platform)
        {
            this.platform = platform;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 115, 137, 103, 136, 212, 237, 69 })]
        public override bool equals(object @object)
        {
            // The cast assumes the base equals already rejected objects of other types.
            if (base.equals(@object))
            {
                PlatformMonitorEventFilter other = (PlatformMonitorEventFilter)@object;
                // The branch avoids calling equals on a null string, and two filters with null
                // platforms count as equal.
                if (platform != null)
                {
                    return java.lang.String.instancehelper_equals(platform, other.getPlatform());
                }
                return (other.getPlatform() != null ? 0 : 1) != 0;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 75, 135, 101, 104, 174 })]
        public override int hashCode()
        {
            // Example: a base hash of 3 with a null platform gives 3 * 31 = 93.
            int result = base.hashCode();
            result *= 31;
            if (platform != null)
            {
                result += java.lang.String.instancehelper_hashCode(platform);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 98, 136, 103, 136, 205, 212 })]
        public override bool apply(MonitorEvent @event)
        {
            // Events that carry no platform are always rejected, even by a filter with a null
            // platform.
            if (@event is PlatformMonitorEvent)
            {
                PlatformMonitorEvent platformMonitorEvent = (PlatformMonitorEvent)@event;
                // Example: with a null platform, an event whose platform is "x" is rejected and an
                // event whose platform is null is accepted.
                if (platform == null)
                {
                    return (platformMonitorEvent.getPlatform() != null ? 0 : 1) != 0;
                }
                return java.lang.String.instancehelper_equals(platform, platformMonitorEvent.getPlatform());
            }
            return false;
        }
    }
}
