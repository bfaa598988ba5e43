/*
 * Converts illocution patterns and the type patterns nested in them to and from JDOM elements.
 * Writing starts at toElement(IllocutionPattern), which builds the root and lets
 * addIllocutionPattern add the particle, the two agent parts, the content and the time variable.
 * Reading mirrors this through toIllocutionPattern and extractIllocutionPattern. Both directions
 * recurse through toElement(TypePattern) and toTypePattern, where function and list patterns hold
 * child patterns and data type patterns hold keyed ones. New model objects come from the pattern
 * factory, and instances are handed to the instance formatter, both reached through the shared
 * formatterFactory.
 */
namespace es.quatavan.welvinia.melbevan.common.formatters
{
	using Element = org.jdom.Element;
	using AgentPattern = es.quatavan.welvinia.melbevan.common.model.AgentPattern;
	using BoundPattern = es.quatavan.welvinia.melbevan.common.model.BoundPattern;
	using DataTypePattern = es.quatavan.welvinia.melbevan.common.model.DataTypePattern;
	using FunctionTypePattern = es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern;
	using IllocutionPattern = es.quatavan.welvinia.melbevan.common.model.IllocutionPattern;
	using InstancePattern = es.quatavan.welvinia.melbevan.common.model.InstancePattern;
	using ListPattern = es.quatavan.welvinia.melbevan.common.model.ListPattern;
	using PatternFactory = es.quatavan.welvinia.melbevan.common.model.PatternFactory;
	using TypePattern = es.quatavan.welvinia.melbevan.common.model.TypePattern;
	using VariablePattern = es.quatavan.welvinia.melbevan.common.model.VariablePattern;

	/// <summary>
	/// Formatter from/to XML/Element objects of illocution patterns: the particle attribute, then
	/// Sender and Receiver (each holding an agent name pattern and an agent role pattern), the
	/// Content and the time variable, each holding one type pattern.
	/// </summary>
	public class XMLPatternFormatter : DefaultXMLModelFormatter
	{
		public XMLPatternFormatter(XMLEIDEModelFormatterFactory formatterFactory) : base(formatterFactory)
		{
		}

		/// <summary>
		/// Returns true if the element holds an illocution pattern. </summary>
		public virtual bool isPatternElement(Element element)
		{
			// A null element gives false before any tag comparison is made.
			return element != null && equalsElementName(element, "ILLOCUTION_PATTERN_TAG");
		}

		/// <summary>
		/// Only a null pattern is rejected here; null parts inside the pattern are skipped by
		/// addIllocutionPattern.
		/// </summary>
		public virtual Element toElement(IllocutionPattern pattern)
		{
			if (pattern == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_PATTERN"));
			}
			// The root is built here and filled by addIllocutionPattern, so another writer can
			// pass its own root element and get the same children.
			return addIllocutionPattern(pattern, buildElement("ILLOCUTION_PATTERN_TAG"));
		}

		public virtual IllocutionPattern toIllocutionPattern(Element element)
		{
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			// The tag of the element is not compared, so any element whose children follow this
			// layout can be read; the factory's fresh pattern is then filled in place.
			IllocutionPattern pattern = getPatternFactory().buildIllocutionPattern();
			extractIllocutionPattern(element, pattern);
			return pattern;
		}

		/// <summary>
		/// Writes the parts of the pattern into the given element (an illocution pattern, or an
		/// illocution scheme of the institution) and returns it. </summary>
		public virtual Element addIllocutionPattern(IllocutionPattern pattern, Element element)
		{
			// The particle is always written, even when it is null; every other part is written
			// only when set, so reading leaves a missing part unset.
			setAttributeValue(element, "PARTICLE_ATTRIBUTE", pattern.getIllocutionParticle());
			if (pattern.getSender() != null)
			{
				// Sender and receiver share one layout and differ only in the wrapper tag passed
				// in, which extractIllocutionPattern looks up by name.
				element.addContent(toElement(pattern.getSender(), "SENDER_TAG"));
			}
			if (pattern.getReceiver() != null)
			{
				element.addContent(toElement(pattern.getReceiver(), "RECEIVER_TAG"));
			}
			if (pattern.getContent() != null)
			{
				// The content wrapper holds a single type pattern; on reading only its first child
				// is used.
				element.addContent(buildElement("CONTENT_TAG").addContent(toElement(pattern.getContent())));
			}
			if (pattern.getTimeVariable() != null)
			{
				// The time variable is written like any type pattern, as a variable pattern
				// element inside its own wrapper.
				element.addContent(buildElement("TIME_VARIABLE_TAG").addContent(toElement(pattern.getTimeVariable())));
			}
			return element;
		}

		/// <summary>
		/// Reads the parts of an illocution pattern (or scheme) element into the given pattern. </summary>
		public virtual void extractIllocutionPattern(Element element, IllocutionPattern pattern)
		{
			pattern.setIllocutionParticle(getAttributeValue(element, "PARTICLE_ATTRIBUTE"));
			Element sender = getChild(element, "SENDER_TAG");
			if (sender != null)
			{
				pattern.setSender(toAgentPattern(sender));
			}
			Element receiver = getChild(element, "RECEIVER_TAG");
			if (receiver != null)
			{
				pattern.setReceiver(toAgentPattern(receiver));
			}
			// firstChild accepts a null wrapper, so a missing CONTENT element and an empty one
			// both leave the content unset.
			Element content = firstChild(getChild(element, "CONTENT_TAG"));
			if (content != null)
			{
				pattern.setContent(toTypePattern(content));
			}
			Element time = firstChild(getChild(element, "TIME_VARIABLE_TAG"));
			if (time != null)
			{
				// The child must be a variable pattern element, because the result of
				// toTypePattern is cast to VariablePattern.
				pattern.setTimeVariable((VariablePattern) toTypePattern(time));
			}
		}

		/// <summary>
		/// Callers check that the agent is not null; the agent name and agent role each get their
		/// own wrapper only when set.
		/// </summary>
		protected internal virtual Element toElement(AgentPattern agent, string key)
		{
			Element agentElem = buildElement(key);
			if (agent.getAgentName() != null)
			{
				agentElem.addContent(buildElement("AGENT_NAME_PATTERN_TAG").addContent(toElement(agent.getAgentName())));
			}
			if (agent.getAgentRole() != null)
			{
				agentElem.addContent(buildElement("AGENT_ROLE_PATTERN_TAG").addContent(toElement(agent.getAgentRole())));
			}
			return agentElem;
		}

		protected internal virtual AgentPattern toAgentPattern(Element element)
		{
			AgentPattern agent = getPatternFactory().buildAgentPattern();
			// Name and role are independent, so an agent element with only a role wrapper gives an
			// agent pattern whose name is unset.
			Element name = firstChild(getChild(element, "AGENT_NAME_PATTERN_TAG"));
			if (name != null)
			{
				agent.setAgentName(toTypePattern(name));
			}
			Element role = firstChild(getChild(element, "AGENT_ROLE_PATTERN_TAG"));
			if (role != null)
			{
				agent.setAgentRole(toTypePattern(role));
			}
			return agent;
		}

		/// <summary>
		/// The type is tested in a fixed order; a null pattern or one of no listed kind falls
		/// through every test and throws, with the pattern in the message.
		/// </summary>
		public virtual Element toElement(TypePattern pattern)
		{
			if (pattern is VariablePattern)
			{
				Element element = buildElement("VARIABLE_PATTERN_TAG");
				// Variable name and type name go into two attributes; reading takes the name from
				// NAME_ATTRIBUTE and falls back to VARIABLE_NAME_ATTRIBUTE.
				setAttributeValue(element, "NAME_ATTRIBUTE", ((VariablePattern) pattern).getVariableName());
				setAttributeValue(element, "TYPE_ATTRIBUTE", ((VariablePattern) pattern).getTypeName());
				return element;
			}
			if (pattern is BoundPattern)
			{
				Element element = buildElement("BOUND_PATTERN_TAG");
				// A bound pattern keeps only the variable name, under a different attribute from
				// the one a variable pattern uses for its name.
				setAttributeValue(element, "VARIABLE_NAME_ATTRIBUTE", ((BoundPattern) pattern).getVariableName());
				return element;
			}
			if (pattern is InstancePattern)
			{
				Element element = buildElement("INSTANCE_PATTERN_TAG");
				// The instance becomes the single child, written by the instance formatter;
				// reading takes it back with firstChild.
				element.addContent(formatterFactory.getXMLInstanceFormatter().toElement(((InstancePattern) pattern).getInstance()));
				return element;
			}
			if (pattern is FunctionTypePattern)
			{
				Element element = buildElement("FUNCTION_TYPE_PATTERN_TAG");
				setAttributeValue(element, "NAME_ATTRIBUTE", ((FunctionTypePattern) pattern).getFunctionName());
				// Arguments are written as direct children in list order, and extractPatterns
				// reads them back in that order.
				addPatterns(element, ((FunctionTypePattern) pattern).getArgumentPatterns());
				return element;
			}
			if (pattern is ListPattern)
			{
				Element element = buildElement("LIST_PATTERN_TAG");
				addPatterns(element, ((ListPattern) pattern).getElementPatterns());
				return element;
			}
			if (pattern is DataTypePattern)
			{
				DataTypePattern dataPattern = (DataTypePattern) pattern;
				Element element = buildElement("DATA_TYPE_PATTERN_TAG");
				setAttributeValue(element, "CONSTRUCTOR_ATTRIBUTE", dataPattern.getConstructor());
				// Each key gets its own ELEMENT_PATTERN child. With keys {"a", "b"} where "b" has
				// no pattern, "a" holds its pattern and "b" is written empty, so reading sets "b"
				// to null and the key is kept.
				string[] keys = dataPattern.getElementKeys();
				for (int i = 0; keys != null && i < keys.Length; i++)
				{
					Element elementPattern = buildElement("ELEMENT_PATTERN_TAG");
					setAttributeValue(elementPattern, "KEY_ATTRIBUTE", keys[i]);
					TypePattern value = dataPattern.getElementPattern(keys[i]);
					if (value != null)
					{
						elementPattern.addContent(toElement(value));
					}
					element.addContent(elementPattern);
				}
				return element;
			}
			throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_PATTERN", new object[]{pattern}));
		}

		/// <summary>
		/// The tag chooses the kind; each branch builds through the pattern factory and recurses
		/// for nested patterns.
		/// </summary>
		public virtual TypePattern toTypePattern(Element element)
		{
			if (equalsElementName(element, "VARIABLE_PATTERN_TAG"))
			{
				string name = getAttributeValue(element, "NAME_ATTRIBUTE");
				if (name == null)
				{
					// A variable element without NAME_ATTRIBUTE has its name taken from
					// VARIABLE_NAME_ATTRIBUTE instead.
					name = getAttributeValue(element, "VARIABLE_NAME_ATTRIBUTE");
				}
				return getPatternFactory().buildVariablePattern(name, getAttributeValue(element, "TYPE_ATTRIBUTE"));
			}
			if (equalsElementName(element, "BOUND_PATTERN_TAG"))
			{
				return getPatternFactory().buildBoundPattern(getAttributeValue(element, "VARIABLE_NAME_ATTRIBUTE"));
			}
			if (equalsElementName(element, "INSTANCE_PATTERN_TAG"))
			{
				Element value = firstChild(element);
				// An instance element with no child gives an instance pattern holding null.
				return getPatternFactory().buildInstancePattern(value == null ? null : formatterFactory.getXMLInstanceFormatter().toInstance(value));
			}
			if (equalsElementName(element, "FUNCTION_TYPE_PATTERN_TAG"))
			{
				FunctionTypePattern pattern = getPatternFactory().buildFunctionTypePattern(getAttributeValue(element, "NAME_ATTRIBUTE"));
				// Every child element is read as a pattern and appended to the list the factory
				// created, so a function or list element must contain only pattern children.
				extractPatterns(element, pattern.getArgumentPatterns());
				return pattern;
			}
			if (equalsElementName(element, "LIST_PATTERN_TAG"))
			{
				ListPattern pattern = getPatternFactory().buildListPattern();
				extractPatterns(element, pattern.getElementPatterns());
				return pattern;
			}
			if (equalsElementName(element, "DATA_TYPE_PATTERN_TAG"))
			{
				DataTypePattern pattern = getPatternFactory().buildDataTypePattern(getAttributeValue(element, "CONSTRUCTOR_ATTRIBUTE"));
				java.util.List elementPatterns = getChildren(element, "ELEMENT_PATTERN_TAG");
				for (int i = 0; i < elementPatterns.size(); i++)
				{
					Element elementPattern = (Element) elementPatterns.get(i);
					Element value = firstChild(elementPattern);
					// An empty element pattern sets its key to null, matching a key written
					// without a pattern.
					pattern.setElementPattern(getAttributeValue(elementPattern, "KEY_ATTRIBUTE"), value == null ? null : toTypePattern(value));
				}
				return pattern;
			}
			// A tag of no known pattern kind throws, with the element in the message.
			throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_ELEMENT", new object[]{element}));
		}

		protected internal virtual void addPatterns(Element element, java.util.List patterns)
		{
			if (patterns != null && !patterns.isEmpty())
			{
				// The list's monitor is held while its size and items are read, so code that locks
				// the same list cannot change it in the middle of the write.
				lock (patterns)
				{
					int size = patterns.size();
					for (int i = 0; i < size; i++)
					{
						element.addContent(toElement((TypePattern) patterns.get(i)));
					}
				}
			}
		}

		protected internal virtual void extractPatterns(Element element, java.util.List patterns)
		{
			// All child elements are taken in document order, whatever their tag, and each goes
			// through toTypePattern.
			java.util.List children = element.getChildren();
			int size = children.size();
			for (int i = 0; i < size; i++)
			{
				patterns.add(toTypePattern((Element) children.get(i)));
			}
		}

		/// <summary>
		/// Gives the first child element, or null when the element is null or has no children;
		/// callers use it to unwrap the single pattern in a wrapper.
		/// </summary>
		protected internal static Element firstChild(Element element)
		{
			if (element == null || element.getChildren().isEmpty())
			{
				return null;
			}
			return (Element) element.getChildren().get(0);
		}

		public virtual PatternFactory getPatternFactory()
		{
			return formatterFactory.getFactories().getPatternFactory();
		}
	}
}
