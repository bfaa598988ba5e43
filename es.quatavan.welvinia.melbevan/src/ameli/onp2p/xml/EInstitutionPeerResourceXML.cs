/*
 * Converts an institution peer resource to and from a JDOM element. It adds a coordinable flag and
 * a list of instanciable elements on top of the resourcePath and shared children that
 * PeerResourceXML handles. toElement creates the eInstitutionPeerResource root and passes it to
 * writeElementData, which lets PeerResourceXML write the inherited children before appending its
 * own, giving the order resourcePath, shared, coordinable, instanciableElements. readElementData
 * mirrors this, filling the same object first with the base fields and then with the flag and the
 * nested entries. PeerResourceListXML calls this class for list entries of this type.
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
	
	/// <summary> Transforms a InstitutionPeerResource to/from Element/XMLOutputter
	/// 
	/// </summary>
    public abstract class EInstitutionPeerResourceXML : java.lang.Object
	{
		/// <summary>
		/// Root name written by toElement; PeerResourceListXML matches this same literal when
		/// reading a list back.
		/// </summary>
		public const System.String ELEMENT_NAME = "eInstitutionPeerResource";
		
		public const System.String COORDINABLE_TAG = "coordinable";
		public const System.String INSTANCIABLE_ELEMENTS_TAG = "instanciableElements";


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{69, 137, 102, 194, 107, 105, 174, 140, 
            168, 107, 159, 1, 104, 100, 137, 130, 
            136})]
		public static org.jdom.Element writeElementData(Element element, model.EInstitutionPeerResource peerResource)
		{
			// The base writer runs first so the inherited children come before the ones added
			// here; it returns null when either argument is null, and the check below turns that
			// into a null result.
			element = PeerResourceXML.writeElementData(element, peerResource);
			
			if (element == null || peerResource == null)
			{
				return null;
			}
            Element coordinableElement = new Element(COORDINABLE_TAG);
			// The flag is written as lowercase "true" or "false", and readElementData compares
			// against that exact lowercase "true", so the value survives a round trip.
			if (peerResource.isCoordinable() == true)
			{
				coordinableElement.setText("true");
			}
			else
			{
				coordinableElement.setText("false");
			}
			element.addContent(coordinableElement);
			
			// The wrapper is added even when the list is empty, which produces an empty
			// instanciableElements child; readElementData reads this child without first checking
			// that it exists.
			Element eiinstanciableElement = new Element(INSTANCIABLE_ELEMENTS_TAG);
			java.util.Iterator iter = peerResource.getInstanciableElementList().iterator();
			while (iter.hasNext())
			{
                model.EIInstanciableElement ei = (model.EIInstanciableElement) iter.next();
				// Entries for which EIInstanciableElementXML returns null are skipped rather than
				// written as empty children.
				Element ei_element = EIInstanciableElementXML.toElement(ei);
				if (ei_element != null)
				{
					eiinstanciableElement.addContent(ei_element);
				}
			}
			element.addContent(eiinstanciableElement);
			
			return element;
		}

		public EInstitutionPeerResourceXML()
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{46, 131, 194, 107, 136})]
		public static Element toElement(model.EInstitutionPeerResource peerResource)
		{
			// A null resource yields null without creating any element.
			if (peerResource == null)
			{
				return null;
			}
            Element root = new Element(ELEMENT_NAME);
			
			root = writeElementData(root, peerResource);
			return root;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{112, 102, 194, 206, 99, 194, 108, 98, 
            99, 103, 209, 108, 140})]
		public static model.EInstitutionPeerResource readElementData(Element element, model.EInstitutionPeerResource peerResource)
		{
			if (element == null || peerResource == null)
			{
				return null;
			}
			
			// The base reader fills and returns the instance passed in, so the cast recovers that
			// same object; a null from it ends the read before any subtype field is touched.
			peerResource = (model.EInstitutionPeerResource) PeerResourceXML.readElementData(element, peerResource);
			
			if (peerResource == null)
			{
				return null;
			}
			
            // A missing coordinable child leaves the flag unchanged; otherwise only the trimmed
            // text "true" sets it, so "True" or "1" both set it to false.
            Element coordinableElement = element.getChild(COORDINABLE_TAG);
			if (coordinableElement != null)
			{
				System.String coordinableString = coordinableElement.getTextTrim();
				peerResource.setCoordinable(coordinableString.Equals("true"));
			}
			
            // Only children named eiInstanciableElement are read, and each one goes into a new
            // model object; entries are added to whatever list the resource already holds.
            Element eiinstanciableElement = element.getChild(INSTANCIABLE_ELEMENTS_TAG);
            java.util.List eiinstanciableElementList = eiinstanciableElement.getChildren("eiInstanciableElement");
			java.util.Iterator iter = eiinstanciableElementList.iterator();
			while (iter.hasNext())
			{
				// Entries that EIInstanciableElementXML cannot read are dropped, as the writer does.
				model.EIInstanciableElement ei = EIInstanciableElementXML.readElementData((Element) iter.next(), new model.EIInstanciableElement());
				if (ei != null)
				{
					peerResource.addEIInstanciableElement(ei);
				}
			}
			return peerResource;
		}
	}
}
