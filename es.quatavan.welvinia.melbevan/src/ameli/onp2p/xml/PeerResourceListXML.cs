/*
 * Serializes a java.util.List of peer resources into a peerResourceList element and reads such an
 * element back into a list supplied by the caller. Writing chooses AgentPeerResourceXML or
 * EInstitutionPeerResourceXML by each entry's runtime type. Reading chooses by each child's
 * element name and creates a new model object for every child. Entries of other types, children
 * with other names, and entries whose converter returns null are dropped without notice, so the
 * list read back can be shorter than the one written.
 */
using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.onp2p.xml
{
	using System;
	using java.awt;
	using java.awt.@event;
	using java.beans;
	using java.beans.beancontext;
	using java.io;
	using java.math;
	using java.net;
	using java.nio;
	using java.nio.channels;
	using java.nio.channels.spi;
	using java.nio.charset;
	using java.nio.charset.spi;
	using java.security;
	using java.security.cert;
	using java.text;
	using java.util;
	using java.util.concurrent;
	using java.util.concurrent.atomic;
	using java.util.concurrent.locks;
	using java.util.regex;
	using java.util.zip;
	using javax.security.auth;
	using javax.security.auth.login;
	using javax.security.auth.x500;
	using javax.security.cert;
	using javax.xml.parsers;
	using javax.xml.transform;
	using javax.xml.transform.dom;
	using javax.xml.transform.sax;
	using javax.xml.transform.stream;
	using org.xml.sax;
	using org.xml.sax.ext;
	using org.xml.sax.helpers;
	using org.jdom;
	using onp2p = es.quatavan.welvinia.melbevan.ameli.onp2p;
	using model = es.quatavan.welvinia.melbevan.ameli.onp2p.model;
	
	/// <summary> Transforms a PeerResourceList to/from Element/XMLOutputter
	/// 
	/// </summary>
    public class PeerResourceListXML : java.lang.Object
	{
		/// <summary>
		/// Root name given to the element built by toElement.
		/// </summary>
		public const System.String ELEMENT_NAME = "peerResourceList";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{33, 131, 194, 107, 136})]
		public static Element toElement(java.util.List peerResourceList)
		{
			if (peerResourceList == null)
			{
				return null;
			}
            Element root = new Element(ELEMENT_NAME);
			
			// An empty list gives an empty peerResourceList element, not null.
			root = writeElementData(root, peerResourceList);
			return root;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{58, 102, 194, 155, 130, 104, 142, 104, 
            236, 69, 99, 136, 130})]
        public static Element writeElementData(Element element, java.util.List peerResourceList)
		{
			if (element == null || peerResourceList == null)
			{
				return null;
			}
			
			java.util.Iterator iter = peerResourceList.iterator();
			while (iter.hasNext())
			{
                // Each entry must be a PeerResource, or the cast throws InvalidCastException and
                // the write stops.
                model.PeerResource peerResource = (model.PeerResource)iter.next();
                Element peerResourceElement = null;
				// An entry that matches neither branch, such as a plain PeerResource, leaves
				// peerResourceElement null and is not written.
				if (peerResource is model.AgentPeerResource)
				{
					peerResourceElement = AgentPeerResourceXML.toElement((model.AgentPeerResource) peerResource);
				}
				else if (peerResource is model.EInstitutionPeerResource)
				{
					peerResourceElement = EInstitutionPeerResourceXML.toElement((model.EInstitutionPeerResource) peerResource);
				}
				if (peerResourceElement != null)
				{
					element.addContent(peerResourceElement);
				}
			}
			
			return element;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{97, 102, 194, 135, 146, 140, 178, 102, 
            200, 99, 168, 180, 135, 202, 100, 201, 
            133})]
        public static java.util.List readElementData(Element element, java.util.List peerResourceList)
		{
			
			// The caller provides the target list, which is appended to and never cleared, so
			// entries already in it are kept ahead of the new ones.
			if (element == null || peerResourceList == null)
			{
				return null;
			}
			// All direct children are visited whatever their name; those that match no branch
			// below are ignored.
			java.util.List children = element.getChildren();
			java.util.Iterator iter = children.iterator();
			while (iter.hasNext())
			{
                Element peerResourceElement = (Element)iter.next();
				// These literals must match the root names the agent and institution converters
				// write; eInstitutionPeerResource equals EInstitutionPeerResourceXML.ELEMENT_NAME.
				if (peerResourceElement.getName() == "agentPeerResource")
				{
                    model.AgentPeerResource peerResource = new model.AgentPeerResource();
					// A null result from the converter means the child could not be read, and it
					// is left out of the list.
					peerResource = AgentPeerResourceXML.readElementData(peerResourceElement, peerResource);
					if (peerResource != null)
					{
						peerResourceList.add(peerResource);
					}
				}
				else if (peerResourceElement.getName() == "eInstitutionPeerResource")
				{
                    model.EInstitutionPeerResource peerResource = new model.EInstitutionPeerResource();
					peerResource = EInstitutionPeerResourceXML.readElementData(peerResourceElement, peerResource);
					if (peerResource != null)
					{
						peerResourceList.add(peerResource);
					}
				}
			}

			// The same list instance that was passed in is returned.
			return peerResourceList;
		}

		public PeerResourceListXML()
		{
		}
	}
}
