/*
 * Converts an institution resource info to and from a JDOM element by adding a specificationPath
 * child after the fields that ResourceInfoXML writes. toElement names the root
 * eInstitutionResourceInfo and passes it to writeElementData. createEInstitutionResourceInfo
 * builds a new model object and fills it through readElementData. Reading checks the root name
 * first, then lets ResourceInfoXML fill the shared fields, and reads the path last, so a null from
 * any of these stages makes the whole result null.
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
	
	/// <summary> Transforms a InstitutionResourceInfo to/from Element/XMLOutputter
	/// 
	/// </summary>
    public abstract class EInstitutionResourceInfoXML : java.lang.Object
	{
		/// <summary>
		/// readElementData rejects any element whose name differs from this one.
		/// </summary>
		public const System.String ELEMENT_NAME = "eInstitutionResourceInfo";
		
		public const System.String SPECIFICATION_PATH_TAG = "specificationPath";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{42, 131, 194, 139, 136})]
		public static Element toElement(model.EInstitutionResourceInfo eInstitutionResourceInfo)
		{
			if (eInstitutionResourceInfo == null)
			{
				return null;
			}
            Element root = new Element(ELEMENT_NAME);
			
			// writeElementData returns the same root with its children appended, or null if the
			// base writer refused it.
			root = writeElementData(root, eInstitutionResourceInfo);
			return root;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{92, 102, 168})]
		public static model.EInstitutionResourceInfo createEInstitutionResourceInfo(Element root)
		{
            // The result is null when root is null, has another name, or lacks a name child,
            // because readElementData yields null in each of those cases.
            model.EInstitutionResourceInfo eInstitutionResourceInfo = new model.EInstitutionResourceInfo();
			
			eInstitutionResourceInfo = readElementData(root, eInstitutionResourceInfo);
			return eInstitutionResourceInfo;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{66, 137, 102, 194, 107, 109, 136})]
		public static Element writeElementData(Element element, model.EInstitutionResourceInfo eInstitutionResourceInfo)
		{
			// Base fields are written first so name, description and the rest come before the
			// path; a null from the base writer is passed on as null.
			element = ResourceInfoXML.writeElementData(element, eInstitutionResourceInfo);
			
			if (element == null || eInstitutionResourceInfo == null)
			{
				return null;
			}
            Element elementElement = new Element(SPECIFICATION_PATH_TAG);
			// The path is written exactly as the getter returns it, and the reader trims it on the
			// way back.
			elementElement.setText(eInstitutionResourceInfo.getSpecificationPath());
			element.addContent(elementElement);
			
			return element;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{110, 102, 194, 114, 194, 206, 99, 194, 
            108, 98, 99, 103, 167})]
		public static model.EInstitutionResourceInfo readElementData(Element element, model.EInstitutionResourceInfo eInstitutionResourceInfo)
		{
			if (element == null || eInstitutionResourceInfo == null)
			{
				return null;
			}
			System.String rootName = element.getName();
			
			// The name check makes an element called eInstitutionPeerResource, for example, give
			// null here instead of a partly filled object.
			if (rootName.Equals(ELEMENT_NAME) == false)
			{
				return null;
			}
			// ResourceInfoXML returns null when the name child is absent, so such elements are
			// rejected before the path is read.
			eInstitutionResourceInfo = (model.EInstitutionResourceInfo) ResourceInfoXML.readElementData(element, eInstitutionResourceInfo);
			
			if (eInstitutionResourceInfo == null)
			{
				return null;
			}
            Element specificationPathElement = element.getChild(SPECIFICATION_PATH_TAG);
			// A missing path child leaves any earlier path on the object in place.
			if (specificationPathElement != null)
			{
				System.String specificationPath = specificationPathElement.getTextTrim();
				eInstitutionResourceInfo.setSpecificationPath(specificationPath);
			}
			
			return eInstitutionResourceInfo;
		}

		public EInstitutionResourceInfoXML()
		{
		}
	}
}
