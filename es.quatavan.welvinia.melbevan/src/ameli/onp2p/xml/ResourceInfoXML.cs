/*
 * Converts the descriptive fields of a resource info (name, description, an optional tag list,
 * version, author and an integer hash) to and from child elements of a JDOM element.
 * EInstitutionResourceInfoXML calls writeElementData and readElementData on its own root before
 * adding its path, and toElement wraps the fields in a standalone resourceInfo root. Writing emits
 * name, description, taglist, version, author and hash in that order. Reading looks up each child
 * by name, so the order does not matter. The name child decides success: an element without it
 * reads back as null even after the other fields have been set.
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
	
	/// <summary> Transforms a ResourceInfo to/from Element/XMLOutputter
	/// 
	/// </summary>
    public abstract class ResourceInfoXML : java.lang.Object
	{
		/// <summary>
		/// Root name used only by toElement; callers that share these fields supply their own root.
		/// </summary>
		public const System.String ELEMENT_NAME = "resourceInfo";
		
		public const System.String NAME_TAG = "name";
		public const System.String DESCRIPTION_TAG = "description";
		public const System.String TAG_TAG = "tag";
		/// <summary>
		/// The taglist wrapper holds one tag child for each entry in the tag set.
		/// </summary>
		public const System.String TAGLIST_TAG = "taglist";
		public const System.String VERSION_TAG = "version";
		public const System.String AUTHOR_TAG = "author";
        public const System.String HASH_TAG = "hash";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{75, 102, 194, 107, 109, 168, 107, 109, 
            168, 109, 107, 127, 2, 108, 106, 105, 
            98, 200, 107, 109, 168, 108, 110, 169, 108, 
            115, 137})]
		public static Element writeElementData(Element element, model.ResourceInfo resourceInfo)
		{
			if (element == null || resourceInfo == null)
			{
				return null;
			}
            Element nameElement = new Element(NAME_TAG);
			// Text is written exactly as each getter returns it, and the reader trims every value
			// on the way back.
			nameElement.setText(resourceInfo.getName());
			element.addContent(nameElement);
			
            Element descriptionElement = new Element(DESCRIPTION_TAG);
			descriptionElement.setText(resourceInfo.getDescription());
			element.addContent(descriptionElement);
			
			// An empty tag set leaves out the taglist element entirely; when taglist is missing
			// the reader adds no tags, so an empty set still round-trips.
			if (resourceInfo.getTagSet().isEmpty() == false)
			{
                Element taglistElement = new Element(TAGLIST_TAG);
				// Tag children follow the order of the set's own iterator.
				java.util.Iterator iter = resourceInfo.getTagSet().iterator();
				while (iter.hasNext())
				{
					System.String tagString = (System.String) iter.next();
                    Element tagElement = new Element(TAG_TAG);
					tagElement.setText(tagString);
					taglistElement.addContent(tagElement);
				}
				element.addContent(taglistElement);
			}
			
            Element versionElement = new Element(VERSION_TAG);
			versionElement.setText(resourceInfo.getVersion());
			element.addContent(versionElement);
			
            Element authorElement = new Element(AUTHOR_TAG);
			authorElement.setText(resourceInfo.getAuthor());
			element.addContent(authorElement);
			
            Element hashElement = new Element(HASH_TAG);
			// The hash is stored as decimal text, so -42 becomes "-42", which Integer.parseInt in
			// readElementData turns back into -42.
			hashElement.setText(java.lang.Integer.toString(resourceInfo.getHash()));
			element.addContent(hashElement);
			
			return element;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{160, 67, 102, 194, 108, 98, 99, 103, 199, 
            140, 98, 99, 103, 199, 109, 100, 147, 105, 
            110, 109, 194, 109, 98, 100, 105, 200, 109, 
            98, 100, 105, 200, 109, 98, 100, 105, 237, 
            69, 99, 162})]
        public static model.ResourceInfo readElementData(Element element, model.ResourceInfo resourceInfo)
		{
			if (element == null || resourceInfo == null)
			{
				return null;
			}
            Element nameElement = element.getChild(NAME_TAG);
			// The name is kept in a local so the final check can tell whether a name child was
			// found.
			System.String name = null;
			if (nameElement != null)
			{
				name = nameElement.getTextTrim();
				resourceInfo.setName(name);
			}
			
            Element descriptionElement = element.getChild(DESCRIPTION_TAG);
			if (descriptionElement != null)
			{
				System.String description = descriptionElement.getTextTrim();
				resourceInfo.setDescription(description);
			}
			
            Element taglistElement = element.getChild(TAGLIST_TAG);
			if (taglistElement != null)
			{
				// Only children named tag are read, and each is added to the existing set rather
				// than replacing it.
				java.util.Iterator jDomIterator = taglistElement.getChildren(TAG_TAG).iterator();
				while (jDomIterator.hasNext())
				{
                    Element tagElement = (Element)jDomIterator.next();
					resourceInfo.addTag(tagElement.getTextTrim());
				}
			}
			
            Element versionElement = element.getChild(VERSION_TAG);
			if (versionElement != null)
			{
				System.String version = versionElement.getTextTrim();
				resourceInfo.setVersion(version);
			}
			
            Element authorElement = element.getChild(AUTHOR_TAG);
			if (authorElement != null)
			{
				System.String author = authorElement.getTextTrim();
				resourceInfo.setAuthor(author);
			}

            Element hashElement = element.getChild(HASH_TAG);
            if (hashElement != null)
            {
                System.String hash = hashElement.getTextTrim();
                // Text that is not a valid decimal int, including an empty hash element, makes
                // parseInt throw NumberFormatException, which leaves this method with the fields
                // above already set.
                resourceInfo.setHash(java.lang.Integer.parseInt(hash));
            }

			// A missing name child returns null even though the steps above have already changed
			// the object, so a caller that reuses the instance sees those fields. An empty name
			// element yields an empty string rather than null and still counts as present.
			if (name == null)
			{
				return null;
			}
			return resourceInfo;
		}

		public ResourceInfoXML()
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]{50, 131, 194, 107, 136})]
		public static Element toElement(model.ResourceInfo resourceInfo)
		{
			// A null resource info yields null without creating an element.
			if (resourceInfo == null)
			{
				return null;
			}
            Element root = new Element(ELEMENT_NAME);
			
			root = writeElementData(root, resourceInfo);
			return root;
		}
	}
}
