using es.quatavan.welvinia.melbevan.ameli.configuration;
using java.io;
using java.lang;
using java.util;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.formatter
{

	using List = java.util.List;
	using Element = org.jdom.Element;

	/// <summary>
	/// XML formatter to codify objects of the class 
	/// <seealso cref="ABuilderProject"/> to XML
	/// (<seealso cref="org.jdom.Element"/>) and  for decode XML to an object 
	/// of type <seealso cref="ABuilderProject"/>.
	/// </summary>
	
	public class XMLABuilderProjectFormatter : object
	{
		/// <summary>
		/// Tag name to identify the XML representation of an ABuilder project. 
		/// </summary>
		public const string ABUILDER_PROJECT_TAG = "ABuilderProject";

		/// <summary>
		/// XML attribute tag name used to recovery the 
		/// name for the ABuilder project.
		/// </summary>
		public const string NAME_ATTRIBUTE = "name";


		/// <summary>
		/// XML tag name used to recover and build the 
		/// text description of the ABuilder project.
		/// </summary>
		public const string TEXT_DESCRIPTION_TAG = "TextDescription";


		/// <summary>
		/// XML formatter to build and recovery the 
		/// <seealso cref="ABuilderExperiment"/> objects.
		/// </summary>
		protected internal XMLABuilderExperimentFormatter experimentFormatter;

		/// <summary>
		/// Agent Builder with the extensions to work with the 
		/// agent types of the project.
		/// </summary>
		protected internal AgentBuilder agentBuilder;

		/// <summary>
		/// The default agent builder is built with both flags false. It is the builder whose
		/// extensions decide which agent types can be read or written.
		/// </summary>
		public XMLABuilderProjectFormatter() : this(new XMLABuilderExperimentFormatter(), new AgentBuilder(false, false))
		{
		}

		/// <summary>
		/// Format an ABuilder project object to an 
		/// XML element (<seealso cref="Element"/>) 
		/// object. 
		/// </summary>
		/// <param name="project">the ABuilder project object to format.
		/// </param>
		/// <returns>  an XML element (<seealso cref="Element"/>) 
		/// with the ABuilder project object information.
		/// </returns>
		public virtual Element toElement(ABuilderProject project)
		{
			if (project == null)
			{
				throw new IllegalArgumentException("Could not format a 'null' project");
			}
			Element projectElement = new Element(ABUILDER_PROJECT_TAG);
			string projectName = project.getName();
			if (projectName != null)
			{
				projectElement.setAttribute(NAME_ATTRIBUTE, projectName);
			}
			string textDescription = project.getTextDescription();
			if (textDescription != null)
			{
				Element textDescriptionElement = new Element(TEXT_DESCRIPTION_TAG);
				textDescriptionElement.setText(textDescription);
				projectElement.addContent(textDescriptionElement);
			}
			// Platforms, agent types and experiments are written in this order. The reader
			// dispatches on each tag, so it does not depend on this order, except that an
			// experiment only sees the agent types read before it.
			addPlatformsTo(projectElement, project);
			addAgentTypesTo(projectElement, project);
			addExperimentsTo(projectElement, project);
			return projectElement;
		}

		/// <summary>
		/// Set the AgentBuilder to the formatter, 
		/// what allow to identify the different types 
		/// of ABuilderAgentType in the ABuilderProject.
		/// </summary>
		/// <param name="agentBuilder"> the new AgentBuilder to set to the formatter.
		/// </param>
		public virtual void setAgentBuilder(AgentBuilder agentBuilder)
		{
			this.agentBuilder = agentBuilder;
		}

		/// <summary>
		/// Format an XML element to an ABuilder project. 
		/// </summary>
		/// <param name="element">        the XML element with the ABuilder project information.
		/// </param>
		/// <param name="directory"> the base directory used to resolve the 
		///                       platform definitions.
		/// </param>
		/// <returns>  an ABuilder project object created with the 
		///          values in the XML element (<seealso cref="Element"/>).
		/// </returns>
		public virtual ABuilderProject toABuilderProject(Element element, File directory)
		{
			if (!isABuilderProject(element))
			{
				throw new IllegalArgumentException("The element '" + element + "' does not represent an ABuilderProject.");
			}
			ABuilderProject project = new ABuilderProject();
			project.setName(element.getAttributeValue(NAME_ATTRIBUTE));
			List childrens = element.getChildren();
			int size = childrens.size();
			for (int j = 0; size > j; j++)
			{
				Element children = (Element) childrens.get(j);
				string tag = children.getName();
				if (String.instancehelper_equals(TEXT_DESCRIPTION_TAG, tag))
				{
					project.setTextDescription(children.getTextTrim());
				}
				else if (String.instancehelper_equals("platform", tag))
				{
					PlatformProperties platformProperties = new PlatformProperties();
					// Platform definitions are resolved relative to the given directory. A
					// platform that cannot be read aborts the whole load.
					if (!platformProperties.setProperties(children, directory))
					{
						throw new
							IllegalArgumentException("The element '" + element + "' does not represent a valid platformn.");
					}
					project.addPlatform(platformProperties);
				}
				else if (experimentFormatter != null && experimentFormatter.isABuilderExperiment(children))
				{
					experimentFormatter.setABuilderProject(project);
					ABuilderExperiment experiment = experimentFormatter.toABuilderExperiment(children);
					project.addExperiment(experiment);
				}
				else
				{
					ABuilderAgentType agentType = toABuilderAgentType(children, project);
					project.addAgentType(agentType);
				}
			}
			return project;
		}


		public XMLABuilderProjectFormatter(XMLABuilderExperimentFormatter experimentFormatter, AgentBuilder agentBuilder)
		{
			setExperimentFormatter(experimentFormatter);
			setAgentBuilder(agentBuilder);
		}

		public virtual void setExperimentFormatter(XMLABuilderExperimentFormatter formatter)
		{
			experimentFormatter = formatter;
		}

		/// <summary>
		/// Add the XML elements corresponding to 
		/// the platforms of the ABuilder project to the root element. 
		/// </summary>
		/// <param name="root">      the XML root element where add the platforms.
		/// </param>
		/// <param name="project"> the project with the platforms contents to recovery. 
		/// </param>
		protected internal virtual void addPlatformsTo(Element root, ABuilderProject project)
		{
			List platforms = project.getPlatforms();
			if (platforms != null)
			{
				// This sorts the project's own list in place, so saving also reorders the
				// platforms held by the project. The same happens to agent types and experiments
				// below.
				Collections.sort(platforms);
				int size = platforms.size();
				for (int i = 0; size > i; i++)
				{
					PlatformProperties platformProperties = (PlatformProperties) platforms.get(i);
					Element platformElement = platformProperties.toElement();
					if (platformElement == null)
					{
						throw new
							IllegalArgumentException("The platform '" + platformProperties + "' could not be coded in XML.");
					}
					root.addContent(platformElement);
				}
			}
		}

		/// <summary>
		/// Add the XML elements corresponding to 
		/// the agent types of the ABuilder project to the root element. 
		/// </summary>
		/// <param name="root">    the XML root element where add the agent types.
		/// </param>
		/// <param name="project"> the project with the agent types contents 
		///                to recovery. 
		/// </param>
		protected internal virtual void addAgentTypesTo(Element root, ABuilderProject project)
		{
			List agentTypes = project.getAgentTypes();
			if ((agentTypes != null) && !agentTypes.isEmpty())
			{
				if (agentBuilder == null)
				{
					throw new
						IllegalArgumentException("Not defined an agent builder, so the agent types of the project could not be formatted.");
				}
				// The agent builder is only required when there are agent types to write. A
				// project with none saves without it.
				Collections.sort(agentTypes);
				int size = agentTypes.size();
				for (int i = 0; size > i; i++)
				{
					ABuilderAgentType agentType = (ABuilderAgentType) agentTypes.get(i);
					// Each agent type must be claimed by an extension of the builder, and that
					// extension must supply a formatter. Otherwise the save stops at this type,
					// and the elements written so far stay on the root.
					ABuilderExtension extension = agentBuilder.getExtensionOf(agentType);
					if (extension == null)
					{
						throw new IllegalArgumentException(
							"The agent builder not have the extension for the agent type '" + agentType +
							", so it could not be formatted.");
					}
					XMLABuilderAgentTypeFormatter xmlAgentTypeFormatter =
						extension.getXMLABuilderAgentTypeFormatter(project);
					if (xmlAgentTypeFormatter == null)
					{
						throw new
							IllegalArgumentException("The extension '" + extension + " does not have a XML agent type formatter.");
					}
					Element agentTypeElement = xmlAgentTypeFormatter.toElement(agentType);
					root.addContent(agentTypeElement);
				}
			}
		}

		/// <summary>
		/// Add the XML elements corresponding to 
		/// the experiments of the ABuilder project to the root element. 
		/// </summary>
		/// <param name="root">    the XML root element where add the experiments.
		/// </param>
		/// <param name="project"> the project with the experiments contents 
		///                to recovery. 
		/// </param>
		protected internal virtual void addExperimentsTo(Element root, ABuilderProject project)
		{
			List experiments = project.getExperiments();
			if ((experiments != null) && !experiments.isEmpty())
			{
				if (experimentFormatter == null)
				{
					throw new
						IllegalArgumentException(
							"Not defined an experiment formatter, so the experiments of the project could not be formatted.");
				}
				Collections.sort(experiments);
				int size = experiments.size();
				for (int i = 0; size > i; i++)
				{
					ABuilderExperiment experiment = (ABuilderExperiment) experiments.get(i);
					Element experimentElement = experimentFormatter.toElement(experiment);
					root.addContent(experimentElement);
				}
			}
		}

		/// <summary>
		/// Is an XML element with name 'ABUILDER_PROJECT_TAG'.
		/// </summary>
		/// <param name="element">the XML element.
		/// </param>
		/// <returns> 'true' if the element is a representation of an 
		/// ABuilderProject, and 'false' in otherwise.
		/// </returns>
		public virtual bool isABuilderProject(Element element)
		{
			return element != null && String.instancehelper_equals(ABUILDER_PROJECT_TAG, element.getName());
		}

		/// <summary>
		/// Recover the agent type defined in the XML element. 
		/// </summary>
		/// <param name="element">    the XML element where are defined the agent type.
		/// </param>
		/// <param name="project"> the project with the agent types contents 
		///                to recovery. 
		/// </param>
		/// <returns> the ABuilderAgentType defined in the xml element.
		/// </returns>
		protected internal virtual ABuilderAgentType toABuilderAgentType(Element element, ABuilderProject project)
		{
			// This check also covers reading: with no agent builder, any child that reaches here
			// fails, even one meant to be an agent type.
			if (agentBuilder == null)
			{
				throw new IllegalArgumentException(
					"Not defined an agent builder, so it is not possible obtain the agent type formatters.");
			}
			int extensionsCount = agentBuilder.getExtensionsCount();
			// Extensions are tried in index order and the first formatter that recognises the
			// element wins. If more than one extension accepts the same tag, their order decides
			// which one is used.
			for (int i = 0; i < extensionsCount; i++)
			{
				ABuilderExtension extension = agentBuilder.getExtension(i);
				XMLABuilderAgentTypeFormatter xmlagentTypeFormatter =
					extension.getXMLABuilderAgentTypeFormatter(project);
				if (xmlagentTypeFormatter != null && xmlagentTypeFormatter.isABuilderAgentType(element))
				{
					return xmlagentTypeFormatter.toABuilderAgentType(element);
				}
			}
			throw new IllegalArgumentException(
				"The agent builder not have the extension to format the element '" + element +
				" to an ABuilderAgentType.");

		}

		public virtual XMLABuilderExperimentFormatter getExperimentFormatter()
		{
			return experimentFormatter;
		}

		public virtual AgentBuilder getAgentBuilder()
		{
			return agentBuilder;
		}
	}
}
