using System;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters{
	
		/// <summary>
		/// An AND filter is a monitor event filter that joins several {@link MonitorEventFilter} in
		/// logical AND. It is made by composition of MonitorEventFilter objects. Therefore, 
		/// an AND filter is instantiated as an empty MonitorEventFilter and, subsequently,
		/// it is added one by one each filter of the composition.An AND filter is needed for creating
		/// a more restrictive filter in the space of monitor events. For example, it is desired
		/// to restrict the monitor events only about a concrete scene of a performative structure
		/// of an electronic institution, that is, only to observe the events about the event
		/// that happened on this concrete scene. 
		/// 
		/// <p> In this example, it is needed two filters, a SceneAndStatusEventFilter and a 
		/// TransitionEventFilter to filter only the events about the scene and discard the rest
		/// of events (about the transitions corresponding to the scene). Now it is needed to
		/// put together this two filters in logical AND (it is named the AND filter). </p>
		/// </summary>
		/// <seealso cref="MultipleFilter"/>
		/// <seealso cref="SceneAndStatusEventFilter"/>
		/// <seealso cref="TransitionEventFilter"/>
		[System.Serializable]
	public class ANDFilter:MultipleFilter
	{
		/// <summary>
        /// Constructor of the AND filter that creates an empty AND filter.
		/// </summary>
		public ANDFilter():base()
		{
		}
		
		/// <summary>
        /// Constructor of the ANDfilter that creates a new AND filter that joint the filter
        /// and filter2. And filter is only composited by these two filter, 
		/// </summary>
		/// <param name="filter">
		/// The first filter of the AND filter.
		/// </param>
        /// <param name="filter2">
        /// The second filter of the AND filter.
        /// </param>
		public ANDFilter(MonitorEventFilter filter,MonitorEventFilter filter2):base()
		{
			// The two filters are added in argument order. That order is also the evaluation order
			// in apply, and evaluation stops at the first false.
			add(filter);
			add(filter2);
		}
		
		/// <summary> This method applies the filter to an event. It runs all filters and
		/// returns:
		/// </summary>
		/// <returns> true if all filters return true; false if there are no filters.
		/// </returns>
		/// <seealso cref="MonitorEventFilter"/>
		/// <param name="event">
       /// The event is the event to be checked if it matches the event filter condition.
       /// If the filter returns true, the action of the filter is started.
		/// </param>
		public override bool  apply(es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent @event)
		{
			// An empty AND filter matches nothing, unlike the logical convention where an empty
			// conjunction is true.
			if (filters.isEmpty())
			{
				return false;
			}
			
			bool result = true;
			
			// The list is locked for the whole loop so that size and indexes stay consistent if
			// another thread adds or removes filters.
			lock (filters){

                int cSize = filters.size();
				int i = 0;
				// Evaluation short-circuits: once any filter returns false, the remaining filters
				// are not applied.
				while (i < cSize && result == true){
                    result &= ((MonitorEventFilter)filters.get(i)).apply(@event);

                    i++;
				}

			}
			
			return result;
		}
	}
}
