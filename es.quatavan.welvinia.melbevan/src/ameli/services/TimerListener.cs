/*
 * Its one method, performTask, takes a string. TimerService methods also take a listener together
 * with a string.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.services
{
	
	
	public interface TimerListener
	{
		void performTask(string str);
	}
}
