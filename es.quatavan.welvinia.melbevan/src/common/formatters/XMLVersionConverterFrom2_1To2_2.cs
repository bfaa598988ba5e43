/*
 * Upgrades a JDOM element tree from format 2.1 to 2.2 in place. convert2_1To2_2 walks the tree
 * depth first until it reaches PerformativeStructure elements, and each of those has its direct
 * children dispatched by name. Scene-type nodes and sub-structure nodes both become
 * MultipleProtocolNode elements, and their reference attribute turns into a child element. Both
 * kinds of arc have their endpoint-type attribute rewritten to match the merged node name.
 */
using System;
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.common.formatters
{
	public abstract class XMLVersionConverterFrom2_1To2_2 : XMLVersionConverterFrom1_1To2_1
	{
		protected internal virtual void convertPerformativeStructureFrom2_1To2_2(Element element)
		{
			// Iterates a snapshot copy of the children, so renaming them inside the loop cannot
			// disturb the iteration. Children with other names are left as they are.
			ArrayList arrayList = new ArrayList(element.getChildren());
			int count = arrayList.size();
			for (int i = 0; i < count; i++)
			{
				Element element2 = (Element)arrayList.get(i);
				string name = element2.getName();
				if ("SceneTypeNode".Equals(name))
				{
					convertSceneTypeNodeFrom2_1To2_2(element2);
				}
				else if ("SubPerformativeStructureNode".Equals(name))
				{
					convertSubPerformativeStructureNodeFrom2_1To2_2(element2);
				}
				else if ("TransitionToProtocolArc".Equals(name))
				{
					convertTransitionToProtocolArcFrom2_1To2_2(element2);
				}
				else if ("ProtocolToTransitionArc".Equals(name))
				{
					convertProtocolToTransitionArcFrom2_1To2_2(element2);
				}
			}
		}

		public virtual void convert2_1To2_2(Element element)
		{
			// Recursion stops at a PerformativeStructure, so this pass does not visit elements
			// deeper than its direct children.
			if ("PerformativeStructure".Equals(element.getName()))
			{
				convertPerformativeStructureFrom2_1To2_2(element);
			}
			else
			{
				ArrayList arrayList = new ArrayList(element.getChildren());
				int count = arrayList.size();
				for (int i = 0; i < count; i++)
				{
					Element element2 = (Element)arrayList.get(i);
					convert2_1To2_2(element2);
				}
			}
		}

		protected internal virtual void convertSceneTypeNodeFrom2_1To2_2(Element element)
		{
			// Example: <SceneTypeNode scenetyperef="s1" static="true"/> becomes
			// <MultipleProtocolNode staticref="s1"><SceneType idRef="s1"/></MultipleProtocolNode>.
			// The static attribute is always removed, and staticref is set only when static was
			// exactly "true".
			element.setName("MultipleProtocolNode");
			string attributeValue = element.getAttributeValue("scenetyperef");
			if (attributeValue != null)
			{
				element.removeAttribute("scenetyperef");
				Element element2 = new Element("SceneType");
				element2.setAttribute("idRef", attributeValue);
				element.addContent(element2);
			}
			string attributeValue2 = element.getAttributeValue("static");
			element.removeAttribute("static");
			if ("true".Equals(attributeValue2))
			{
				element.setAttribute("staticref", attributeValue);
			}
		}

		protected internal virtual void convertSubPerformativeStructureNodeFrom2_1To2_2(Element element)
		{
			// Same rewrite as for scene-type nodes, except that performativestructureref moves
			// into a PerformativeStructure child carrying idRef.
			element.setName("MultipleProtocolNode");
			string attributeValue = element.getAttributeValue("performativestructureref");
			if (attributeValue != null)
			{
				element.removeAttribute("performativestructureref");
				Element element2 = new Element("PerformativeStructure");
				element2.setAttribute("idRef", attributeValue);
				element.addContent(element2);
			}
			string attributeValue2 = element.getAttributeValue("static");
			element.removeAttribute("static");
			if ("true".Equals(attributeValue2))
			{
				element.setAttribute("staticref", attributeValue);
			}
		}

		protected internal virtual void convertTransitionToProtocolArcFrom2_1To2_2(Element element)
		{
			// The arc keeps its element name. Only a targettype naming one of the two merged node
			// kinds is replaced; any other value stays.
			string attributeValue = element.getAttributeValue("targettype");
			if ("SceneTypeNode".Equals(attributeValue) || "SubPerformativeStructureNode".Equals(attributeValue))
			{
				element.setAttribute("targettype", "MultipleProtocolNode");
			}
		}

		protected internal virtual void convertProtocolToTransitionArcFrom2_1To2_2(Element element)
		{
			// Mirror of the transition-to-protocol case, applied to the sourcetype attribute.
			string attributeValue = element.getAttributeValue("sourcetype");
			if ("SceneTypeNode".Equals(attributeValue) || "SubPerformativeStructureNode".Equals(attributeValue))
			{
				element.setAttribute("sourcetype", "MultipleProtocolNode");
			}
		}

		protected internal XMLVersionConverterFrom2_1To2_2()
		{
		}
	}
}
