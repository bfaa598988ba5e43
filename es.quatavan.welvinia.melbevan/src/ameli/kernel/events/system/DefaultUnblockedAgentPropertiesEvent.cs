/*
 * Reports the successful result of an unblock-agent-properties action, with the action and
 * timestamp held by DefaultResultEvent. This class adds only forwarding constructors, an
 * interface-gated equals and a readable string form.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedAgentPropertiesEvent"})]
	public class DefaultUnblockedAgentPropertiesEvent : DefaultResultEvent, UnblockedAgentPropertiesEvent
	{
		[LineNumberTable(new byte[]{
			29, 166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultUnblockedAgentPropertiesEvent() : base()
		{
		}

		[LineNumberTable(new byte[]{
			60, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultUnblockedAgentPropertiesEvent(long timeStamp, UnblockAgentPropertiesEvent action) : base(timeStamp, action)
		{
		}

		// Takes only the action and leaves the timestamp to the base constructor.
		[LineNumberTable(new byte[]{
			44, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultUnblockedAgentPropertiesEvent(UnblockAgentPropertiesEvent action) : base(action)
		{
		}

		[LineNumberTable((ushort)132)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// Null or any object not implementing UnblockedAgentPropertiesEvent gives false;
			// otherwise base.equals decides.
			return @object is UnblockedAgentPropertiesEvent && base.equals(@object);
		}

		[LineNumberTable((ushort)143)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// There is no reason field here, unlike the failure event, so the text holds just the
			// action and timeStamp.
			return new StringBuilder().append("UnblockedAgentPropertiesEvent(action:").append(action).append(", timeStamp:").append(this.timeStamp).append(")").toString();
		}
	}
}
