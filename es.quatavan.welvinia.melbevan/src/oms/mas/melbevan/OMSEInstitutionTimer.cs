using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan
{
	/// <summary>
	/// The institution timer of an OMS run: a scene's node time is a number of OMS steps, counted
	/// down once per step; when it runs out the manager is told.
	/// </summary>
	public class OMSEInstitutionTimer : java.lang.Object, es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionTimer, Stepable
	{
		protected internal AmeliMASInterface ameliMASInterface;

		protected internal OMSEInstitutionManager manager;

		// Steps left, by conversation.
		protected internal java.util.Map timers;

		public OMSEInstitutionTimer(AmeliMASInterface ameliMASInterface, OMSEInstitutionManager manager)
		{
			this.ameliMASInterface = ameliMASInterface;
			this.manager = manager;
			this.timers = new java.util.HashMap();
		}

		public virtual void startTimerFor(long steps, ConversationAttribute conversation)
		{
			lock (timers)
			{
				timers.put(conversation, java.lang.Long.valueOf(steps));
			}
		}

		public virtual void endsTimerFor(ConversationAttribute conversation)
		{
			lock (timers)
			{
				timers.remove(conversation);
			}
		}

		public virtual void step()
		{
			java.util.List expired = new java.util.ArrayList();
			lock (timers)
			{
				object[] conversations = timers.keySet().toArray();
				foreach (object conversation in conversations)
				{
					long left = ((java.lang.Long) timers.get(conversation)).longValue() - 1;
					if (left <= 0)
					{
						timers.remove(conversation);
						expired.add(conversation);
					}
					else
					{
						timers.put(conversation, java.lang.Long.valueOf(left));
					}
				}
			}
			for (int i = 0; i < expired.size(); i++)
			{
				manager.timeOut((ConversationAttribute) expired.get(i));
			}
		}
	}
}
