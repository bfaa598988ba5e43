using System;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using ikvm.runtime;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml
{
public class TransitionActionEventXml
	{
		/// <summary>
		/// Tag to indicate a <link>EnterTransitionEvent</link> in XML <link>Element</link>s
		/// </summary>
		public const string ENTER_TRANSITION_EVENT_TAG = "EnterTransitionEvent";

		/// <summary>
		/// Tag to indicate a <link>JoinTransitionEvent</link> in XML <link>Element</link>s
		/// </summary>
		public const string JOIN_TRANSITION_EVENT_TAG = "JoinTransitionEvent";

		/// <summary>
		/// Tag to indicate a {@link MoveToScenesEvet} in XML {@link Element}s
		/// </summary>
		public const string MOVE_TO_SCENES_EVENT_TAG = "MoveToScenesEvent";

		/// <summary>
		/// Tag to indicate the "from" XML branch.
		/// </summary>
		public const string FROM_TAG = "from";

		/// <summary>
		/// Tag to indicate the "agents" XML branch.
		/// </summary>
		public const string AGENTS_TAG = "agents";

		/// <summary>
		/// Tag to indicate the "protocolProperties" XML branch.
		/// </summary>
		public const string PROTOCOL_PROPERTIES_TAG = "protocolProperties";

		/// <summary>
		/// Creates a <link>Element</link> with a given
		/// </summary>
		/// <param name="event"></param>
		/// <returns></returns>
		public static Element toElement( TransitionActionEvent @event )
		{
			// A null event yields a null element rather than an exception, so callers can pass
			// optional events straight through.
			if ( @event == null )
			{
				return null;
			}

			// Synchronized events are routed to their own converter, which also writes the
			// FromInstance entries. This check must stay ahead of the generic path.
			if ( @event is TransitionSynchronizedActionEvent )
			{
				return TransitionSynchronizedActionEventXml.toElement( ( TransitionSynchronizedActionEvent ) @event );
			}

			// Returns null for event types other than enter or move, and that null is then handed
			// to the conversation and timestamp helpers.
			Element element = createElement( @event );
			element = ConversationEventXml.addConversation( @event , element );
			element = EInstitutionEventXml.addTimeStamp( @event , element );

			return element;
		}

		/// <summary>
		/// Builds an <link>TransitionActionEvent</link> from a <link>Element</link>.
		/// </summary>
		/// <param name="element">The input <link>Element</link>.</param>
		/// <returns>An <link>TransitionActionEvent</link> instance or
		///         <code>null </code> if it could not be built.
		/// @since jason-xml-utils 2.0</returns>
		public static TransitionActionEvent toTransitionActionEvent( Element root , Ontology ontology )
		{
			// A null root gives a null event, the same as any element that cannot be converted.
			if ( root == null )
			{
				return null;
			}

			// Try synchronized actions first
			TransitionSynchronizedActionEvent synchronizedEvent = TransitionSynchronizedActionEventXml
					.toTransitionSynchronizedActionEvent( root );
			// The synchronized converter returns null for any tag other than CreateNodeEvent or
			// EnterAgentsEvent: its factory yields no event and setFromAgentInstance rejects a
			// null event. Trying it first is therefore harmless for the regular tags.
			if ( synchronizedEvent != null )
			{
				return synchronizedEvent;
			}

			// Assume only regular actions left
			TransitionActionEvent action = createTransitionActionEvent( root , ontology );

			// Conversation is read before the timestamp, and either failing discards the whole
			// event, so a partly filled event is never returned.
			if ( !ConversationEventXml.setConversation( root , action ) || !EInstitutionEventXml.setTimeStamp( root , action ) )
			{
				return null;
			}

			return action;
		}

		/// <summary>
		/// Creates a Element (without children) from a given <link>TransitionActionEvent</link>.
		/// </summary>
		/// <param name="action"></param>
		/// <returns></returns>
		protected internal static Element createElement( TransitionActionEvent action )
		{
			// Dispatch is by runtime type. Any other TransitionActionEvent has no XML form here
			// and gives null.
			if ( action is EnterTransitionEvent )
			{
				return createElement( ( EnterTransitionEvent ) action );
			}
			else if ( action is MoveToScenesEvent )
			{
				return createElement( ( MoveToScenesEvent ) action );
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Creates a <link>TransitionActionEvent</link> from a given <link>Element</link>.
		/// </summary>
		/// <param name="root">The Element to convert into an <link>TransitionActionEvent</link>.</param>
		/// <returns>The  <link>TransitionActionEvent</link> from the root Element.</returns>
		protected internal static TransitionActionEvent createTransitionActionEvent( Element root , Ontology ontology )
		{
			String name = root.getName();

			// Both tags share one factory, which uses the tag name again to pick the join or plain
			// enter class.
			if ( ENTER_TRANSITION_EVENT_TAG.Equals( name ) || JOIN_TRANSITION_EVENT_TAG.Equals( name ) )
			{
				return createEnterTransitionEvent( root , ontology );
			}
			else if ( MOVE_TO_SCENES_EVENT_TAG.Equals( name ) )
			{
				return createMoveToScenesEvent( root );
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Creates a <link>Element</link> (without children) from a given <link>EnterTransitionEvent</link>.
		/// </summary>
		/// <param name="event">The <link>EnterTransitionEvent</link> to convert into an Element.</param>
		/// <returns>An Element representing the given Action or <c>null</c>
		///         if could not be created or is invalid.</returns>
		protected internal static Element createElement( EnterTransitionEvent @event )
		{
			Element element;

			// The join check has to come first, because the join event is also handled through
			// this enter overload. Otherwise it would be written with the enter tag and read back
			// as a plain enter.
			if ( @event is JoinTransitionEvent )
			{
				element = new Element( JOIN_TRANSITION_EVENT_TAG );
			}
			else
			{
				element = new Element( ENTER_TRANSITION_EVENT_TAG );
			}

			// Set the agent name
			element = AgentEventXml.addAgent( @event , element );

			// Builds the <from> element containing a <ConversationAttribute> element with the attributes mathcing
			// specified in ConversationAttribute.xsd
			ConversationAttribute from = @event.getFrom();
			// A null "from" writes no from element, and the reader then leaves "from" unset. A
			// conversation attribute that fails to convert aborts the whole element.
			if ( from != null )
			{
				Element fromElement = new Element( FROM_TAG );
				Element conversationAttributeElement = ConversationAttributeXml.toElement( from );

				if ( conversationAttributeElement != null )
				{
					fromElement.addContent( conversationAttributeElement );
					element.addContent( fromElement );
				}
				else
				{
					return null;
				}
			}

			// Builds the <agents> element containing a <AgentAttribute> element for each
			// each agent attribute given matching the attributes mathcing
			// specified in AgentAttribute.xsd
			AgentAttribute[] agents = @event.getAgents();
			// The agents element is added even for an empty array, so an empty array and a null
			// array stay distinguishable after a round trip. Any agent that fails to convert
			// discards the whole element.
			if ( agents != null )
			{
				Element agentsElement = new Element( AGENTS_TAG );
				element.addContent( agentsElement );
				int size = agents.Length;
				for ( int i = 0; i < size; i++ )
				{
					Element agentElement = AgentAttributeXml.toElement( agents[ i ] );

					if ( agentElement != null )
					{
						agentsElement.addContent( agentElement );
					}
					else
					{
						return null;
					}
				}
			}

			Property[] properties = @event.getProtocolProperties();
			// As with agents, an empty properties array still writes an empty protocolProperties
			// element. The reader turns that into a zero-length array, not null.
			if ( properties != null )
			{
				Element propertiesElement = new Element( PROTOCOL_PROPERTIES_TAG );
				element.addContent( propertiesElement );

				if ( properties.Length != 0 )
				{
					PropertyableImpl propertiesWrapper = new PropertyableImpl();
					propertiesWrapper.getProperties().addAll( Arrays.asList( properties ) );

					XMLEIDEModelFormatterFactory xmlMELBEVANModelFormatterFactory = new XMLEIDEModelFormatterFactory(
							MELBEVANModelFactoriesImpl.getMELBEVANModelFactories() );
					// Writing passes a null ontology to the type formatter, while reading passes
					// the caller's ontology.
					xmlMELBEVANModelFormatterFactory.getXMLTypeFormatter( null ).addPropertiesToElement( propertiesElement , propertiesWrapper );
				}

			}

			return element;
		}
		
		/// <summary>
		/// Creates a Element (without children) from a given <link>MoveToScenesEvent</link>.
		/// </summary>
		/// <param name="event">The <link>MoveToScenesEvent</link> to convert into an Element.</param>
		/// <returns>An Element representing the given Action or <c>null</c> if could not be created or is invalid.
		/// </returns>
		protected internal static Element createElement( MoveToScenesEvent @event )
		{
			
			Element element = new Element( MOVE_TO_SCENES_EVENT_TAG );		
			
			// Builds the <AgentName> element with its given string value
			String agentName = @event.getAgentName();
			// An AgentName element is written only for a non-null name. On reading, a missing
			// AgentName gives a null name.
			if ( agentName != null )
			{
				Element agentName_element = new Element( "AgentName" );
				agentName_element = agentName_element.setText( agentName );
				element.addContent( agentName_element );
			}

			// Builds the <WayAttribute> elements
			WayAttribute[] ways = @event.getWays();
			// Way elements go directly under the event element without a wrapper. The reader finds
			// them by scanning every child, so other children such as AgentName must not look like
			// a way element name.
			if ( ways != null && ways.Length > 0 )
			{
				for ( int i = 0 ; i < ways.Length ; i++ )
				{
					Element wayAttribute_element = WayAttributeXml.toElement( ways[ i ] );

					if ( wayAttribute_element != null )
					{
						element.addContent( wayAttribute_element );
					}
					else
					{
						// One way that cannot be converted discards the whole move event.
						return null;
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Creates a <link>EnterTransitionEvent</link> from a given <link>Element</link>.
		/// </summary>
		/// <param name="root">The Element to convert into an <link>EnterTransitionEvent</link>.</param>
		/// <returns>The <link>EnterTransitionEvent</link> from the root Element.</returns>
		protected internal static EnterTransitionEvent createEnterTransitionEvent( Element root , Ontology ontology )
		{
			String name = root.getName();
			DefaultEnterTransitionEvent @event;

			// Any tag other than the join tag builds a plain enter event. Callers only pass the
			// enter and join tags.
			if ( JOIN_TRANSITION_EVENT_TAG.Equals( name ) )
			{
				@event = new DefaultJoinTransitionEvent();
			}
			else
			{
				@event = new DefaultEnterTransitionEvent();
			}

			// Set the agent
			if ( !AgentEventXml.setAgent( root , @event ) )
			{
				return null;
			}

			// Get the from element
			Element fromElement = root.getChild( FROM_TAG );
			// A from element without a readable ConversationAttribute child fails the whole event
			// instead of leaving "from" unset.
			if ( fromElement != null )
			{
				ConversationAttribute from = ConversationAttributeXml.toConversationAttribute( fromElement.getChild( "ConversationAttribute" ) );
				if ( from == null )
				{
					return null;
				}
				@event.setFrom( from );
			}

			// Get the agents element
			Element agentsElement = root.getChild( AGENTS_TAG );
			// A present but empty agents element gives a zero-length array, while a missing one
			// leaves agents unset. This mirrors the writer.
			if ( agentsElement != null )
			{
				List agents = agentsElement.getChildren( "AgentAttribute" );
				int size = agents.size();
				AgentAttribute[] agentsArray = new AgentAttribute[size];
				for ( int i = 0; i < size; i++ )
				{
					Element agentElement = ( Element ) agents.get( i );
					agentsArray[ i ] = AgentAttributeXml.toAgentAttribute( agentElement );
					if ( agentsArray[ i ] == null )
					{
						return null;
					}
				}
				@event.setAgents( agentsArray );
			}

			Element propertiesElement = root.getChild( PROTOCOL_PROPERTIES_TAG );
			if ( propertiesElement != null )
			{
				List propertyElements = propertiesElement.getChildren();
				// An empty properties element maps to an empty array, matching how the writer
				// emits an empty array.
				if ( propertyElements.isEmpty() )
				{
					@event.setProtocolProperties( new Property[ 0 ] );
				}
				else
				{
					PropertyableImpl propertiesWrapper = new PropertyableImpl();
					XMLEIDEModelFormatterFactory xmlMELBEVANModelFormatterFactory = new XMLEIDEModelFormatterFactory(
							MELBEVANModelFactoriesImpl.getMELBEVANModelFactories() );
					XMLTypeFormatter xmlTypeFormatter = xmlMELBEVANModelFormatterFactory.getXMLTypeFormatter( ontology );
					xmlTypeFormatter.extractPropertiesFromElement( propertiesElement , propertiesWrapper );
					@event.setProtocolProperties( ( Property[] ) propertiesWrapper.getProperties().toArray( new
                        Property[ propertiesWrapper.getProperties().size() ] ) );
				}
			}

			return @event;
		}
		
		/// <summary>
		/// Creates a <link>MoveToScenesEvet</link> from a given <link>Element</link>.
		/// </summary>
		/// <param name="root">The Element to convert into an <link>MoveToScenesEvet</link>.</param>
		/// <returns>The <link>MoveToScenesEvet</link> from the root Element.</returns>
		protected internal static MoveToScenesEvent createMoveToScenesEvent( Element root)
		{

			DefaultMoveToScenesEvent @event;

			@event = new DefaultMoveToScenesEvent();
			
			//set the agent name
			@event.setAgentName (root.getChildTextTrim("AgentName")) ;
			
            // Get the LIST of Way elements
            ArrayList ways = new ArrayList();        

            List waysElements = root.getChildren();
            int size = waysElements.size();
            for ( int i = 0; i < size; i++ )
            {
               Element element = (Element)waysElements.get(i);
               // Children that are not way elements, such as AgentName, are skipped. The order of
               // the ways follows their document order.
               if (WayAttributeXml.isValidElementName(element))
               {
                   WayAttribute way = WayAttributeXml.toWayAttribute(element);
                   if (way == null)
                   {
                        return null;
                   }
                   ways.add(way);
               }
            }           

            // Set the the ways attributes array
            if (!ways.isEmpty())
            {
                WayAttribute[] waysArray = new WayAttribute[ways.size()];
                @event.setWays( ( WayAttribute[] ) ways.toArray( waysArray ) );
            }

			return @event;
		}
	}
}
