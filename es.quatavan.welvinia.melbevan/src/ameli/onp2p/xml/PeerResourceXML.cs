/*
 * Writes and reads the two fields every peer resource shares, resourcePath and shared, as child
 * elements of a given JDOM element. Subtype converters such as EInstitutionPeerResourceXML call
 * writeElementData and readElementData on their own root so that these children come first.
 * toElement wraps the same data in a standalone peerResource root.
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
	
	/// <summary> Transforms a PeerResource to/from Element/XMLOutputter
	/// 
	/// </summary>
    public abstract class PeerResourceXML : java.lang.Object
	{
		/// <summary>
		/// Root name used only by toElement; subtype converters supply their own root.
		/// </summary>
		public const System.String ELEMENT_NAME = "peerResource";
		
		public const System.String RESOURCE_PATH_TAG = "resourcePath";
		public const System.String SHARED_TAG = "shared";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{68, 102, 194, 107, 109, 168, 107, 105, 
            174, 140, 136})]
		public static Element writeElementData(Element element, model.PeerResource peerResource)
		{
			if (element == null || peerResource == null)
			{
				return null;
			}
            Element resourcePathElement = new Element(RESOURCE_PATH_TAG);
			// The path is written as the getter returns it and is trimmed when read back.
			resourcePathElement.setText(peerResource.getResourcePath());
			element.addContent(resourcePathElement);
			
            Element sharedElement = new Element(SHARED_TAG);
			// The flag is written as lowercase text, matching the exact comparison in
			// readElementData.
			if (peerResource.isShared() == true)
			{
				sharedElement.setText("true");
			}
			else
			{
				sharedElement.setText("false");
			}
			element.addContent(sharedElement);
			
			return element;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{102, 102, 194, 108, 98, 99, 103, 199, 
            108, 98, 99, 103, 177})]
        public static model.PeerResource readElementData(Element element, model.PeerResource peerResource)
		{
			// The element name is not checked, so the same method serves the root of any subtype.
			if (element == null || peerResource == null)
			{
				return null;
			}
            Element resourcePathElement = element.getChild(RESOURCE_PATH_TAG);
			// A missing child leaves the field as it was instead of clearing it.
			if (resourcePathElement != null)
			{
				System.String resourcePath = resourcePathElement.getTextTrim();
				peerResource.setResourcePath(resourcePath);
			}
			
			
            Element sharedElement = element.getChild(SHARED_TAG);
			if (sharedElement != null)
			{
				System.String shared = sharedElement.getTextTrim();
				// Text is trimmed and then compared exactly, so " true " reads as true while
				// "TRUE" reads as false.
				peerResource.setShared(shared.Equals("true"));
			}
			
			// The instance passed in is returned, which lets subtype callers cast the result back
			// to their own type.
			return peerResource;
		}

		public PeerResourceXML()
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{45, 131, 194, 107, 136})]
		public static Element toElement(model.PeerResource peerResource)
		{
			if (peerResource == null)
			{
				return null;
			}
            Element root = new Element(ELEMENT_NAME);
			
			root = writeElementData(root, peerResource);
			return root;
		}
	}
}
