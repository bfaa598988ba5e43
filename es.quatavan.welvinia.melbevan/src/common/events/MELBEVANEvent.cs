/*
 * The root event contract, a long timestamp with a getter and a setter. Many event interfaces here
 * extend it.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.common.events
{
	public interface MELBEVANEvent
	{
		long getTimeStamp();

		void setTimeStamp(long timeStamp);
	}
}
