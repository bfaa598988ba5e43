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
public class TransitionSynchronizedActionEventXml
	{
		/// <summary>
		/// Tag to indicate a CreateNodeEvent in XML Elements
		/// </summary>
		public const string CREATE_SCENE_EVENT_TAG = "CreateNodeEvent";

		/// <summary>
		/// Tag to indicate a EnterAgentsEvent in XML Elements
		/// </summary>
		public const string ENTER_AGENTS_EVENT_TAG = "EnterAgentsEvent";

		/// <summary>
		/// Tag to indicate the "FromInstance" XML branch.
		/// </summary>
		public const string FROM_INSTANCE_TAG = "FromInstance";

		/// <summary>
		/// Tag to indicate the "Scene" XML branch.
		/// </summary>
		public const string SCENE_TAG = "Scene";

		/// <summary>
		/// Tag to indicate the "nodeName" XML branch.
		/// </summary>
		public const string NODE_NAME = "NodeName";

		/// <summary>
		/// Tag to indicate the "nodeTypeName" XML branch.
		/// </summary>
		public const string NODE_TYPE_NAME = "NodeTypeName";

		/// <summary>
		/// Tag to indicate the "property" XML branch.
		/// </summary>
		public const string PROPERTY_TAG = "Poperty";

		/// <summary>
		/// Tag to indicate the "name" XML Element Attribute of the "propery" XML branch.
		/// </summary>
		public const string PROPERTY_NAME = "name";

		/// <summary>
		/// Creates an Element with a given TransitionSynchronizedActionEvent.
		/// 
		/// This is the method you should use to convert TransitionSynchronizedActionEvent to Elements.
		/// </summary>
		/// <param name="event">
		///            A event to be converted.
		/// @since jason-xml-utils 2.0 </param>
		/// <returns> A element with the given event or null if not possible </returns>
		public static Element toElement( TransitionSynchronizedActionEvent @event )
		{
			// Order matters: the node or scene content is written first, then one FromInstance per
			// agent, then the conversation and the timestamp.
			if ( @event == null )
			{
				return null;
			}

			Element element = createElement( @event );
			element = addFromAgentInstance( @event , element );
			element = ConversationEventXml.addConversation( @event , element );
			element = EInstitutionEventXml.addTimeStamp( @event , element );

			return element;
		}

		/// <summary>
		/// Builds a TransitionSynchronizedActionEvent from a given XML Elements.
		/// </summary>
		/// <param name="elements">
		///            An XML Elements with the structure tp be converted </param>
		/// <returns> A TransitionSynchronizedActionEvent or null if not possible to convert
		/// @since jason-xml-utils 2.0  </returns>
		public static TransitionSynchronizedActionEvent toTransitionSynchronizedActionEvent( Element root )
		{
			// For a tag this class does not handle, the factory returns null and
			// setFromAgentInstance then fails, so the result is null.
			if ( root == null )
			{
				return null;
			}

			TransitionSynchronizedActionEvent action = createTransitionSynchronizedActionEvent( root );

			// The from/agent pairs are restored first, then the conversation, then the timestamp.
			// Any failure discards the event.
			if ( !setFromAgentInstance( root , action ) || !ConversationEventXml.setConversation( root , action ) || !EInstitutionEventXml.setTimeStamp( root , action ) )
			{
				return null;
			}

			return action;
		}

		/// <summary>
		/// Creates a <link>Element</link> (without children) from a given <link>TransitionSynchronizedActionEvent</link>.
		/// </summary>
		/// <param name="action"></param>
		/// <returns></returns>
		protected internal static Element createElement( TransitionSynchronizedActionEvent action )
		{
			// Only CreateNodeEvent and EnterAgentsEvent have an XML form here. Other synchronized
			// events give null.
			if ( action is CreateNodeEvent )
			{
				return createElement( ( CreateNodeEvent ) action );
			}
			else if ( action is EnterAgentsEvent )
			{
				return createElement( ( EnterAgentsEvent ) action );
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Adds the "from" info to the XML <link>Element</link> from a given <link>TransitionSynchronizedActionEvent</link>.
		/// </summary>
		/// <param name="event">A <link>TransitionSynchronizedActionEvent</link> from which add <tt>from</tt> information to XML.</param>
		/// <param name="root">A <link>Element</link> to represent the <tt>Action</tt>.</param>
		/// <returns>The provided <link>Element</link> but with the extra information if any.</returns>
		public static Element addFromAgentInstance( TransitionSynchronizedActionEvent @event , Element root )
		{
			if ( @event == null || root == null )
			{
				return null;
			}

			AgentAttribute[] agents = @event.getAgents();

			// Each agent becomes its own FromInstance element, holding the agent's origin instance
			// as decimal text plus its AgentAttribute. For example, an agent coming from instance
			// 42 gets <instance>42</instance>. Agents are not written anywhere else for these
			// events.
			if ( agents != null && agents.Length != 0 )
			{
				for ( int i = 0 ; i < agents.Length ; i++ )
				{
					Element fromInstanceElement = new Element( FROM_INSTANCE_TAG );

					Element instance = new Element( "instance" );
					instance = instance.setText( java.lang.Long.toString( @event.getFrom( agents[ i ] ) ) );

					fromInstanceElement.addContent( instance );

					Element agentAttributeElement = AgentAttributeXml.toElement( agents[ i ] );
					if ( agentAttributeElement != null )
					{
						fromInstanceElement.addContent( agentAttributeElement );
					}
					else
					{
						// If one agent cannot be converted, the whole element is dropped, even
						// though earlier FromInstance entries were already appended to root.
						return null;
					}

					root.addContent( fromInstanceElement );
				}
			}

			return root;
		}

		/// <summary>
		/// Creates a TransitionSynchronizedActionEvent from a given XML structure.
		/// </summary>
		/// <param name="elements">The XML structure to use.</param>
		/// <returns> A new TransitionSynchronizedActionEvent with the given information.  </returns>
		protected internal static TransitionSynchronizedActionEvent createTransitionSynchronizedActionEvent( Element root )
		{
			String name = root.getName();

			if ( CREATE_SCENE_EVENT_TAG.Equals( name ) )
			{
				return createCreateNodeEvent( root );
			}
			else if ( ENTER_AGENTS_EVENT_TAG.Equals( name ) )
			{
				return createEnterAgentsEvent( root );
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Adds the "from" info to a <link>TransitionSynchronizedActionEvent</link> instance
		/// by extracting the information from a given XML <link>Element</link>.
		/// </summary>
		/// <param name="element">An <link>Element</link> with the <tt>from</tt> information of the <link>Action</link>.</param> 
		/// <param name="event">An <link>TransitionSynchronizedActionEvent</link> to set the <tt>from</tt>.</param>
		/// <returns><tt>true</tt> if the operation was successful or <tt>false</tt> if it failed.</returns>
		public static bool setFromAgentInstance( Element root , TransitionSynchronizedActionEvent @event )
		{
			if ( root == null || @event == null )
			{
				return false;
			}

			// With no FromInstance children this loop does nothing and the call succeeds, leaving
			// the event with no agents.
			Iterator fromInstanceElements = root.getChildren( FROM_INSTANCE_TAG ).iterator();
			while ( fromInstanceElements.hasNext() )
			{
				Element fromInstanceElement = ( Element ) fromInstanceElements.next();

				AgentAttribute attribute = AgentAttributeXml.toAgentAttribute( fromInstanceElement.getChild( "AgentAttribute" ) );
				if ( attribute == null )
				{
					return false;
				}

				long instance;
				try
				{
					// A missing instance child gives null text, and parsing it throws
					// NumberFormatException, so that case also returns false.
					instance = java.lang.Long.parseLong( fromInstanceElement.getChildTextTrim( "instance" ) );
				}
				catch ( java.lang.NumberFormatException )
				{
					return false;
				}

				// A false from putAgent, for whatever reason the event rejects the pair, fails the
				// whole conversion.
				if ( !@event.putAgent( instance , attribute ) )
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Creates a Element (without children) from a given <link>CreateNodeEvent</link>.
		/// </summary>
		/// <param name="event">The <link>CreateNodeEvent</link> to convert into an Element.</param>
		/// <returns>An Element representing the given Action or <code>null</code> if could not be created or is invalid.</returns>
		protected internal static Element createElement( CreateNodeEvent @event )
		{
			Element element = new Element( CREATE_SCENE_EVENT_TAG );

			// Set the attributes
			String nodeName = @event.getNodeName();

			if ( nodeName != null )
			{
				// Node name and type are stored as attributes. On reading, a missing attribute
				// comes back as null.
				element.setAttribute( NODE_NAME , nodeName );
			}

			String nodeType = @event.getNodeTypeName();
			if ( nodeType != null )
			{
				element.setAttribute( NODE_TYPE_NAME , nodeType );
			}

			java.util.Map initialPropertyValues = @event.getInitialPropertyValues();
			if ( initialPropertyValues != null )
			{
				MELBEVANModelFactories model = MELBEVANModelFactoriesImpl.getMELBEVANModelFactories();
				XMLEIDEModelFormatterFactory xmlMELBEVANModelFormatterFactory = new XMLEIDEModelFormatterFactory(model);
				XMLInstanceFormatter xmlInstanceFormatter = xmlMELBEVANModelFormatterFactory.getXMLInstanceFormatter();

				try
				{
					// Each map entry becomes a Poperty element named by its key and wrapping one
					// formatted instance. The reader uses the same constant, so both sides change
					// together.
					Iterator iter = initialPropertyValues.keySet().iterator();
					while ( iter.hasNext() )
					{
						String name = ( String ) iter.next();
						Element propertyElement = new Element( PROPERTY_TAG );
						propertyElement.setAttribute( PROPERTY_NAME , name );

						Object instance = initialPropertyValues.get( name );
						propertyElement.addContent( xmlInstanceFormatter.toElement( instance ) );
						element.addContent( propertyElement );
					}
				}
				catch ( java.lang.IllegalArgumentException )
				{
					return null;
				}
			}

			return element;
		}

		/// <summary>
		/// Creates a Element (without children) from a given <link>EnterAgentsEvent</link>.
		/// </summary>
		/// <param name="event">The <link>EnterAgentsEvent</link> to convert into an Element.</param>
		/// <returns>An Element representing the given Action or <code>null</code> if could not be created or is invalid.</returns>
		protected internal static Element createElement( EnterAgentsEvent @event )
		{
			Element element = new Element( ENTER_AGENTS_EVENT_TAG );

			// Do we have a scene to inform?
			ConversationAttribute scene = @event.getScene();
			// A null scene writes no Scene element, and the reader then leaves the scene unset.
			if ( scene != null )
			{
				Element sceneElement = new Element( SCENE_TAG );
				Element conversationAttributeElement = ConversationAttributeXml.toElement( scene );

				if ( conversationAttributeElement != null )
				{
					sceneElement.addContent( conversationAttributeElement );
					element.addContent( sceneElement );
				}
				else
				{
					return null;
				}
			}

			return element;
		}

		/// <summary>
		/// Creates a <link>CreateNodeEvent</link> from a given <link>Element</link>.
		/// </summary>
		/// <param name="root">The Element to convert into an <link>CreateNodeEvent</link>.</param>
		/// <returns>The <link>CreateNodeEvent</link> from the root Element.</returns>
		protected internal static CreateNodeEvent createCreateNodeEvent( Element root )
		{
			DefaultCreateNodeEvent createScene;
			//ONLY the createSceneEventTag is supported
			if ( !CREATE_SCENE_EVENT_TAG.Equals( root.getName() ) )
			{
				return null;
			}
			else
			{
				createScene = new DefaultCreateNodeEvent( null , new Hashtable() , null , null, null);
			}

			// The node name and type come from attributes, so either one is null when its
			// attribute is absent.
			createScene.setNodeName( root.getAttributeValue( NODE_NAME ) );
			createScene.setNodeTypeName( root.getAttributeValue( NODE_TYPE_NAME ) );
			List propertyElements = root.getChildren( PROPERTY_TAG );

			// The initial property map is replaced only when at least one Poperty element exists.
			// Otherwise the Hashtable passed to the constructor stays in place.
			if ( !propertyElements.isEmpty() )
			{
				MELBEVANModelFactories model = MELBEVANModelFactoriesImpl.getMELBEVANModelFactories();
				XMLEIDEModelFormatterFactory xmlMELBEVANModelFormatterFactory = new XMLEIDEModelFormatterFactory( model );
				XMLInstanceFormatter xmlInstanceFormatter = xmlMELBEVANModelFormatterFactory.getXMLInstanceFormatter();

				HashMap map = new HashMap();
				// The map is attached before it is filled, so entries put below are seen through
				// the event.
				createScene.setInitialPropertyValues( map );

				try
				{
					int size = propertyElements.size();
					for ( int i = 0; i < size; i++ )
					{
						Element propertyElement = ( Element ) propertyElements.get( i );
						String name = propertyElement.getAttributeValue( PROPERTY_NAME );
						// Only the first child of each Poperty element is read as its value. A
						// repeated name overwrites the earlier value in the map.
						Element instanceElement = ( Element ) propertyElement.getChildren().get( 0 );
						Object instance = xmlInstanceFormatter.toInstance( instanceElement );
						map.put( name , instance );
					}
				}
				catch ( java.lang.IllegalArgumentException )
				{
					return null;
				}
			}
			return createScene;
		}

		/// <summary>
		/// Creates a <link>EnterAgentsEvent</link> from a given <link>Element</link>.
		/// </summary>
		/// <param name="root">The Element to convert into an <link>EnterAgentsEvent</link>.</param>
		/// <returns>The <link>EnterAgentsEvent</link> from the root Element.</returns>
		protected internal static EnterAgentsEvent createEnterAgentsEvent( Element root )
		{
			// Agents are not read here; setFromAgentInstance adds them afterwards from the
			// FromInstance elements.
			DefaultEnterAgentsEvent enter = new DefaultEnterAgentsEvent(null, new Hashtable(), null);

			//get the scene.
			Element sceneElement = root.getChild( SCENE_TAG );
			// A Scene element without a readable ConversationAttribute fails the event instead of
			// leaving the scene unset.
			if ( sceneElement != null )
			{
				ConversationAttribute scene = ConversationAttributeXml.toConversationAttribute( sceneElement.getChild( "ConversationAttribute" ) );
				if ( scene == null )
				{
					return null;
				}
				enter.setScene( scene );
			}

			return enter;
		}
	}
}
