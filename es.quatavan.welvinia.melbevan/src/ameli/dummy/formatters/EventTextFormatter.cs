using java.util;
using ikvm.extensions;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.dummy.events;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.formatters
{
/// <summary>
/// Renders an event as text by looking up a pattern keyed by its simple class name and filling it
/// with values taken from the event, in a fixed order per event family.
/// </summary>
public class EventTextFormatter
{
    protected internal DoubleResourceBundle properties;

    ///	 <summary> * Given an EventSource this method obtains a partial
	///	 * key from the class name of the event
	///	 *
	///	 * @param source the EventSource from which we need to extract the key
	///	 * @return the partial key
	///	 * 
	///	 * @throws IllegalArgumentException if this method fail to obtains a valid key
	///	 * from the EventSource </summary>
    protected internal virtual string getKeyPattern(MELBEVANEvent @event)
    {
        // A null event is reported with both message arguments null, since there is no class or
        // instance to name.
        if (@event == null)
        throw new java.lang.IllegalArgumentException(this.properties.getValue("UNKNOWN_EVENT", new object[] {null, null}));
        // The key is the class name without its package, so two event classes with the same simple
        // name in different packages share one pattern.
        string className = @event.getClass().getName();
        className = className.Substring(className.LastIndexOf('.') + 1);
        // An empty lookup result is treated as a missing pattern, so the event is rejected here
        // rather than rendered as an empty line.
        if ("".Equals(properties.getValue(className)))
        throw new java.lang.IllegalArgumentException(this.properties.getValue("UNKNOWN_EVENT", new object[] {@event.getClass().getName(), @event}));
        return className;
    }

    ///	 <summary> * Extract the values that will be showed in the text
	///	 * associated to a SimpleMovementEvent
	///	 *
	///	 * @param event the event from which we need to extract the values
	///	 * @param values the List where this method must save the extracted values </summary>
    protected internal virtual void extractValues(SimpleMovementEvent @event, List values)
    {
        // These six values always come first, so every movement pattern can refer to them by the
        // same positions; the branch values follow from index 6 on.
        values.add(new java.lang.Long(@event.getTimeStamp()));
        values.add(@event.getPlatform());
        values.add(@event.getFederation());
        values.add(@event.getEInstitution());
        values.add(@event.getAgent());
        values.add(@event.getSource());

        // Transition targets are added by name, and a missing target becomes the literal text
        // "null" so the pattern still receives an argument at that position.
        if (@event is MoveToTransitionEvent)
        {
            if (@event.getTarget() != null)
                values.add(@event.getTarget().getName());
            else
                values.add("null");
        }
        else if (@event is JoinToTransitionFailedEvent)
        {
            // Here the target object itself is added, not its name, unlike the two other
            // transition branches.
            values.add(@event.getTarget());
            values.add(((JoinToTransitionFailedEvent)@event).getReason());
        }
        else if (@event is MoveToTransitionFailedEvent)
        {
            if (@event.getTarget() != null)
                values.add(@event.getTarget().getName());
            else
                values.add("null");

            values.add(((MoveToTransitionFailedEvent)@event).getReason());
        }
        else
        {
            values.add(@event.getTarget());

            if (@event is MovedToSceneEvent)
            {
                values.add(((MovedToSceneEvent)@event).getState());

                AgentAttribute[] players = ((MovedToSceneEvent)@event).getPlayers();

                // A null players array becomes an empty list so the pattern argument is always a
                // list and never null.
                if (players == null)
                    values.add(Collections.EMPTY_LIST);
                else
                    values.add(Arrays.asList(players));
            }
            else if (@event is MovedToSubPerformativeStructureEvent)
            {
                MovedToSubPerformativeStructureEvent actualEvent = (MovedToSubPerformativeStructureEvent)@event;

                values.add(actualEvent.getInitialNodeInstance());

                AgentAttribute[] players = actualEvent.getPlayers();

                if (players == null)
                    values.add(Collections.EMPTY_LIST);
                else
                    values.add(Arrays.asList(players));
            }
            else if (@event is ExitedSubPerformativeStructureEvent)
            {
                ExitedSubPerformativeStructureEvent actualEvent = (ExitedSubPerformativeStructureEvent)@event;

                AgentAttribute[] players = actualEvent.getPlayers();

                if (players == null)
                    values.add(Collections.EMPTY_LIST);
                else
                    values.add(Arrays.asList(players));
            }
        }
    }

    ///	 <summary> * Extract the values that will be showed in the text
	///	 * associated to a MovementEvent
	///	 *
	///	 * @param event the event from which we need to extract the values
	///	 * @param values the List where this method must save the extracted values </summary>
    protected internal virtual void extractValues(MovementEvent @event, List values)
    {
        values.add(new java.lang.Long(@event.getTimeStamp()));
        values.add(@event.getPlatform());
        values.add(@event.getFederation());
        values.add(@event.getEInstitution());
        values.add(@event.getAgent());
        values.add(@event.getSource());

        // Only one of these branches applies, so each subtype adds at most its own extra values
        // after the common six.
        if (@event is EnteredScenePlayerEvent)
            values.add(((EnteredScenePlayerEvent)@event).getRole());
        else if (@event is MultipleMovementEvent)
        {
            WayAttribute[] ways = ((MultipleMovementEvent)@event).getWays();
            if (ways == null)
                values.add(Collections.EMPTY_LIST);
            else
                values.add(Arrays.asList(ways));
            // The failure reason follows the ways list, so for this event it sits one position
            // after the ways.
            if (@event is MoveToScenesFailedEvent)
                values.add(((MoveToScenesFailedEvent)@event).getReason());
        }
        else if (@event is StayAndGoFailedEvent)
        {
            values.add(((StayAndGoFailedEvent)@event).getReason());
        }
        else if (@event is ExitSceneFailedEvent)
        {
            values.add(((ExitSceneFailedEvent)@event).getReason());
        }
        else if (@event is SubPerformativeStructureNodeTimeoutEvent)
        {
            values.add(((SubPerformativeStructureNodeTimeoutEvent)@event).getRole());
        }
    }

    ///	 <summary> * Extract the values that will be showed in the text
	///	 * associated to a ConversationEvent
	///	 *
	///	 * @param event the event from which we need to extract the values
	///	 * @param values the List where this method must save the extracted values </summary>
    protected internal virtual void extractValues(ConversationEvent @event, List values)
    {
        // Conversation events have no agent or source; the conversation sits at index 4 and
        // subtype values start at index 5.
        values.add(new java.lang.Long(@event.getTimeStamp()));
        values.add(@event.getPlatform());
        values.add(@event.getFederation());
        values.add(@event.getEInstitution());
        values.add(@event.getConversation());

        if (@event is CurrentAccessScenesEvent)
        {
            CurrentAccessScenesEvent actualEvent = (CurrentAccessScenesEvent)@event;
            if (actualEvent.getScenes() == null)
                values.add(Collections.EMPTY_LIST);
            else
                values.add(Arrays.asList(actualEvent.getScenes()));
        }
        else if (@event is CurrentAccessTransitionsEvent)
        {
            CurrentAccessTransitionsEvent actualEvent = (CurrentAccessTransitionsEvent)@event;
            if (actualEvent.getTransitions() == null)
                values.add(Collections.EMPTY_LIST);
            else
                values.add(Arrays.asList(actualEvent.getTransitions()));
        }
        else if (@event is CurrentPossibleMessagesEvent)
        {
            CurrentPossibleMessagesEvent actualEvent = (CurrentPossibleMessagesEvent)@event;

            values.add(actualEvent.getState());

            if (actualEvent.getMessages() == null)
                values.add(Collections.EMPTY_LIST);
            else
                values.add(Arrays.asList(actualEvent.getMessages()));
        }
        else if (@event is SceneStateEvent)
        {
            values.add(((SceneStateEvent)@event).getState());

            // Values nest by subtype: a failed say message adds state, message and reason, in that
            // order.
            if (@event is SceneMessageEvent)
            {
                values.add(((SceneMessageEvent)@event).getMessage());

                if (@event is SayMessageFailedEvent)
                    values.add(((SayMessageFailedEvent)@event).getReason());
            }
        }
    }

    ///	 <summary> * Extract the values that will be showed in the text
	///	 * associated to an EInstitutionMonitorEvent
	///	 *
	///	 * @param event the event from which we need to extract the values
	///	 * @param values the List where this method must save the extracted values </summary>
    protected internal virtual void extractValues(EInstitutionMonitorEvent @event, List values)
    {
        values.add(new java.lang.Long(@event.getTimeStamp()));
        values.add(@event.getPlatform());
        values.add(@event.getFederation());
        values.add(@event.getEInstitution());

        // These two checks are independent, so an event that is both kinds gets the agent before
        // the role.
        if (@event is AgentEInstitutionEvent)
            values.add(((AgentEInstitutionEvent)@event).getAgent());

        if (@event is EnterAgentEInstitutionEvent)
            values.add(((EnterAgentEInstitutionEvent)@event).getRole());
    }

    ///	 <summary> * Extract the values that will be showed in the text
	///	 * associated to a FederationMonitorEvent
	///	 *
	///	 * @param event the event from which we need to extract the values
	///	 * @param values the List where this method must save the extracted values </summary>
    protected internal virtual void extractValues(FederationMonitorEvent @event, List values)
    {
        // Federation events carry no institution, so agent or institution list sits at index 3.
        values.add(new java.lang.Long(@event.getTimeStamp()));
        values.add(@event.getPlatform());
        values.add(@event.getFederation());

        if (@event is AgentFederationEvent)
            values.add(((AgentFederationEvent)@event).getAgent());
        else if (@event is CurrentAccessEInstitutionsEvent)
        {
            CurrentAccessEInstitutionsEvent actualEvent = (CurrentAccessEInstitutionsEvent)@event;

            if (actualEvent.getEInstitutions() == null)
                values.add(Collections.EMPTY_LIST);
            else
                values.add(Arrays.asList(actualEvent.getEInstitutions()));
        }
    }

    ///	 <summary> * Extract the values that will be showed in the text
	///	 * associated to a PlatformMonitorEvent
	///	 *
	///	 * @param event the event from which we need to extract the values
	///	 * @param values the List where this method must save the extracted values </summary>
    protected internal virtual void extractValues(PlatformMonitorEvent @event, List values)
    {
        // Platform events carry only timestamp and platform before their subtype value at index 2.
        values.add(new java.lang.Long(@event.getTimeStamp()));
        values.add(@event.getPlatform());

        if (@event is AgentPlatformEvent)
            values.add(((AgentPlatformEvent)@event).getAgent());
        else if (@event is CurrentAccessFederationsEvent)
        {
            CurrentAccessFederationsEvent actualEvent = (CurrentAccessFederationsEvent)@event;

            if (actualEvent.getFederations() == null)
                values.add(Collections.EMPTY_LIST);
            else
                values.add(Arrays.asList(actualEvent.getFederations()));
        }
    }

    /// <summary> * Default constructor </summary>
    public EventTextFormatter()
    {
        this.properties = new DoubleResourceBundle(this.getClass());
    }

    ///	 <summary> * Sets the locale
	///	 *
	///	 * @param locale
	///	 * @throws MissingResourceException </summary>
    public virtual void setLocale(Locale locale)
    {
        properties.setLocale(locale);
    }

    ///	 <summary> * Obtains a String description of an event using its locale dependent
	///	 * format.
	///	 *
	///	 * @param event the event to transform in a text
	///	 *
	///	 * @return the transformed text </summary>
    public virtual string toText(MELBEVANEvent @event)
    {
        // The pattern is resolved first so an unknown or null event fails before any values are
        // extracted.
        string pattern = getKeyPattern(@event);
        ArrayList eventProperties = new ArrayList();

        // SimpleMovementEvent is tested before MovementEvent, so it takes precedence over the
        // MovementEvent branch for any event that is both.
        if (@event is SimpleMovementEvent)
            extractValues((SimpleMovementEvent)@event, eventProperties);
        else if (@event is MovementEvent)
            extractValues((MovementEvent)@event, eventProperties);
        else if (@event is ConversationEvent)
            extractValues((ConversationEvent)@event, eventProperties);
        else if (@event is EInstitutionMonitorEvent)
            extractValues((EInstitutionMonitorEvent)@event, eventProperties);
        else if (@event is FederationMonitorEvent)
            extractValues((FederationMonitorEvent)@event, eventProperties);
        else if (@event is PlatformMonitorEvent)
            extractValues((PlatformMonitorEvent)@event, eventProperties);

        // An event that matches none of the families still gets its pattern, filled with no
        // arguments.
        return properties.getValue(pattern, eventProperties.toArray());
    }
}
}
