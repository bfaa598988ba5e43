/*
 * Converts value-generator objects to JDOM XML elements and back, one pair of methods per
 * generator kind. Writing starts at toElement(ValueGenerator), which picks the matching overload
 * by runtime type. Reading starts at toValueGenerator, which picks the matching parser by element
 * name. An agent population nests its agent-count generator and property generators as child
 * elements, and reading those children goes back through the same dispatch. The only shared state
 * is the project, and it must be set before reading any population element that names an agent
 * type.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.formatter
{
	using es.quatavan.welvinia.melbevan.common.model;

	using org.jdom;

	using java.util;
	
	/// <summary>
	/// Element names and attribute names are the XML vocabulary shared by the writers and readers,
	/// so a renamed constant changes both sides and makes previously written XML unreadable. The
	/// five element names appear again in three places: the writer dispatch, the reader dispatch
	/// and isValueGenerator.
	/// </summary>
	public class XMLValueGeneratorFormatter : java.lang.Object
	{
		public const string AGENT_POPULATION_GENERATOR = "AgentPopulationGenerator";
		public const string AGENT_TYPE_NAME_ATTRIBUTE = "agentTypeName";
		public const string CONSTANT_NUMERIC_VALUE_GENERATOR = "ConstantNumericValueGenerator";
		public const string CONSTANT_VALUE_ATTRIBUTE = "constantValue";
		public const string DEFAULT_PROPERTY_VALUE_GENERATOR = "DefaultPropertyValueGenerator";
		public const string NAME_ATTRIBUTE = "name";
		public const string NORMAL_NUMERIC_VALUE_GENERATOR = "NormalNumericValueGenerator";
		public const string DEVIATION_VALUE_ATTRIBUTE = "deviationValue";
		public const string MEAN_VALUE_ATTRIBUTE = "meanValue";
		public const string RANDOM_NUMERIC_VALUE_GENERATOR = "RandomNumericValueGenerator";
		public const string UPPER_VALUE_ATTRIBUTE = "upperValue";
		public const string LOWER_VALUE_ATTRIBUTE = "lowerValue";
		
		/// <summary>
		/// Used only while reading, to turn an agentTypeName attribute back into an agent type
		/// object, because the XML stores only the type's name.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.abuilder.ABuilderProject project;
		
		public XMLValueGeneratorFormatter()
		{
			// A fresh formatter has no project, so reading a population element that carries
			// agentTypeName fails until setABuilderProject is called.
			this.project = null;
		}
		
		public virtual void  setABuilderProject(es.quatavan.welvinia.melbevan.abuilder.ABuilderProject project)
		{
			this.project = project;
		}
		
		public virtual es.quatavan.welvinia.melbevan.abuilder.ABuilderProject getABuilderProject()
		{
			return project;
		}

		/// <summary>
		/// Writes the agent type as a name attribute rather than as a nested element, then the
		/// agent-count child, then one child per property value in list order. Each missing part is
		/// simply left out.
		/// </summary>
		public virtual Element toElement(es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator generator)
		{
			if (generator == null)
			{
				string message = "Could not format a 'null' generator";
				throw new java.lang.IllegalArgumentException(message);
			}
			
			Element element = new Element(AGENT_POPULATION_GENERATOR);
			
			es.quatavan.welvinia.melbevan.abuilder.ABuilderAgentType agentType = generator.getAgentType();
			if (agentType != null)
			{
				string name = agentType.getName();
				// A null name is rejected here because toAgentPopulationGenerator could not look
				// up the type again from an empty reference.
				if (name == null)
				{
					string message = (new java.lang.StringBuilder()).append("Could not format an AgentPopulationGenerator (").append(generator).append(") with an unnamed ").append("agent type.").toString();
					throw new java.lang.IllegalArgumentException(message);
				}

                element.setAttribute(AGENT_TYPE_NAME_ATTRIBUTE, name);
			}
			
			es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator agentsNumber = generator.getAgentNumber();
			if (agentsNumber != null)
			{
				// The count generator is nested as a child element. The reader recognises it by
				// its resulting type, not by where it sits among the children.
				Element child = toElement(agentsNumber);
				element.addContent(child);
			}
			
			java.util.List propertyValues = generator.getPropertyValues();
			if (propertyValues != null)
			{
				int count = propertyValues.size();
				for (int i = 0; i < count; i++)
				{
					es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator propertyValue = (es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator) propertyValues.get(i);
					Element child = toElement(propertyValue);
					element.addContent(child);
				}
			}
			
			return element;
		}

		/// <summary>
		/// Rebuilds a population in two steps: the agent type is resolved through the project
		/// first, then every child element is parsed and sorted by the kind of generator it
		/// produces. A null element gets the same IllegalArgumentException as a wrong name, and its
		/// message shows "null".
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator toAgentPopulationGenerator(Element element)
		{
			if (element == null || AGENT_POPULATION_GENERATOR.Equals(element.getName()) == false)
			{
				string message = (new java.lang.StringBuilder()).append("The element '").append(element).append("' does not represent an ").append("AgentPopulationGenerator.").toString();
				throw new java.lang.IllegalArgumentException(message);
			}
			
			es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator generator = new es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator();

            string agentTypeName = element.getAttributeValue(AGENT_TYPE_NAME_ATTRIBUTE);
			if (agentTypeName != null)
			{
				// The attribute only carries a name, so without a project there is no way to get
				// the type object, and the read fails rather than leaving the type unset.
				if (project == null)
				{
					string message = (new java.lang.StringBuilder()).append("The formatter does not have a ").append("project to obtain the agent type '").append(agentTypeName).append("'.").toString();
					throw new java.lang.IllegalArgumentException(message);
				}
				else
				{
					es.quatavan.welvinia.melbevan.abuilder.ABuilderAgentType agentType = project.getAgentType(agentTypeName);
					if (agentType == null)
					{
						string message = (new java.lang.StringBuilder()).append("The agent type '").append(agentTypeName).append("' is not defined in ").append("the project.").toString();
						throw new java.lang.IllegalArgumentException(message);
					}
					else
					{
						generator.setAgentType(agentType);
					}
				}
			}

            java.util.List children = element.getChildren();
			
			int count = children.size();
			// Children are handled in document order. Each numeric child is passed to
			// setAgentNumber and each property child to addPropertyValue, so property values keep
			// the order they had in the XML.
			for (int i = 0; i < count; i++)
			{
				Element child = (Element) children.get(i);
				// Any recognised generator element is accepted at this point, so a nested
				// AgentPopulationGenerator child parses successfully and is only rejected by the
				// final else branch.
				es.quatavan.welvinia.melbevan.abuilder.ValueGenerator generatorChild = toValueGenerator(child);
				if ((generatorChild is es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator))
				{
					es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator agentsNumberChild = (es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator) generatorChild;
					generator.setAgentNumber(agentsNumberChild);
				}
				else if ((generatorChild is es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator))
				{
					es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator propertyValueChild = (es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator) generatorChild;
					generator.addPropertyValue(propertyValueChild);
				}
				else
				{
					string message = (new java.lang.StringBuilder()).append("The value generator '").append(generatorChild).append("' ").append("could not be set in an agent population.").toString();
					throw new java.lang.IllegalArgumentException(message);
				}
			}
			
			return generator;
		}

		/// <summary>
		/// The constant is written with Java's double-to-string conversion, for example 3 becomes
		/// "3.0" and 2.5 becomes "2.5", which Double.parseDouble in toConstantNumericValueGenerator
		/// reads back exactly.
		/// </summary>
		public virtual Element toElement(es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator generator)
		{
			if (generator == null)
			{
				string message = "Could not format a 'null' generator";
				throw new java.lang.IllegalArgumentException(message);
			}
			else
			{
				Element element = new Element(CONSTANT_NUMERIC_VALUE_GENERATOR);
				element.setAttribute(CONSTANT_VALUE_ATTRIBUTE, java.lang.String.valueOf(generator.getConstantValue()));
				return element;
			}
		}

		/// <summary>
		/// Name and inner generator are both optional: a null name writes no attribute, and a null
		/// inner generator writes no child. The element therefore has at most one child, which
		/// matches the reader, which takes only the first child.
		/// </summary>
		public virtual Element toElement(es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator generator)
		{
			if (generator == null)
			{
				string message = "Could not format a 'null' generator";
				throw new java.lang.IllegalArgumentException(message);
			}
			
			Element element = new Element(DEFAULT_PROPERTY_VALUE_GENERATOR);
			
			string name = generator.getName();
			if (name != null)
			{
				element.setAttribute(NAME_ATTRIBUTE, name);
			}
			
			es.quatavan.welvinia.melbevan.abuilder.ValueGenerator properties = generator.getProperties();
			if (properties != null)
			{
				// The inner generator has the general ValueGenerator type, so this goes through
				// the runtime-type dispatch and can nest any supported kind.
				Element child = toElement(properties);
				element.addContent(child);
			}
			
			return element;
		}

		/// <summary>
		/// Both parameters are always written, even when they hold their default values, so a round
		/// trip keeps them unchanged.
		/// </summary>
		public virtual Element toElement(es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator generator)
		{
			if (generator == null)
			{
				string message = "Could not format a 'null' generator";
				throw new java.lang.IllegalArgumentException(message);
			}
			
			Element element = new Element(NORMAL_NUMERIC_VALUE_GENERATOR);
			
			element.setAttribute(DEVIATION_VALUE_ATTRIBUTE, java.lang.String.valueOf(generator.getDeviationValue()));
			element.setAttribute(MEAN_VALUE_ATTRIBUTE, java.lang.String.valueOf(generator.getMeanValue()));
			
			return element;
		}

		/// <summary>
		/// Writes the lower and upper bounds as plain double strings. Nothing here checks that
		/// lower is at most upper, and the reader does not check it either.
		/// </summary>
		public virtual Element toElement(es.quatavan.welvinia.melbevan.abuilder.RandomNumericValueGenerator generator)
		{
			if (generator == null)
			{
				string message = "Could not format a 'null' generator";
				throw new java.lang.IllegalArgumentException(message);
			}
			
			Element element = new Element(RANDOM_NUMERIC_VALUE_GENERATOR);
			
			element.setAttribute(LOWER_VALUE_ATTRIBUTE, java.lang.String.valueOf(generator.getLowerValue()));
			element.setAttribute(UPPER_VALUE_ATTRIBUTE, java.lang.String.valueOf(generator.getUpperValue()));
			
			return element;
		}

		/// <summary>
		/// A missing constantValue attribute is not an error: the new generator keeps whatever
		/// value its constructor set. Text that does not parse, for example "abc", becomes an
		/// IllegalArgumentException with the NumberFormatException attached as its cause.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator toConstantNumericValueGenerator(Element element)
		{
			if (element == null || CONSTANT_NUMERIC_VALUE_GENERATOR.Equals(element.getName()) == false)
			{
				string message = (new java.lang.StringBuilder()).append("The element '").append(element).append("' does not represent a ").append("ConstantNumericValueGenerator.").toString();
				throw new java.lang.IllegalArgumentException(message);
			}
			
			es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator generator = new es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator();
			
			string constantValue = element.getAttributeValue(CONSTANT_VALUE_ATTRIBUTE);
			if (constantValue != null)
			{
				try
				{
					generator.setConstantValue(java.lang.Double.parseDouble(constantValue));
				}
				catch (java.lang.NumberFormatException ex)
				{
					java.lang.NumberFormatException nfe = ex;
					string message = (new java.lang.StringBuilder()).append("The '").append(constantValue).append("' is not a valid constant ").append("value representaton.").toString();
					java.lang.IllegalArgumentException iaex = new java.lang.IllegalArgumentException(message);
					// Attaching the cause keeps the parser's own error detail while callers only
					// need to handle IllegalArgumentException.
					iaex.initCause(nfe);
					throw iaex;
				}
			}
			
			return generator;
		}

		/// <summary>
		/// getAttributeValue returns null when the name attribute is absent, so setName may receive
		/// null, which mirrors the writer leaving the attribute out.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator toDefaultPropertyValueGenerator(Element element)
		{
			if (element == null || DEFAULT_PROPERTY_VALUE_GENERATOR.Equals(element.getName()) == false)
			{
				string message = (new java.lang.StringBuilder()).append("The element '").append(element).append("' does not represent a ").append("DefaultPropertyValueGenerator.").toString();
				throw new java.lang.IllegalArgumentException(message);
			}
			
			es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator generator = new es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator();
			
			generator.setName(element.getAttributeValue(NAME_ATTRIBUTE));
			
			java.util.List children = element.getChildren();
			// Only the first child is read and any further children are ignored. With no children,
			// the inner generator is left as the constructor set it.
			if (!children.isEmpty())
			{
				Element child = (Element) children.get(0);
				es.quatavan.welvinia.melbevan.abuilder.ValueGenerator properties = toValueGenerator(child);
				generator.setProperties(properties);
			}
			
			return generator;
		}

		/// <summary>
		/// Deviation and mean are parsed independently, each following the same rule as the
		/// constant value: an absent attribute keeps the default, and unparseable text throws
		/// IllegalArgumentException with the cause attached. If deviation fails to parse, mean is
		/// never read.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator toNormalNumericValueGenerator(Element element)
		{
			if (element == null || NORMAL_NUMERIC_VALUE_GENERATOR.Equals(element.getName()) == false)
			{
				string message = (new java.lang.StringBuilder()).append("The element '").append(element).append("' does not represent a ").append("NormalNumericValueGenerator.").toString();
				throw new java.lang.IllegalArgumentException(message);
			}
			
			es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator generator = new es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator();
			
			string deviationValue = element.getAttributeValue(DEVIATION_VALUE_ATTRIBUTE);
			if (deviationValue != null)
			{
				try
				{
					generator.setDeviationValue(java.lang.Double.parseDouble(deviationValue));
				}
				catch (java.lang.NumberFormatException ex)
				{
					java.lang.NumberFormatException nfe = ex;
					string message = (new java.lang.StringBuilder()).append("The '").append(deviationValue).append("' is not a valid deviation ").append("value representaton.").toString();
					java.lang.IllegalArgumentException iaex = new java.lang.IllegalArgumentException(message);
					iaex.initCause(nfe);
					throw iaex;
				}
			}
			
			string meanValue = element.getAttributeValue(MEAN_VALUE_ATTRIBUTE);
			if (meanValue != null)
			{
				try
				{
					generator.setMeanValue(java.lang.Double.parseDouble(meanValue));
				}
				catch (java.lang.NumberFormatException ex)
				{
					java.lang.NumberFormatException nfe = ex;
					string message = (new java.lang.StringBuilder()).append("The '").append(meanValue).append("' is not a valid mean ").append("value representaton.").toString();
					java.lang.IllegalArgumentException iaex = new java.lang.IllegalArgumentException(message);
					iaex.initCause(nfe);
					throw iaex;
				}
			}
			
			return generator;
		}

		/// <summary>
		/// Lower and upper are parsed in that order, with the same absent-or-invalid handling as
		/// the other numeric readers. For example, lowerValue="1.0" with upperValue="x" throws on
		/// the upper value after the lower value has already been set on an object that is then
		/// thrown away.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.abuilder.RandomNumericValueGenerator toRandomNumericValueGenerator(Element element)
		{
			if (element == null || RANDOM_NUMERIC_VALUE_GENERATOR.Equals(element.getName()) == false)
			{
				string message = (new java.lang.StringBuilder()).append("The element '").append(element).append("' does not represent a ").append("RandomNumericValueGenerator.").toString();
				throw new java.lang.IllegalArgumentException(message);
			}
			
			es.quatavan.welvinia.melbevan.abuilder.RandomNumericValueGenerator generator = new es.quatavan.welvinia.melbevan.abuilder.RandomNumericValueGenerator();
			
			string lowerValue = element.getAttributeValue(LOWER_VALUE_ATTRIBUTE);
			if (lowerValue != null)
			{
				try
				{
					generator.setLowerValue(java.lang.Double.parseDouble(lowerValue));
				}
				catch (java.lang.NumberFormatException ex)
				{
					java.lang.NumberFormatException nfe = ex;
					string message = (new java.lang.StringBuilder()).append("The '").append(lowerValue).append("' is not a valid lower ").append("value representaton.").toString();
					java.lang.IllegalArgumentException iaex = new java.lang.IllegalArgumentException(message);
					iaex.initCause(nfe);
					throw iaex;
				}
			}
			
			string upperValue = element.getAttributeValue(UPPER_VALUE_ATTRIBUTE);
			if (upperValue != null)
			{
				try
				{
					generator.setUpperValue(java.lang.Double.parseDouble(upperValue));
				}
				catch (java.lang.NumberFormatException ex)
				{
					java.lang.NumberFormatException nfe = ex;
					string message = (new java.lang.StringBuilder()).append("The '").append(upperValue).append("' is not a valid upper ").append("value representaton.").toString();
					java.lang.IllegalArgumentException iaex = new java.lang.IllegalArgumentException(message);
					iaex.initCause(nfe);
					throw iaex;
				}
			}
			
			return generator;
		}

		/// <summary>
		/// Acts as the single writing entry point for any generator. Type tests come before casts,
		/// so each branch calls the concrete overload rather than recursing into itself. A null
		/// generator fails every is-test and reaches the final exception, and so does any subtype
		/// not listed here.
		/// </summary>
		public virtual Element toElement(es.quatavan.welvinia.melbevan.abuilder.ValueGenerator generator)
		{
			if ((generator is es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator))
			{
				return toElement((es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator) generator);
			}
			else if ((generator is es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator))
			{
				return toElement((es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator) generator);
			}
			else if ((generator is es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator))
			{
				return toElement((es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator) generator);
			}
			else if ((generator is es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator))
			{
				return toElement((es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator) generator);
			}
			else if ((generator is es.quatavan.welvinia.melbevan.abuilder.RandomNumericValueGenerator))
			{
				return toElement((es.quatavan.welvinia.melbevan.abuilder.RandomNumericValueGenerator) generator);
			}
			else
			{
				string message = (new java.lang.StringBuilder()).append("The formatter does not known how to convert the value generator '").append(generator).append("' to XML.").toString();
				throw new java.lang.IllegalArgumentException(message);
			}
		}

		/// <summary>
		/// Acts as the single reading entry point and is also used for nested children. It picks
		/// the parser by exact, case-sensitive element name, and each parser then checks the name
		/// again before building its object.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.abuilder.ValueGenerator toValueGenerator(Element element)
		{
			if (element == null)
			{
				string message = "A 'null' element does not represent a ValueGenerator.";
				throw new java.lang.IllegalArgumentException(message);
			}
			
			string name = element.getName();
			// Reading can recurse: a population or default-property element calls back here for
			// its children. Nesting depth is therefore bounded only by the XML itself.
			if (AGENT_POPULATION_GENERATOR.Equals(name))
			{
				return toAgentPopulationGenerator(element);
			}
			else if (CONSTANT_NUMERIC_VALUE_GENERATOR.Equals(name))
			{
				return toConstantNumericValueGenerator(element);
			}
			else if (DEFAULT_PROPERTY_VALUE_GENERATOR.Equals(name))
			{
				return toDefaultPropertyValueGenerator(element);
			}
			else if (NORMAL_NUMERIC_VALUE_GENERATOR.Equals(name))
			{
				return toNormalNumericValueGenerator(element);
			}
			else if (RANDOM_NUMERIC_VALUE_GENERATOR.Equals(name))
			{
				return toRandomNumericValueGenerator(element);
			}
			else
			{
				string message = (new java.lang.StringBuilder()).append("The element '").append(element).append("' does not represent an ").append("ValueGenerator.").toString();
				throw new java.lang.IllegalArgumentException(message);
			}
		}

		/// <summary>
		/// A non-throwing check that accepts exactly the names toValueGenerator handles, letting
		/// callers test an element before parsing it. Only the name is checked, so a true result
		/// does not guarantee that parsing will succeed, for example when an attribute holds
		/// invalid numeric text.
		/// </summary>
		public virtual bool isValueGenerator(Element element)
		{
			if (element == null)
			{
				return false;
			}
			
			string name = element.getName();
			
			return (AGENT_POPULATION_GENERATOR.Equals(name) || CONSTANT_NUMERIC_VALUE_GENERATOR.Equals(name) || DEFAULT_PROPERTY_VALUE_GENERATOR.Equals(name) || NORMAL_NUMERIC_VALUE_GENERATOR.Equals(name) || RANDOM_NUMERIC_VALUE_GENERATOR.Equals(name));
		}
	}
}
