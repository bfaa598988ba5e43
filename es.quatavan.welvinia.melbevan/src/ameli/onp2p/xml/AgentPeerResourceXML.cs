/*
 * Converts an AgentPeerResource to and from a JDOM element. Shared fields are handled by
 * PeerResourceXML, and this mapper adds only an "instanciable" child holding "true" or "false".
 * Both directions return null when an input is null or the base step returns null.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.xml
{
	using AgentPeerResource = es.quatavan.welvinia.melbevan.ameli.onp2p.model.AgentPeerResource;
	using Element = org.jdom.Element;
	public abstract class AgentPeerResourceXML
	{
		public const string ELEMENT_NAME = "agentPeerResource";
		public const string INSTANCIABLE_TAG = "instanciable";


		public static Element writeElementData(Element element, AgentPeerResource peerResource)
		{

			const bool instantiable = true;
			// The base fields are written first, so their children come before the instanciable
			// child.
			element = PeerResourceXML.writeElementData(element, peerResource);
			if (element == null || peerResource == null)
			{
				return null;
			}

			Element instanciableElement = new Element(INSTANCIABLE_TAG);
			// Comparing with the constant true is the same as testing the flag directly.
			if (peerResource.isInstanciable() == instantiable)
			{
				instanciableElement.setText("true");
			}
			else
			{
				instanciableElement.setText("false");
			}
			element.addContent(instanciableElement);

			return element;
		}

		public static Element toElement(AgentPeerResource peerResource)
		{

			if (peerResource == null)
			{
				return null;
			}

			Element root = new Element(ELEMENT_NAME);
			root = writeElementData(root, peerResource);
			return root;
		}

		public static AgentPeerResource readElementData(Element element, AgentPeerResource peerResource)
		{

			if (element == null || peerResource == null)
			{
				return null;
			}

			peerResource = (AgentPeerResource) PeerResourceXML.readElementData(element, peerResource);

			if (peerResource == null)
			{
				return null;
			}

			Element agentPeerResourceElement = element.getChild(INSTANCIABLE_TAG);
			// If the child is missing, the flag keeps its current value. Any text other than
			// exactly "true", for example "TRUE", sets false.
			if (agentPeerResourceElement != null)
			{
				string text = agentPeerResourceElement.getTextTrim();
				peerResource.setInstanciable(text.Equals("true"));
			}

			return peerResource;
		}
	}


}
