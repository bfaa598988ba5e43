    namespace es.quatavan.welvinia.melbevan.common.formatters
{

    using JDOMException = org.jdom.JDOMException;


	using AgentConjunction = es.quatavan.welvinia.melbevan.common.model.AgentConjunction;
	using AgentVariable = es.quatavan.welvinia.melbevan.common.model.AgentVariable;
	using ElectronicInstitution = es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution;
	using FinalNode = es.quatavan.welvinia.melbevan.common.model.FinalNode;
	using InitialNode = es.quatavan.welvinia.melbevan.common.model.InitialNode;
	using MultipleProtocolNode = es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode;
	using PerformativeStructureArc = es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc;
	using PerformativeStructure = es.quatavan.welvinia.melbevan.common.model.PerformativeStructure;
	using ProtocolNode = es.quatavan.welvinia.melbevan.common.model.ProtocolNode;
	using ProtocolNodeType = es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType;
	using ProtocolToTransitionArc = es.quatavan.welvinia.melbevan.common.model.ProtocolToTransitionArc;
	using PSComponentFactory = es.quatavan.welvinia.melbevan.common.model.PSComponentFactory;
	using PSComponent = es.quatavan.welvinia.melbevan.common.model.PSComponent;
	using Role = es.quatavan.welvinia.melbevan.common.model.Role;
	using SceneType = es.quatavan.welvinia.melbevan.common.model.SceneType;
	using Type = es.quatavan.welvinia.melbevan.common.model.Type;
	using TransitionNode = es.quatavan.welvinia.melbevan.common.model.TransitionNode;
	using TransitionToProtocolArc = es.quatavan.welvinia.melbevan.common.model.TransitionToProtocolArc;
	using DFComponentFactory = es.quatavan.welvinia.melbevan.common.model.DFComponentFactory;
	using EIComponentFactory = es.quatavan.welvinia.melbevan.common.model.EIComponentFactory;
	using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;

    using Element = org.jdom.Element;
    using IKVM.Attributes;


	/// <summary>
	/// Formatter from/to XML/Element objects of MELBEVAN PSComponent model.
	/// <para>
	///   2006/06/12 New class
	/// </para><para>
	///   2006/08/30 Fix addAgentConjunctions()
	/// </para><para>
	///   2006/09/14 Remove all setters of viewers list variables.
	/// </para> 
	/// </summary>
	public class XMLPSComponentFormatter : DefaultXMLModelFormatter
	{
		protected internal PerformativeStructure performativeStructure;
		protected internal ElectronicInstitution eInstitution;

		/// <summary>
		/// Build a new formatter for the given Performative Structure and
		/// Electronic Institution and factory of formatters and properties.
		/// </summary>
		/// <param name="performativeStructure"> the Performative Structure </param>
		/// <param name="eInstitution"> the Electronic Institution </param>
		/// <param name="formatterFactory"> the XMLEIDEModelFormatter factory </param>
		/// <exception cref="java.lang.IllegalArgumentException"> if the formatter is
		/// build with null formatterFactory </exception>
		public XMLPSComponentFormatter(PerformativeStructure performativeStructure,
            ElectronicInstitution eInstitution, XMLEIDEModelFormatterFactory formatterFactory) : base(
			formatterFactory)
		{
			setPerformativeStructure(performativeStructure);
			setElectronicInstitution(eInstitution);
		}

		public virtual void setPerformativeStructure(PerformativeStructure performativeStructure)
		{
			this.performativeStructure = performativeStructure;
		}

		public virtual void setElectronicInstitution(ElectronicInstitution eInstitution)
		{
			this.eInstitution = eInstitution;
		}

		/// <summary>
		/// Returns the Element (XML) representation of this PSComponent. </summary>
		/// <exception cref="java.lang.IllegalArgumentException"> if the component is null or
		/// its type is unknown </exception>
		public virtual Element toElement(PSComponent component)
		{
			// Dispatch is by runtime type, in this order. A component of none of these kinds
			// throws with the component shown in the message.
			if (component == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_PS_COMPONENT"));
			}
			else if (component is TransitionNode)
			{
				return toElement((TransitionNode) component);
			}
			else if (component is InitialNode)
			{
				return toElement((InitialNode) component);
			}
			else if (component is FinalNode)
			{
				return toElement((FinalNode) component);
			}
			else if (component is MultipleProtocolNode)
			{
				return toElement((MultipleProtocolNode) component);
			}
			else if (component is ProtocolToTransitionArc)
			{
				return toElement((ProtocolToTransitionArc) component);
			}
			else if (component is TransitionToProtocolArc)
			{
				return toElement((TransitionToProtocolArc) component);
			}
			else if (component is AgentVariable)
			{
				return toElement((AgentVariable) component);
			}
			throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_PS_COMPONENT", new object[]{component}));
		}

		/// <summary>
		/// Returns true if the given Element corresponds (with its tags) to
		/// some PS Component. </summary>
		/// <returns> true if the Element is a 'PSComponentType'. false, in other case </returns>
		/// <seealso cref= #toPSComponent(Element) </seealso>
		public virtual bool isPSComponentElement(Element element)
		{
			if (element == null)
			{
				return false;
			}
			else
			{
				// This must list the same tags that toPSComponent dispatches on, so that a true
				// result here means the conversion will not throw for an unknown tag.
				return equalsElementName(element, "TRANSITION_NODE_TAG") || equalsElementName(element, "INITIAL_NODE_TAG") || equalsElementName(element, "FINAL_NODE_TAG") || equalsElementName(element, "MULTIPLE_PROTOCOL_NODE_TAG") || equalsElementName(element, "PROTOCOL_TO_TRANSITION_ARC_TAG") || equalsElementName(element, "TRANSITION_TO_PROTOCOL_ARC_TAG") || equalsElementName(element, "AGENT_VARIABLE_TAG");
			}
		}

		/// <summary>
		/// Returns some PS Component from its Element (XML) representation </summary>
		/// <param name="element"> of the component </param>
		/// <returns> some PS Component, from the element </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the given element is
		///  null or not represents any PSComponent </exception>
		/// <seealso cref= #isPSComponentElement(Element) </seealso>
		public virtual PSComponent toPSComponent(Element element)
		{
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			else if (equalsElementName(element, "TRANSITION_NODE_TAG"))
			{
				return toTransitionNode(element);
			}
			else if (equalsElementName(element, "INITIAL_NODE_TAG"))
			{
				return toInitialNode(element);
			}
			else if (equalsElementName(element, "FINAL_NODE_TAG"))
			{
				return toFinalNode(element);
			}
			else if (equalsElementName(element, "MULTIPLE_PROTOCOL_NODE_TAG"))
			{
				return toMultipleProtocolNode(element);
			}
			else if (equalsElementName(element, "PROTOCOL_TO_TRANSITION_ARC_TAG"))
			{
				return toProtocolToTransitionArc(element);
			}
			else if (equalsElementName(element, "TRANSITION_TO_PROTOCOL_ARC_TAG"))
			{
				return toTransitionToProtocolArc(element);
			}
			else if (equalsElementName(element, "AGENT_VARIABLE_TAG"))
			{
				return toAgentVariable(element);
			}
			throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_ELEMENT", new object[]{element}));
		}

		/// <summary>
		/// Returns the Element representation of a Transition Node </summary>
		/// <exception cref="java.lang.IllegalArgumentException"> if the transitionNode is null </exception>
		public virtual Element toElement(TransitionNode transitionNode)
		{
			if (transitionNode == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_PS_COMPONENT"));
			}
			Element transElem = buildElement("TRANSITION_NODE_TAG");

			setAttributeValue(transElem, "NAME_ATTRIBUTE", transitionNode.getName());
			if (transitionNode.getTextDescription() != null)
			{
				transElem.addContent(buildElement("DESCRIPTION_TAG", transitionNode.getTextDescription()));
			}
			// Transition type 0 writes no TYPE attribute, and toTransitionNode sets no type when
			// the attribute is absent, so the round trip keeps 0 only when the node starts with
			// that value. Values above 3 are rejected here.
			switch (transitionNode.getTransitionType())
			{
				case 0:
					break;
				case 1:
					setAttributeValue(transElem, "TYPE_ATTRIBUTE", properties.getValue("OR"));
					break;
				case 2:
					setAttributeValue(transElem, "TYPE_ATTRIBUTE", properties.getValue("AND"));
					break;
				case 3:
					setAttributeValue(transElem, "TYPE_ATTRIBUTE", properties.getValue("ORX"));
					break;
				default:
					throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_TRANSITION_TYPE", new object[]{
						new java.lang.Integer(transitionNode.getTransitionType())}));
			}
			return transElem;
		}

		/// <summary>
		/// Returns the Element representation of a Initial Node </summary>
		/// <exception cref="java.lang.IllegalArgumentException"> if the initialNode is null </exception>
		public virtual Element toElement(InitialNode initialNode)
		{
			if (initialNode == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_PS_COMPONENT"));
			}
			Element initialElem = buildElement("INITIAL_NODE_TAG");

			setAttributeValue(initialElem, "NAME_ATTRIBUTE", initialNode.getName());
			if (initialNode.getTextDescription() != null)
			{
				initialElem.addContent(buildElement("DESCRIPTION_TAG", initialNode.getTextDescription()));
			}
			return initialElem;
		}

		/// <summary>
		/// Returns the Element representation of a Final Node </summary>
		/// <exception cref="java.lang.IllegalArgumentException"> if the finalNode is null </exception>
		public virtual Element toElement(FinalNode finalNode)
		{
			if (finalNode == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_PS_COMPONENT"));
			}
			Element finalElem = buildElement("FINAL_NODE_TAG");

			setAttributeValue(finalElem, "NAME_ATTRIBUTE", finalNode.getName());
			if (finalNode.getTextDescription() != null)
			{
				finalElem.addContent(buildElement("DESCRIPTION_TAG", finalNode.getTextDescription()));
			}
			return finalElem;
		}

		/// <summary>
		/// Returns the Element representation of a MultipleProtocolNode </summary>
		/// <param name="node"> the MultipleProtocolNode </param>
		/// <returns> the Element representation </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the node is null or is 
		/// a MultipleProtocolNode with an unknown ProtocolNodeType </exception>
		public virtual Element toElement(MultipleProtocolNode node)
		{
			if (node == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_PS_COMPONENT"));
			}
			Element nodeElem = buildElement("MULTIPLE_PROTOCOL_NODE_TAG");

			setAttributeValue(nodeElem, "NAME_ATTRIBUTE", node.getName());
			string description = node.getTextDescription();
			if (description != null)
			{
				nodeElem.addContent(buildElement("DESCRIPTION_TAG", description));
			}
            java.util.List types = node.getNodeTypes();
			if (types != null && !types.isEmpty())
			{
				// The list is locked during iteration so that code which also locks the list
				// cannot change it while it is being written out.
				lock (types)
				{
					int size = types.size();
					for (int i = 0; i < size; i++)
					{
						ProtocolNodeType type = (ProtocolNodeType) types.get(i);
						if (type is SceneType)
						{
							Element typeElem = buildElement("NODE_SCENE_TYPE");
							string refAttr = ((SceneType) type).getName();
							if (refAttr != null)
							{
								setAttributeValue(typeElem, "NODE_REF_ATTRIBUTE", refAttr);
							}
							else
							{
								// A scene or structure type with no name cannot be written as a
								// reference, so the node is rejected instead of writing a
								// reference that cannot be resolved.
								throw new java.lang.IllegalArgumentException(properties.getValue("NULL_PROTOCOL_NODE_TYPE"));
							}
							nodeElem.addContent(typeElem);
						}
						else if (type is PerformativeStructure)
						{
							Element typeElem = buildElement("NODE_PERFORMATIVE_STRUCTURE");
							string refAttr = ((PerformativeStructure) type).getName();
							if (refAttr != null)
							{
								setAttributeValue(typeElem, "NODE_REF_ATTRIBUTE", refAttr);
							}
							else
							{
								throw new java.lang.IllegalArgumentException(properties.getValue("NULL_PROTOCOL_NODE_TYPE"));
							}
							nodeElem.addContent(typeElem);
						}
						else
						{
							throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_PROTOCOL_NODE_TYPE", new object[]
								{type}));
						}
					}
				}
			}
			// This is always written, so reading sets the flag explicitly for output from this
			// method. When the attribute is absent on reading, the node keeps its current value.
			setAttributeValue(nodeElem, "MULTIPLE_ATTRIBUTE", java.lang.Boolean.toString(node.isMultipleInstanciable()));

			ProtocolNodeType staticType = node.getStaticNodeType();
			if (staticType != null)
			{
				string staticRef = staticType.getName();
				if (staticRef == null)
				{
					throw new java.lang.IllegalArgumentException(properties.getValue("NULL_PROTOCOL_NODE_TYPE"));
				}
				// Only the name is written. toMultipleProtocolNode resolves it against the node's
				// own type list first.
				setAttributeValue(nodeElem, "STATIC_REF_ATTRIBUTE", staticRef);
			}
			Ontology ontology = null;
			// Without a structure or a dialogical framework, a null ontology is passed to the type
			// formatter factory. Reading uses the same rule, so properties are written and read
			// with the same formatter.
			if (performativeStructure != null && performativeStructure.getDialogicalFramework() != null)
			{
				ontology = performativeStructure.getDialogicalFramework().getOntology();
			}
			XMLTypeFormatter formatter = formatterFactory.getXMLTypeFormatter(ontology);
			formatter.addPropertiesToElement(nodeElem, node);
			string timerTime = node.getTimerTimeExpression();
			if (timerTime != null)
			{
				nodeElem.addContent(buildElement("TIMER_TIME_TAG", timerTime));
			}
			addConstraints(nodeElem, node.getTimerConstraints());
			addActions(nodeElem, node.getTimerActions());
			return nodeElem;
		}

		/// <summary>
		/// Returns the Element representation of a ProtocolToTransitionArc </summary>
		/// <param name="protocolToTransitionArc"> the ProtocolToTransitionArc </param>
		/// <returns> the Element representation </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the node is null or 
		/// its protocolNode is an unknown ProtocolNodeType </exception>
		public virtual Element toElement(ProtocolToTransitionArc protocolToTransitionArc)
		{
			if (protocolToTransitionArc == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_PS_COMPONENT"));
			}
			Element arcElem = buildElement("PROTOCOL_TO_TRANSITION_ARC_TAG");

			setAttributeValue(arcElem, "NAME_ATTRIBUTE", protocolToTransitionArc.getName());
			ProtocolNode sourceProtocol = protocolToTransitionArc.getSourceProtocol();
			if (sourceProtocol != null)
			{
				if (sourceProtocol.getName() != null)
				{
					setAttributeValue(arcElem, "SOURCE_ATTRIBUTE", sourceProtocol.getName());
				}
				else
				{
					// A source protocol with a null name is written as an empty name so the type
					// attribute still has a partner. On reading, the empty name is searched for
					// like any other name and does not create a fresh node each time.
					setAttributeValue(arcElem, "SOURCE_ATTRIBUTE", "");
				}
				// The source type is needed on reading to choose the kind of protocol node to
				// build. Without it, toProtocolToTransitionArc leaves the source unset even when
				// the name is present.
				setAttributeValue(arcElem, "SOURCE_TYPE_ATTRIBUTE", getProtocolNodeType(sourceProtocol));
			}
			TransitionNode targetTransition = protocolToTransitionArc.getTargetTransition();
			if (targetTransition != null)
			{
				if (targetTransition.getName() != null)
				{
					setAttributeValue(arcElem, "TARGET_ATTRIBUTE", targetTransition.getName());
				}
				else
				{
					setAttributeValue(arcElem, "TARGET_ATTRIBUTE", "");
				}
			}
			addAgentConjunctions(arcElem, protocolToTransitionArc);
			return arcElem;
		}

		/// <summary>
		/// Returns the Element representation of a TransitionToProtocolArc </summary>
		/// <param name="transitionToProtocolArc"> the TransitionToProtocolArc </param>
		/// <returns> the Element representation </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the node is null or 
		/// its destinationMode is an unknown DestinationMode or its protocolNode is
		/// an unknown ProtocolNodeType </exception>
		public virtual Element toElement(TransitionToProtocolArc transitionToProtocolArc)
		{
			if (transitionToProtocolArc == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_PS_COMPONENT"));
			}
			Element arcElem = buildElement("TRANSITION_TO_PROTOCOL_ARC_TAG");

			setAttributeValue(arcElem, "NAME_ATTRIBUTE", transitionToProtocolArc.getName());
			// Destination mode 0 writes no attribute. Modes 1 to 4 map to NEW, ONE, SOME and ALL,
			// the same order toTransitionToProtocolArc reads back.
			switch (transitionToProtocolArc.getDestinationMode())
			{
				case 0:
					break;
				case 1:
					setAttributeValue(arcElem, "DESTINATION_MODE_ATTRIBUTE", properties.getValue("NEW"));
					break;
				case 2:
					setAttributeValue(arcElem, "DESTINATION_MODE_ATTRIBUTE", properties.getValue("ONE"));
					break;
				case 3:
					setAttributeValue(arcElem, "DESTINATION_MODE_ATTRIBUTE", properties.getValue("SOME"));
					break;
				case 4:
					setAttributeValue(arcElem, "DESTINATION_MODE_ATTRIBUTE", properties.getValue("ALL"));
					break;
				default:
					throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_DESTINATION_MODE", new object[]
						{new java.lang.Integer(transitionToProtocolArc.getDestinationMode())}));
			}
			TransitionNode sourceTransition = transitionToProtocolArc.getSourceTransition();
			if (sourceTransition != null)
			{
				if (sourceTransition.getName() != null)
				{
					setAttributeValue(arcElem, "SOURCE_ATTRIBUTE", sourceTransition.getName());
				}
				else
				{
					setAttributeValue(arcElem, "SOURCE_ATTRIBUTE", "");
				}
			}
			ProtocolNode targetProtocol = transitionToProtocolArc.getTargetProtocol();
			if (targetProtocol != null)
			{
				if (targetProtocol.getName() != null)
				{
					setAttributeValue(arcElem, "TARGET_ATTRIBUTE", targetProtocol.getName());
				}
				else
				{
					setAttributeValue(arcElem, "TARGET_ATTRIBUTE", "");
				}
				setAttributeValue(arcElem, "TARGET_TYPE_ATTRIBUTE", getProtocolNodeType(targetProtocol));
			}
			addAgentConjunctions(arcElem, transitionToProtocolArc);
			return arcElem;
		}

		/// <summary>
		/// Returns the Element representation of a AgentVariable </summary>
		/// <exception cref="java.lang.IllegalArgumentException"> if the agentVariable is null </exception>
		public virtual Element toElement(AgentVariable agentVariable)
		{
			if (agentVariable == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_PS_COMPONENT"));
			}
			Element agentVariableElem = buildElement("AGENT_VARIABLE_TAG");

			setAttributeValue(agentVariableElem, "NAME_ATTRIBUTE", agentVariable.getName());
			if (agentVariable.getRole() != null)
			{
				if (agentVariable.getRole().getName() != null)
				{
					setAttributeValue(agentVariableElem, "ROLE_ATTRIBUTE", agentVariable.getRole().getName());
				}
				else
				{
					setAttributeValue(agentVariableElem, "ROLE_ATTRIBUTE", "");
				}
			}
			return agentVariableElem;
		}

		/// <summary>
		/// Returns a transition node from its Element (XML) representation </summary>
		/// <param name="element"> of the node </param>
		/// <returns> the created transition node </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the element is null </exception>
		public virtual TransitionNode toTransitionNode(Element element)
		{
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			if (!equalsElementName(element, "TRANSITION_NODE_TAG"))
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNEXPECTED_ELEMENT", new object[]{properties.getValue("TRANSITION_NODE_TAG"), element.getName()}));
			}

			// The node may be an existing one from the structure. Its description is overwritten,
			// and set to null when there is no DESCRIPTION child.
			TransitionNode transitionNode = buildTransitionNode(getAttributeValue(element, "NAME_ATTRIBUTE"));
			transitionNode.setTextDescription(getChildTextTrim(element, "DESCRIPTION_TAG"));
			string type = getAttributeValue(element, "TYPE_ATTRIBUTE");
			// These three names must stay in step with the switch in toElement(TransitionNode): OR
			// is 1, AND is 2, ORX is 3. Any other non-null value throws, and a missing attribute
			// leaves the type as the node already had it, which may be a reused node's earlier
			// type.
			if (equalsToProperty("OR", type))
			{
				transitionNode.setTransitionType(1);
			}
			else if (equalsToProperty("AND", type))
			{
				transitionNode.setTransitionType(2);
			}
			else if (equalsToProperty("ORX", type))
			{
				transitionNode.setTransitionType(3);
			}
			else if (type != null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_TRANSITION_NODE_TYPE_ATTRIBUTE", new object[]
							{type}));
			}
			return transitionNode;
		}

		/// <summary>
		/// Returns a initial node from its Element (XML) representation </summary>
		/// <param name="element"> of the node </param>
		/// <returns> the created initial node </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the element is null </exception>
		public virtual InitialNode toInitialNode(Element element)
		{
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			if (!equalsElementName(element, "INITIAL_NODE_TAG"))
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNEXPECTED_ELEMENT", new object[]{properties.getValue("INITIAL_NODE_TAG"), element.getName()}));
			}

			InitialNode initialNode = buildInitialNode(getAttributeValue(element, "NAME_ATTRIBUTE"));
			initialNode.setTextDescription(getChildTextTrim(element, "DESCRIPTION_TAG"));
			return initialNode;
		}

		/// <summary>
		/// Returns a final node from its Element (XML) representation </summary>
		/// <param name="element"> of the node </param>
		/// <returns> the created final node </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the element is null </exception>
		public virtual FinalNode toFinalNode(Element element)
		{
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			if (!equalsElementName(element, "FINAL_NODE_TAG"))
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNEXPECTED_ELEMENT", new object[]{properties.getValue("FINAL_NODE_TAG"), element.getName()}));
			}

			FinalNode finalNode = buildFinalNode(getAttributeValue(element, "NAME_ATTRIBUTE"));
			finalNode.setTextDescription(getChildTextTrim(element, "DESCRIPTION_TAG"));
			return finalNode;
		}

		/// <summary>
		/// Returns some MultipleProtocolNode from its Element (XML) representation </summary>
		/// <param name="element"> of the node </param>
		/// <returns> some MultipleProtocolNode, from the element </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the given element is
		///  null </exception>
		/// <seealso cref= #isPSComponentElement(Element) </seealso>
		public virtual MultipleProtocolNode toMultipleProtocolNode(Element element)
		{
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			if (!equalsElementName(element, "MULTIPLE_PROTOCOL_NODE_TAG"))
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNEXPECTED_ELEMENT", new object[]{
					properties.getValue("MULTIPLE_PROTOCOL_NODE_TAG"), element.getName()}));
			}

			MultipleProtocolNode multipleNode = buildMultipleProtocolNode(getAttributeValue(element, "NAME_ATTRIBUTE"));
			multipleNode.setTextDescription(getChildTextTrim(element, "DESCRIPTION_TAG"));
            java.util.List types = new java.util.ArrayList(0);
			// All scene types come before all structure types in the rebuilt list, whatever their
			// order in the XML. Output from toElement keeps its order only when the original list
			// already had them grouped that way.
			java.util.List typeElems = getChildren(element, "NODE_SCENE_TYPE");
			int size = typeElems.size();
			for (int i = 0; i < size; i++)
			{
				Element typeElem = (Element) typeElems.get(i);
				string refAttr = getAttributeValue(typeElem, "NODE_REF_ATTRIBUTE");
				SceneType sceneType = buildSceneType(refAttr);
				types.add(sceneType);
			}
			typeElems = getChildren(element, "NODE_PERFORMATIVE_STRUCTURE");
			size = typeElems.size();
			for (int i = 0; i < size; i++)
			{
				Element typeElem = (Element) typeElems.get(i);
				string refAttr = getAttributeValue(typeElem, "NODE_REF_ATTRIBUTE");
				PerformativeStructure ps = buildPerformativeStructure(refAttr);
				types.add(ps);
			}
			// An element with no scene or performative structure children gives a null type list
			// rather than an empty one, matching toElement, which writes no type children for a
			// null or empty list.
			if (!types.isEmpty())
			{
				multipleNode.setNodeTypes(types);
			}
			else
			{
				multipleNode.setNodeTypes(null);
			}
			string multipleAttr = getAttributeValue(element, "MULTIPLE_ATTRIBUTE");
			if (multipleAttr != null)
			{
				multipleNode.setMultipleInstanciable(java.lang.Boolean.parseBoolean(multipleAttr));
			}
			string staticRef = getAttributeValue(element, "STATIC_REF_ATTRIBUTE");
			if (staticRef != null)
			{
				// The static type is looked up first among the node types just read, so it refers
				// to the same object. Only when no listed type has that name is a scene type built
				// or reused from the institution, which means a static reference to a performative
				// structure not listed as a node type comes back as a scene type.
				ProtocolNodeType staticType = multipleNode.getNodeType(staticRef);
				if (staticType == null)
				{
					staticType = buildSceneType(staticRef);
				}
				multipleNode.setStaticNodeType(staticType);
			}

			Ontology ontology = null;
			if (performativeStructure != null && performativeStructure.getDialogicalFramework() != null)
			{
				ontology = performativeStructure.getDialogicalFramework().getOntology();
			}
			XMLTypeFormatter formatter = formatterFactory.getXMLTypeFormatter(ontology);
			formatter.extractPropertiesFromElement(element, multipleNode);
			// The timer lists are replaced, and set to null when there are no children, so a
			// reused node loses its earlier timer values.
			multipleNode.setTimerTimeExpression(getChildTextTrim(element, "TIMER_TIME_TAG"));
			multipleNode.setTimerConstraints(extractConstraints(element));
			multipleNode.setTimerActions(extractActions(element));
			return multipleNode;
		}

		/// <summary>
		/// Returns some ProtocolToTransitionArc from its Element (XML) representation </summary>
		/// <param name="element"> of the arc </param>
		/// <returns> some ProtocolToTransitionArc, from the element </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the given element is
		///  null </exception>
		/// <seealso cref= #isPSComponentElement(Element) </seealso>
		public virtual ProtocolToTransitionArc toProtocolToTransitionArc(Element element)
		{
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			if (!equalsElementName(element, "PROTOCOL_TO_TRANSITION_ARC_TAG"))
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNEXPECTED_ELEMENT", new object[]{
					properties.getValue("PROTOCOL_TO_TRANSITION_ARC_TAG"), element.getName()}));
			}

			ProtocolToTransitionArc ptArc = buildProtocolToTransitionArc(getAttributeValue(element, "NAME_ATTRIBUTE"));
			string sourceType = getAttributeValue(element, "SOURCE_TYPE_ATTRIBUTE");
			// The source is restored only when its type attribute is present, because the type
			// decides which builder runs. A source name without a type is ignored.
			if (sourceType != null)
			{
				ptArc.setSourceProtocol(buildProtocolNode(sourceType, getAttributeValue(element, "SOURCE_ATTRIBUTE")));
			}
			string target = getAttributeValue(element, "TARGET_ATTRIBUTE");
			if (target != null)
			{
				// The target transition is resolved by name within the same structure, and is
				// created and added there if it is not already present.
				ptArc.setTargetTransition(buildTransitionNode(target));
			}
			extractAgentConjunctions(element, ptArc);
			return ptArc;
		}

		/// <summary>
		/// Returns some TransitionToProtocolArc from its Element (XML) representation </summary>
		/// <param name="element"> of the arc </param>
		/// <returns> some TransitionToProtocolArc, from the element </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the given element is
		///  null </exception>
		/// <seealso cref= #isPSComponentElement(Element) </seealso>
		public virtual TransitionToProtocolArc toTransitionToProtocolArc(Element element)
		{
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			if (!equalsElementName(element, "TRANSITION_TO_PROTOCOL_ARC_TAG"))
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNEXPECTED_ELEMENT", new object[]{
					properties.getValue("TRANSITION_TO_PROTOCOL_ARC_TAG"), element.getName()}));
			}

			TransitionToProtocolArc ttArc = buildTransitionToProtocolArc(getAttributeValue(element, "NAME_ATTRIBUTE"));
			string destModeAttr = getAttributeValue(element, "DESTINATION_MODE_ATTRIBUTE");
			// An absent attribute leaves the mode unchanged. For a reused arc, that means its
			// earlier mode is kept, not reset to 0.
			if (equalsToProperty("NEW", destModeAttr))
			{
				ttArc.setDestinationMode(1);
			}
			else if (equalsToProperty("ONE", destModeAttr))
			{
				ttArc.setDestinationMode(2);
			}
			else if (equalsToProperty("SOME", destModeAttr))
			{
				ttArc.setDestinationMode(3);
			}
			else if (equalsToProperty("ALL", destModeAttr))
			{
				ttArc.setDestinationMode(4);
			}
			else if (destModeAttr != null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue(
					"UNKNOWN_DESTINATION_MODE_ATTRIBUTE", new object[]{destModeAttr}));
			}
			string source = getAttributeValue(element, "SOURCE_ATTRIBUTE");
			if (source != null)
			{
				ttArc.setSourceTransition(buildTransitionNode(source));
			}
			string targetType = getAttributeValue(element, "TARGET_TYPE_ATTRIBUTE");
			// As with the source of the other arc kind, the target protocol is rebuilt only when
			// its type attribute is present.
			if (targetType != null)
			{
				ttArc.setTargetProtocol(buildProtocolNode(targetType, getAttributeValue(element, "TARGET_ATTRIBUTE")));
			}
			extractAgentConjunctions(element, ttArc);
			return ttArc;
		}

		/// <summary>
		/// Returns some AgentVariable from its Element (XML) representation </summary>
		/// <param name="element"> of the variable </param>
		/// <returns> some AgentVariable, from the element </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the given element is
		///  null </exception>
		/// <seealso cref= #isPSComponentElement(Element) </seealso>
		public virtual AgentVariable toAgentVariable(Element element)
		{
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			if (!equalsElementName(element, "AGENT_VARIABLE_TAG"))
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNEXPECTED_ELEMENT", new object[]{properties.getValue("AGENT_VARIABLE_TAG"), element.getName()}));
			}

			AgentVariable agentVariable = buildAgentVariable(getAttributeValue(element, "NAME_ATTRIBUTE"), getAttributeValue(element, "ROLE_ATTRIBUTE"));
			return agentVariable;
		}

		/// <seealso cref= XMLEIDEModelFormatterFactory#getFactories() </seealso>
		/// <seealso cref= FactoriesManager#getPSComponentFactory() </seealso>
		public virtual PSComponentFactory getPSComponentFactory()
		{
			return formatterFactory.getFactories().getPSComponentFactory();
		}

		/// <summary>
		/// Build a new TransitionNode with the given name. If the PS contains
		/// some transitionNode with the given name, this node is returned.
		/// </summary>
		/// <param name="name"> the node name </param>
		/// <exception cref="IllegalArgumentException"> if the name is null and the
		/// transitionNode cannot be created </exception>
		protected internal virtual TransitionNode buildTransitionNode(string name)
		{
			TransitionNode node = null;
			if (name != null && performativeStructure != null)
			{
                node = (TransitionNode)searchNamed(name, typeof(TransitionNode), performativeStructure.getNodes());
			}
			// Lookup by name happens only for a non-null name, so every call with a null name
			// makes a new node. Each node built here is added to the structure's node list, so
			// reading the same element twice returns the same node rather than a duplicate.
			if (name == null || node == null)
			{
				node = getPSComponentFactory().buildTransitionNode(name);
				if (performativeStructure != null && performativeStructure.getNodes() != null)
				{
					performativeStructure.getNodes().add(node);
				}
			}
			return node;
		}

		/// <summary>
		/// Build a new InitialNode with the given name. If the PS contains
		/// some initialNode with the given name, this node is returned.
		/// </summary>
		/// <param name="name"> the node name </param>
		/// <exception cref="IllegalArgumentException"> if the name is null and the
		/// initialNode cannot be created </exception>
		protected internal virtual InitialNode buildInitialNode(string name)
		{
			InitialNode node = null;
			if (name != null && performativeStructure != null)
			{
                node = (InitialNode)searchNamed(name, typeof(InitialNode), performativeStructure.getNodes());
			}
			if (name == null || node == null)
			{
				node = getPSComponentFactory().buildInitialNode(name);
				if (performativeStructure != null && performativeStructure.getNodes() != null)
				{
					performativeStructure.getNodes().add(node);
				}
			}
			return node;
		}

		/// <summary>
		/// Build a new FinalNode with the given name. If the PS contains
		/// some finalNode with the given name, this node is returned.
		/// </summary>
		/// <param name="name"> the node name </param>
		/// <exception cref="IllegalArgumentException"> if the name is null and the
		/// finalNode cannot be created </exception>
		protected internal virtual FinalNode buildFinalNode(string name)
		{
			FinalNode node = null;
			if (name != null && performativeStructure != null)
			{
                node = (FinalNode)searchNamed(name, typeof(FinalNode), performativeStructure.getNodes());
			}
			if (name == null || node == null)
			{
				node = getPSComponentFactory().buildFinalNode(name);
				if (performativeStructure != null && performativeStructure.getNodes() != null)
				{
					performativeStructure.getNodes().add(node);
				}
			}
			return node;
		}

		/// <seealso cref= XMLEIDEModelFormatterFactory#getFactories() </seealso>
		/// <seealso cref= FactoriesManager#getEIComponentFactory() </seealso>
		public virtual EIComponentFactory getEIComponentFactory()
		{
			return formatterFactory.getFactories().getEIComponentFactory();
		}

		/// <summary>
		/// Build a new MultipleProtocolNode with the given name.
		/// If the PS contains some multipleProtocolNode with the given name,
		/// this node is returned.
		/// </summary>
		/// <param name="name"> the node name </param>
		/// <exception cref="IllegalArgumentException"> if the name is null and the
		/// node cannot be created </exception>
		protected internal virtual MultipleProtocolNode buildMultipleProtocolNode(string name)
		{
			MultipleProtocolNode node = null;
			if (name != null && performativeStructure != null)
			{
                node = (MultipleProtocolNode)searchNamed(name, typeof(MultipleProtocolNode), performativeStructure.getNodes());
			}
			if (name == null || node == null)
			{
				node = getPSComponentFactory().buildMultipleProtocolNode(name);
				if (performativeStructure != null && performativeStructure.getNodes() != null)
				{
					performativeStructure.getNodes().add(node);
				}
			}
			return node;
		}

		/// <summary>
		/// Build a new SceneType with the given name. If the Electronic Institution
		/// contains some sceneType with the given name, this type is returned.
		/// </summary>
		/// <param name="name"> the type name </param>
		/// <returns> the SceneType </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the name is null and the
		/// type cannot be created </exception>
		protected internal virtual SceneType buildSceneType(string name)
		{
			SceneType type = null;
			// Scene types are looked up in the institution, not the performative structure. A
			// missing institution always produces a new type that is not attached to anything.
			if (name != null && eInstitution != null)
			{
                type = (SceneType)searchNamed(name, typeof(SceneType), eInstitution.getSceneTypes());
			}
			if (name == null || type == null)
			{
				type = getEIComponentFactory().buildSceneType(name);
				if (eInstitution != null && eInstitution.getSceneTypes() != null)
				{
					eInstitution.getSceneTypes().add(type);
				}
			}
			return type;
		}

		/// <summary>
		/// Build a new PerformativeStructure with the given name. If the Electronic Institution
		/// contains some performativeStructure with the given name, this type is returned.
		/// </summary>
		/// <param name="name"> the type name </param>
		/// <returns> the PerformativeStructure </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if the name is null and the
		/// type cannot be created </exception>
		protected internal virtual PerformativeStructure buildPerformativeStructure(string name)
		{
			PerformativeStructure type = null;
			if (name != null && eInstitution != null)
			{
                type = (PerformativeStructure)searchNamed(name, typeof(PerformativeStructure), eInstitution.getPerformativeStructures());
			}
			if (name == null || type == null)
			{
				type = getEIComponentFactory().buildPerformativeStructure(name);
				if (eInstitution != null && eInstitution.getPerformativeStructures() != null)
				{
					eInstitution.getPerformativeStructures().add(type);
				}
			}
			return type;
		}

		/// <summary>
		/// Extract timer constraints from the given element and return it </summary>
		/// <param name="element"> the JDOM element where timer constraints are</param>
		/// <returns> a list with all constraints </returns>
		protected internal virtual java.util.List extractConstraints(Element element)
		{
            // This returns null, not an empty list, when there are no constraint children. Callers
            // must check for null, as extractAgentConjunctions does.
            java.util.List constraints = null;
			java.util.List constraintElems = getChildren(element, "CONSTRAINT_TAG");
			if (!constraintElems.isEmpty())
			{
				int size = constraintElems.size();
                constraints = new java.util.ArrayList(size);
				for (int i = 0; i < size; i++)
				{
					Element constraintElem = (Element) constraintElems.get(i);
                    constraints.add(constraintElem.getTextTrim());
				}
			}
			return constraints;
		}

		/// <summary>
		/// Extract timer actions from the given element and return it </summary>
		/// <param name="element"> the JDOM element where timer actions are</param>
		/// <returns> a list with all timer actions </returns>
		protected internal virtual java.util.List extractActions(Element element)
		{
            java.util.List actions = null;
			java.util.List actionElems = getChildren(element, "ACTION_TAG");
			if (!actionElems.isEmpty())
			{
				int size = actionElems.size();
                actions = new java.util.ArrayList(size);
				for (int i = 0; i < size; i++)
				{
					Element constraintElem = (Element) actionElems.get(i);
					actions.add(constraintElem.getTextTrim());
				}
			}
			return actions;
		}

		/// <summary>
		/// Add to the given element the textual representation of
		/// given list of constraints </summary>
		/// <param name="element"> the JDOM element where constraints will be put </param>
		/// <param name="constraints"> the constraints as a list </param>
		protected internal virtual void addConstraints(Element element, java.util.List constraints)
		{
			if (constraints != null && !constraints.isEmpty())
			{
				lock (constraints)
				{
					int size = constraints.size();
					for (int i = 0; i < size; i++)
					{
						string constraint = (string) constraints.get(i);
						// Null entries are skipped, so a list holding nulls does not come back
						// with the same size on reading.
						if (constraint != null)
						{
							element.addContent(buildElement("CONSTRAINT_TAG", constraint));
						}
					}
				}
			}
		}

		/// <summary>
		/// Add to the given element the textual representation of
		/// given list of timer actions </summary>
		/// <param name="element"> the JDOM element where actions will be put </param>
		/// <param name="actions"> the actions as a list </param>
		protected internal virtual void addActions(Element element, java.util.List actions)
		{
			if (actions != null && !actions.isEmpty())
			{
				lock (actions)
				{
					int size = actions.size();
					for (int i = 0; i < size; i++)
					{
						string constraint = (string) actions.get(i);
						if (constraint != null)
						{
							element.addContent(buildElement("ACTION_TAG", constraint));
						}
					}
				}
			}
		}

		/// <summary>
		/// Build a new agent variable with the given name and the role with
		/// the given roleName. If the ei contains some role with the roleName,
		/// that sole is shared by the new StaticAgentVariable. In other case,
		/// a new role is created and added to the extern list of roles.
		/// </summary>
		/// <param name="name"> the variable name </param>
		/// <param name="roleName"> the role name </param>
		/// <returns> the built AgentVariable </returns>
		/// <exception cref="IllegalArgumentException"> if the name is null and
		/// the agent variable cannot be created </exception>
		protected internal virtual AgentVariable buildAgentVariable(string name, string roleName)
		{
            java.util.List dfRoles = null;
			if (performativeStructure != null && performativeStructure.getDialogicalFramework() != null)
			{
				dfRoles = performativeStructure.getDialogicalFramework().getRoles();
			}
			Role role = null;
			// An empty role list skips the search, and the new role is still added to that list
			// below.
			if (roleName != null && dfRoles != null && !dfRoles.isEmpty())
			{
                role = (Role) searchNamed(roleName, typeof(Role), dfRoles);
			}
			// A role name with no match in the dialogical framework's roles creates a new role,
			// which is added to that list when it exists, so later variables with the same role
			// name share it. A null role name leaves the variable without a role.
			if (roleName != null && role == null)
			{
				DFComponentFactory dfComponentFactory = formatterFactory.getFactories().getDFComponentFactory();
				role = dfComponentFactory.buildRole(roleName);
				if (dfRoles != null)
				{
					dfRoles.add(role);
				}
			}
			return getPSComponentFactory().buildAgentVariable(name, role);
		}

		/// <summary>
		/// Returns the string corresponding with the type of that node
		/// according the defined properties. </summary>
		/// <exception cref="java.lang.IllegalArgumentException"> if the node is not a known
		/// protocol node instance </exception>
		protected internal virtual string getProtocolNodeType(ProtocolNode node)
		{
			// Only initial, final and multiple protocol nodes have a type string. Any other
			// protocol node makes the whole arc fail to serialize.
			if (node is InitialNode)
			{
				return properties.getValue("INITIAL_NODE_TYPE");
			}
			else if (node is FinalNode)
			{
				return properties.getValue("FINAL_NODE_TYPE");
			}
			else if (node is MultipleProtocolNode)
			{
				return properties.getValue("MULTIPLE_PROTOCOL_NODE_TYPE");
			}
			throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_PROTOCOL_NODE", new object[]{node}));
		}

		/// <summary>
		/// Extract agentConjunctions of PS Arc from given element </summary>
		/// <param name="element"> the Element that represents an arc </param>
		/// <param name="arc"> the PS Arc </param>
		protected internal virtual void extractAgentConjunctions(Element element, PerformativeStructureArc arc)
		{
			java.util.List confEls = getChildren(element, "AGENT_CONJUNCTION_TAG");
			if (!confEls.isEmpty())
			{
				int size = confEls.size();
				for (int i = 0; i < size; i++)
				{
					Element confEl = (Element) confEls.get(i);
					// Conjunctions are always newly built and appended to the arc's list. Reading
					// an element into an arc that is reused by name adds its conjunctions again
					// next to those already held.
					AgentConjunction conf = getPSComponentFactory().buildAgentConjunction(getAttributeValue(confEl, "NAME_ATTRIBUTE"));
					java.util.List vars = conf.getAgentVariables();
					java.util.List varEls = getChildren(confEl, "AGENT_VARIABLE_TAG");
					int size2 = varEls.size();
					for (int j = 0; j < size2; j++)
					{
						Element varEl = (Element) varEls.get(j);
						// Each variable goes through toAgentVariable, so its role is shared with,
						// or added to, the dialogical framework's roles.
						vars.add(toAgentVariable(varEl));
					}

					java.util.List constraints = extractConstraints(confEl);
					if (constraints != null)
					{
						// A null result means there are no CONSTRAINT children, and the
						// conjunction's own lists are left as they are.
						conf.getConstraints().addAll(constraints);
					}
					java.util.List actions = extractActions(confEl);
					if (actions != null)
					{
						conf.getActions().addAll(actions);
					}
					arc.getAgentConjunctions().add(conf);
				}
			}
		}

		/// <summary>
		/// Add to the given element the textual representation of
		/// given list of agentConjunctions of a PS Arc </summary>
		/// <param name="element"> the Element that represents an arc </param>
		/// <param name="arc"> the Arc </param>
		protected internal virtual void addAgentConjunctions(Element element, PerformativeStructureArc arc)
		{
            java.util.List agentConjunctions = arc.getAgentConjunctions();
			if (agentConjunctions != null && !agentConjunctions.isEmpty())
			{
				lock (agentConjunctions)
				{
					int size = agentConjunctions.size();
					for (int i = 0; i < size; i++)
					{
						AgentConjunction agentConjunction = (AgentConjunction) agentConjunctions.get(i);
						Element confEl = buildElement("AGENT_CONJUNCTION_TAG");
						string name = agentConjunction.getName();
						if (name != null)
						{
							setAttributeValue(confEl, "NAME_ATTRIBUTE", name);
						}
						java.util.List avariables = agentConjunction.getAgentVariables();
						if (avariables != null && !avariables.isEmpty())
						{
							lock (avariables)
							{
								int size2 = avariables.size();
								for (int j = 0; j < size2; j++)
								{
									AgentVariable var = (AgentVariable) avariables.get(j);
									confEl.addContent(toElement(var));
								}
							}
						}
						// The conjunction element is attached to the arc before its constraints
						// and actions are added. The child order is variables, then constraints,
						// then actions, and extractAgentConjunctions reads each kind by tag, so
						// the order does not matter when reading.
						element.addContent(confEl);
						addConstraints(confEl, agentConjunction.getConstraints());
						addActions(confEl, agentConjunction.getActions());
					}
				}
			}
		}

		/// <summary>
		/// Build a new PSArc with the given name. If the PS contains
		/// some protocolToTransition Arc with the given name, this arc is returned.
		/// </summary>
		/// <param name="name"> the arc name </param>
		/// <exception cref="IllegalArgumentException"> if the name is null and the
		/// ProtocolToTransition Arc cannot be created </exception>
		protected internal virtual ProtocolToTransitionArc buildProtocolToTransitionArc(string name)
		{
			ProtocolToTransitionArc arc = null;
			if (name != null && performativeStructure != null)
			{
                arc = (ProtocolToTransitionArc)searchNamed(name, typeof(ProtocolToTransitionArc), performativeStructure.getArcs());
			}
			if (name == null || arc == null)
			{
				arc = getPSComponentFactory().buildProtocolToTransitionArc(name);
				if (performativeStructure != null && performativeStructure.getArcs() != null)
				{
					performativeStructure.getArcs().add(arc);
				}
			}
			return arc;
		}

		/// <summary>
		/// Build a new ProtocolNode instance from some specified type and with the 
		/// given name </summary>
		/// <param name="type"> the node type </param>
		/// <param name="name"> the node name </param>
		/// <returns> the created ProtocolNode </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> if type is unknown </exception>
		protected internal virtual ProtocolNode buildProtocolNode(string type, string name)
		{
			// The type strings must match those written by getProtocolNodeType. An unknown or null
			// type throws here.
			if (equalsToProperty("INITIAL_NODE_TYPE", type))
			{
				return buildInitialNode(name);
			}
			else if (equalsToProperty("FINAL_NODE_TYPE", type))
			{
				return buildFinalNode(name);
			}
			else if (equalsToProperty("MULTIPLE_PROTOCOL_NODE_TYPE", type))
			{
				return buildMultipleProtocolNode(name);
			}
			throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_PROTOCOL_NODE_TYPE", new object[]{type}));
		}

		/// <summary>
		/// Build a new TransitionToProtocol Arc with the given name. If the PS contains
		/// some transitionToProtocol Arc with the given name, this arc is returned.
		/// </summary>
		/// <param name="name"> the arc name </param>
		/// <exception cref="IllegalArgumentException"> if the name is null and the
		/// TransitionToProtocol Arc cannot be created </exception>
		protected internal virtual TransitionToProtocolArc buildTransitionToProtocolArc(string name)
		{
			TransitionToProtocolArc arc = null;
			if (name != null && performativeStructure != null)
			{
                arc = (TransitionToProtocolArc)searchNamed(name, typeof(TransitionToProtocolArc), performativeStructure.getArcs());
			}
			if (name == null || arc == null)
			{
				arc = getPSComponentFactory().buildTransitionToProtocolArc(name);
				if (performativeStructure != null && performativeStructure.getArcs() != null)
				{
					performativeStructure.getArcs().add(arc);
				}
			}
			return arc;
		}

        public virtual PerformativeStructure getPerformativeStructure()
        {
            return this.performativeStructure;
        }

        public virtual ElectronicInstitution getElectronicInstitution()
        {
            return this.eInstitution;
        }
	}
}
