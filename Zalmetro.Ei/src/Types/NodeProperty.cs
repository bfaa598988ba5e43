/*
 * A named property holding one typed value. It has only a parameterless constructor, so it gets
 * its data from Parse.
 */
using System;
using System.Xml;

namespace Zalmetro.Ei.Types
{
    public class NodeProperty : IEiType
    {
        public String Name { get; private set; }

        public IEiType Value { get; private set; }

        public void Parse(XmlNode nod)
        {
            Name = nod.Attributes["name"].Value;
            Value = EiTypeFactory.CreateType(nod.FirstChild);
        }

        public IEiType Clone()
        {
            return new NodeProperty { Name = Name, Value = Value == null ? null : Value.Clone() };
        }

        public void GetXml(XmlNode root)
        {
            var node = root.AppendChild(root.OwnerDocument.CreateElement("NodeProperty"));
            node.Attributes.Append(root.OwnerDocument.CreateAttribute("name")).Value = Name;
            // Value is null until Parse runs, so this call throws on an unparsed instance.
            Value.GetXml(node);
        }
    }
}
