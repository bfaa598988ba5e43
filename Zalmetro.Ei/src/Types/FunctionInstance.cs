/*
 * A named wrapper around one typed value. It is read from a "name" attribute and first child, and
 * its private setters mean only Parse or Clone give it data.
 */
using System.Xml;

namespace Zalmetro.Ei.Types
{
    public class FunctionInstance : IEiType
    {
        public string Name { get; private set; }

        public IEiType Value { get; private set; }

        public FunctionInstance()
        {
        }

        public FunctionInstance(XmlNode nod)
        {
            Parse(nod);
        }

        public void Parse(XmlNode nod)
        {
            Name = nod.Attributes["name"].Value;
            // The first child must be an element EiTypeFactory knows, or parsing throws.
            Value = EiTypeFactory.CreateType(nod.FirstChild);
        }

        public IEiType Clone()
        {
            return new FunctionInstance { Name = Name, Value = Value == null ? null : Value.Clone() };
        }

        public void GetXml(XmlNode root)
        {
            var fun = root.AppendChild(root.OwnerDocument.CreateElement("FunctionInstance"));
            fun.Attributes.Append(root.OwnerDocument.CreateAttribute("name")).Value = Name;
            // After the parameterless constructor Value is null, so this call throws.
            Value.GetXml(fun);
        }
    }
}
