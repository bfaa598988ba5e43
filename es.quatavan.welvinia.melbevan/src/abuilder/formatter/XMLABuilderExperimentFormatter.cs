using java.lang;
using java.util;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.formatter
{

	using Element = org.jdom.Element;

	/// <summary>
	/// XML formatter to codify objects of the class 
	/// <seealso cref="ABuilderExperiment"/> to XML
	/// (<seealso cref="org.jdom.Element"/>) and  for decode XML to an object 
	/// of type <seealso cref="ABuilderExperiment"/>.
	/// </summary>
	public class XMLABuilderExperimentFormatter : object
	{
		/// <summary>
		/// Tag name to identify the XML representation of an experiment. 
		/// </summary>
		public const string ABUILDER_EXPERIMENT_TAG = "ABuilderExperiment";

		/// <summary>
		/// XML attribute tag name used to recovery the 
		/// name for the experiment.
		/// </summary>
		public const string NAME_ATTRIBUTE = "name";

		/// <summary>
		/// XML tag name used to recover and build the 
		/// text description of the experiment.
		/// </summary>
		public const string TEXT_DESCRIPTION_TAG = "TextDescription";

		/// <summary>
		/// XML formatter to build and recovery the 
		/// agent population generators of the experiment.
		/// </summary>
		protected internal XMLValueGeneratorFormatter valueGeneratorFormatter;

		public XMLABuilderExperimentFormatter(XMLValueGeneratorFormatter formatter)
		{
			setValueGeneratorFormatter(formatter);
		}

		public virtual void setValueGeneratorFormatter(XMLValueGeneratorFormatter formatter)
		{
			valueGeneratorFormatter = formatter;
		}
		
		
		/// <summary>
		/// Is an XML element with name 'ABUILDER_EXPERIMENT_TAG'.
		/// </summary>
		/// <param name="element">the XML element.
		/// </param>
		/// <returns> 'true' if the element is a representation of an ABuilder
		/// experiment, and 'false' in otherwise.
		/// </returns>
		public virtual bool isABuilderExperiment(Element element)
		{
			return element != null && String.instancehelper_equals(ABUILDER_EXPERIMENT_TAG, element.getName());
		}

		/// <summary>
		/// This uses a fresh generator formatter, so every instance can decode generators unless
		/// the formatter is later set to null.
		/// </summary>
		public XMLABuilderExperimentFormatter() : this(new XMLValueGeneratorFormatter())
		{
		}

		/// <summary>
		/// The project is only forwarded to the generator formatter. Without one it is silently
		/// dropped, and getABuilderProject then returns null.
		/// </summary>
		public virtual void setABuilderProject(ABuilderProject project)
		{
			if (valueGeneratorFormatter != null)
			{
				valueGeneratorFormatter.setABuilderProject(project);
			}
		}

		public virtual ABuilderProject getABuilderProject()
		{
			if (valueGeneratorFormatter != null)
			{
				return valueGeneratorFormatter.getABuilderProject();
			}
			return null;
		}

		public virtual XMLValueGeneratorFormatter getValueGeneratorFormatter()
		{
			return valueGeneratorFormatter;
		}
		
		
		/// <summary>
		/// The output holds an optional name attribute, an optional TextDescription child and one
		/// child per generator, in that order. A null name or description is left out rather than
		/// written as empty.
		/// </summary>
		public virtual Element toElement(ABuilderExperiment experiment)
		{
			if (experiment == null)
			{
				throw new IllegalArgumentException("Could not format a 'null' experiment");
			}
			Element experimentElement = new Element(ABUILDER_EXPERIMENT_TAG);
			string experimentName = experiment.getName();
			if (experimentName != null)
			{
				experimentElement.setAttribute(NAME_ATTRIBUTE, experimentName);
			}
			string textDescription = experiment.getTextDescription();
			if (textDescription != null)
			{
				Element textDescriptionElement = new Element(TEXT_DESCRIPTION_TAG);
				textDescriptionElement.setText(textDescription);
				experimentElement.addContent(textDescriptionElement);
			}
			List generators = experiment.getGenerators();
			// An empty or null generator list never needs the generator formatter, so a
			// formatter-less instance can still save experiments without populations.
			if ((generators != null) && !generators.isEmpty())
			{
				if (valueGeneratorFormatter == null)
				{
					throw new IllegalArgumentException(
						"Not defined a value generator formatter, so the defined agent population could not be formatted.");
				}
				int size = generators.size();
				for (int i = 0; size > i; i++)
				{
					AgentPopulationGenerator generator = (AgentPopulationGenerator) generators.get(i);
					Element generatorElement = valueGeneratorFormatter.toElement(generator);
					experimentElement.addContent(generatorElement);
				}
			}
			return experimentElement;
		}

		/// <summary>
		/// Reading is lenient: any child that is not a text description is passed to the generator
		/// formatter as a generator, so unknown tags are never skipped here.
		/// </summary>
		public virtual ABuilderExperiment toABuilderExperiment(Element element)
		{
			if (!isABuilderExperiment(element))
			{
				// This is also reached for a null element, because isABuilderExperiment rejects
				// null.
				throw new IllegalArgumentException("The element '" + element + "' does not represent an ABuilderExperiment.");
			}
			ABuilderExperiment experiment = new ABuilderExperiment();
			experiment.setName(element.getAttributeValue(NAME_ATTRIBUTE));
			List childrens = element.getChildren();
			int size = childrens.size();
			// Children are read in document order, so generators are added in the same order in
			// which toElement wrote them.
			for (int j = 0; size > j; j++)
			{
				Element children = (Element) childrens.get(j);
				string tag = children.getName();
				if (String.instancehelper_equals(TEXT_DESCRIPTION_TAG, tag))
				{
					// The description is trimmed on reading, so surrounding whitespace that was
					// written out is not preserved on a round trip.
					experiment.setTextDescription(children.getTextTrim());
				}
				else if (valueGeneratorFormatter != null)
				{
					AgentPopulationGenerator generator = valueGeneratorFormatter.toAgentPopulationGenerator(children);
					experiment.addGenerator(generator);
				}
				else
				{
					throw new IllegalArgumentException(
						"Not defined the value generator, so it is not possible obtain the agent population generators.");
				}
			}
			return experiment;
		}
	}
}
