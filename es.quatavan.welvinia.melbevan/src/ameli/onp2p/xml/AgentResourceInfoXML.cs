/*
 * Maps an AgentResourceInfo to and from an element named agentResourceInfo. Shared fields are
 * handled by ResourceInfoXML, and this mapper adds binary path, source path and main class
 * children. Reading needs the root name to match and needs the binary path and main class
 * children; the source path is optional. Every failure is reported as a null return, including in
 * createAgentResourceInfo.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.xml
{
	using AgentResourceInfo = es.quatavan.welvinia.melbevan.ameli.onp2p.model.AgentResourceInfo;
	using Element = org.jdom.Element;
	public abstract class AgentResourceInfoXML
	{
		public const string ELEMENT_NAME = "agentResourceInfo";
		public const string BINARY_AGENT_PATH_TAG = "binaryAgentPath";
		public const string SOURCE_AGENT_PATH_TAG = "sourceAgentPath";
		public const string AGENT_MAIN_CLASS_TAG = "agentMainClass";


		public static Element toElement(AgentResourceInfo agentResourceInfo)
		{
			if (agentResourceInfo == null)
			{
				return null;
			}
			Element element = new Element(ELEMENT_NAME);
			element = writeElementData(element, agentResourceInfo);
			return element;
		}

		public static AgentResourceInfo createAgentResourceInfo(Element root)
		{
			AgentResourceInfo agentResourceInfo = new AgentResourceInfo();

			// Returns null when root is null, has another name, or lacks a required child.
			agentResourceInfo = readElementData(root, agentResourceInfo);

			return agentResourceInfo;
		}

		public static Element writeElementData(Element element, AgentResourceInfo agentResourceInfo)
		{

			element = ResourceInfoXML.writeElementData(element, agentResourceInfo);
			if (element == null || agentResourceInfo == null)
			{
				return null;
			}

			// binary agent path element
			Element el = new Element(BINARY_AGENT_PATH_TAG);
			el.setText(agentResourceInfo.getBinaryAgentPath());
			element.addContent(el);


			// source agent path element
			el = new Element(SOURCE_AGENT_PATH_TAG);
			el.setText(agentResourceInfo.getSourceAgentPath());
			element.addContent(el);

			// agent main class name element
			el = new Element(AGENT_MAIN_CLASS_TAG);
			el.setText(agentResourceInfo.getAgentMainClassName());
			element.addContent(el);

			return element;
		}

		public static AgentResourceInfo readElementData(Element element, AgentResourceInfo agentResourceInfo)
		{

			if (element == null || agentResourceInfo == null)
			{
				return null;
			}

			// toElement uses this same name, so its output reads back. Data written by
			// writeElementData into a differently named element is rejected here.
			if (!element.getName().Equals(ELEMENT_NAME))
			{
				return null;
			}

			agentResourceInfo = (AgentResourceInfo) ResourceInfoXML.readElementData(element, agentResourceInfo);

			if (agentResourceInfo == null)
			{
				return null;
			}


			Element el = element.getChild(BINARY_AGENT_PATH_TAG);
			// Declared outside the if so the required-field check below can see whether the child
			// was present.
			string binaryAgentPath = null;
			if (el != null)
			{
				binaryAgentPath = el.getTextTrim();
				agentResourceInfo.setBinaryAgentPath(binaryAgentPath);
			}

			el = element.getChild(SOURCE_AGENT_PATH_TAG);
			if (el != null)
			{
				string sourceAgentPath = el.getTextTrim();
				agentResourceInfo.setSourceAgentPath(sourceAgentPath);
			}

			el = element.getChild(AGENT_MAIN_CLASS_TAG);
			string agentMainClassName = null;
			if (el != null)
			{
				agentMainClassName = el.getTextTrim();
				agentResourceInfo.setAgentMainClassName(agentMainClassName);
			}

			// The setters above have already run, so the caller's object may be partly filled even
			// when null is returned.
			if (binaryAgentPath == null || agentMainClassName == null)
			{
				return null;
			}

			return agentResourceInfo;
		}



	}

}
