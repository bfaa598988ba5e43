/*
 * Holds the state of one pending move from a source conversation through a transition to
 * destination ways, plus a retry count and a delay between tries. While source is set,
 * hasToMoveToTransition and hasToJoinToTransition match a request against the source and the
 * transition. movedToTransition clears source and records the reached transition, after which
 * isMovedTransition matches that transition instead. expandDestinations fills conversation ids
 * into unresolved destinations from access ways, and askAccessScenes asks the institution for
 * access scenes on a background thread after the configured delay, with decreaseTry counting
 * attempts down.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.agent
{
    using System;
    using System.Linq;

	public class MoveToStatus:System.Object
	{
		virtual public bool hasToMoveToTransition(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, System.String transitionName)
		{
            // A null source means the move through the transition already happened, so no new move
            // or join matches.
            if (source == null)
            {
                return false;
            }
            // Moves match the transition by name only, while joins below compare whole
            // ConversationAttribute objects with equals.
            if (!source.equals(from) || !transitionName.Equals(this.transition.getName()))
            {
                return false;
            }
            return true;
		}
		
		virtual public bool hasToJoinToTransition(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition)
		{
            if (source == null)
            {
                return false;
            }
            if (!source.equals(from) || !this.transition.equals(transition))
            {
                return false;
            }
            return true;
		}
		
		virtual public bool isMovedTransition(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from)
		{
            // True only after movedToTransition has cleared source and stored a transition equal
            // to from.
            return (source == null && this.transition.equals(from)) ? true : false;
		}
		
		virtual public es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] expandDestinations(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] accessWays)
		{
			int size = destinations.Length;
            // Case not access ways
            if (size == 0)
            {
                // With no stored destinations the access ways are returned as given, even when
                // that array is empty.
                return accessWays;
            }
            // Case access ways
			es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] result = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[size];
			for (int i = 0; i < size; i++)
			{
				result[i] = destinations[i];
				//Get destination scene of destinations[i]
				System.String sceneDestination = destinations[i].getSceneName();
				//exploring destinations
				if (sceneDestination != null)
				{
					System.String ad = destinations[i].getDestination();
					// Only ONE or SOME destinations are filled in; a destination with another
					// value, or without a scene name, goes into the result as it is.
					if ("ONE".Equals(ad) || "SOME".Equals(ad))
					{
						//Case 'ONE||SOME' scene
                        // If destination is not referenced by conversations or agents try to take access ways from matchmaker
						if (!destinations[i].hasConversationIds() && !destinations[i].hasAgents())
						{
							//Take access ways from matchmaker
							int accessWayCount = accessWays.Length;
							for (int j = 0; j < accessWayCount; j++)
							{
								// The first access way for the same scene that carries
								// conversation ids wins: for a ONE way to scene S, with access
								// ways S without ids and then S with ids 1 and 2, the second one
								// supplies ids 1 and 2.
								if (sceneDestination.Equals(accessWays[j].getSceneName()) && accessWays[j].hasConversationIds())
								{
                                    // The ids are added to a new WayAttribute built from the
                                    // entry, not to the entry held in destinations.
                                    result[i] = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute(result[i]);
                                    result[i].addConversationIds(accessWays[j].getConversationIds());
									break;
								}
							}
						}
					}
				}
			}
			return result;
		}
		
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source;
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition;
		protected internal es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] destinations;
		protected internal int tries;
		protected internal long timeBetweenTries;
		
		public MoveToStatus(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] destinations, int tries, long timeBetweenTries)
		{
			this.source = source;
			this.transition = transition;
			this.destinations = destinations;
			this.tries = tries;
			this.timeBetweenTries = timeBetweenTries;
		}
		
        public virtual es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] movedToTransition(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition)
		{
			// Clearing source switches the status from pending to moved, which the match methods
			// test.
			source = null;
			this.transition = transition;
			return destinations;
		}
		
        public virtual void  setDestinations(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] destinations)
		{
			this.destinations = destinations;
		}
		
		public virtual int decreaseTry()
		{
			// Decrements before returning, so a status made with 3 tries returns 2, then 1, then
			// 0.
			return --tries;
		}
		
		public virtual void  askAccessScenes(EInstitutionInterface eInstitution)
		{
            // Delay and transition are read into locals now, so a later movedToTransition does not
            // change which conversation the thread sends.
            long delay = timeBetweenTries;
            es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation = this.transition;
            new System.Threading.Thread(
                delegate()
                {
                    lock ("")
                    {
                        // A delay of zero or less sends at once; a larger one is capped at
                        // int.MaxValue milliseconds for Monitor.Wait.
                        if (delay > 0)
                        {
                            try
                            {
                                // Wait releases the lock and returns after the delay, or earlier
                                // if something pulses the object; an interrupt is swallowed and
                                // the request still goes out.
                                System.Threading.Monitor.Wait("", (int) System.Math.Min(delay, int.MaxValue));
                            }
                            catch (System.Threading.ThreadInterruptedException)
                            {
                            }
                        }
                    }
                    //Invia a la institucion un mensaje con el objetivo de averiguar 
                    //el acceso mas adecuado para la conversacion (transition)
                    eInstitution.accessScenes(conversation);
                }).Start(); 
		}
	}
}
