/*
 * Serializes an EIInstanciableElement into type, id and instanciable children, and reads them
 * back. Type code 1 maps to "performativeStructure" and 2 to "scene". In both directions an
 * unknown type or an empty id yields null. Unlike the other mappers, no base mapper is called.
 * Reading sets fields only after every check passes, so a rejected element leaves the target
 * object unchanged.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.xml
{
	using EIInstanciableElement = es.quatavan.welvinia.melbevan.ameli.onp2p.model.EIInstanciableElement;
	using Element = org.jdom.Element;
	public abstract class EIInstanciableElementXML
	{
		public const string ELEMENT_NAME = "eiInstanciableElement";
		public const string ELEMENT_TYPE_TAG = "elementType";
		public const string ID_TAG = "id";
		public const string INSTANCIABLE_TAG = "instanciable";
		public const string PERFORMATIVE_STRUCTURE_ELEMENT_VALUE = "performativeStructure";
		public const string SCENE_ELEMENT_VALUE = "scene";





		public static Element writeElementData(Element element, EIInstanciableElement instanciableElement)
		{
			const bool instanciable = true;
			if (element == null || instanciableElement == null)
			{
				return null;
			}

			Element el = new Element(ELEMENT_TYPE_TAG);
			// Any code other than 1 or 2 returns null before anything is added to the element.
			if (instanciableElement.getElementType() == 1)
			{
				el.setText(PERFORMATIVE_STRUCTURE_ELEMENT_VALUE);
			}
			else if (instanciableElement.getElementType() == 2)
			{
				el.setText(SCENE_ELEMENT_VALUE);
			}
			else
			{
				return null;
			}

			element.addContent(el);


			// The id is trimmed, so "  abc " is stored as "abc" and a whitespace-only id is
			// rejected. By this point the type child is already in the caller's element, so a null
			// return still leaves it modified.
			if (instanciableElement.getId() != null && !instanciableElement.getId().Trim().Equals(""))
			{
				el = new Element(ID_TAG);
				el.setText(instanciableElement.getId().Trim());
				element.addContent(el);
			}
			else
			{
				return null;
			}

			el = new Element(INSTANCIABLE_TAG);
			if (instanciableElement.isInstanciable() == instanciable)
			{
				el.setText("true");
			}
			else
			{
				el.setText("false");
			}
			element.addContent(el);

			return element;
		}

		public static Element toElement(EIInstanciableElement instanciableElement)
		{

			if (instanciableElement == null)
			{
				return null;
			}

			Element element = new Element(ELEMENT_NAME);
			element = writeElementData(element, instanciableElement);
			return element;
		}

		public static EIInstanciableElement readElementData(Element element, EIInstanciableElement instanciableElement)
		{

			if (element == null || instanciableElement == null)
			{
				return null;
			}


			Element el = element.getChild(ELEMENT_TYPE_TAG);
			// -1 marks a type child that is missing or holds unknown text.
			int type = -1;
			string text;
			if (el != null)
			{
				text = el.getTextTrim();
				if (text.Equals(PERFORMATIVE_STRUCTURE_ELEMENT_VALUE))
				{
					type = 1;
				}
				else if (text.Equals(SCENE_ELEMENT_VALUE))
				{
					type = 2;
				}

			}

			if (type == -1)
			{
				return null;
			}


			el = element.getChild(ID_TAG);
			string id = null;
			if (el != null)
			{
				id = el.getTextTrim();
			}
			// getTextTrim has already stripped whitespace, so an id of only spaces counts as
			// empty.
			if (id == null || id.Equals(""))
			{
				return null;
			}

			el = element.getChild(INSTANCIABLE_TAG);
			string instantiable = null;
			if (el != null)
			{
				instantiable = el.getTextTrim();
			}

			// All setters run together after validation, never partly.
			instanciableElement.setElementType(type);
			instanciableElement.setId(id);
			// A missing instanciable child gives null, which compares unequal to "true" and sets
			// false.
			instanciableElement.setInstanciable("true".Equals(instantiable));

			return instanciableElement;
		}



	}

}
