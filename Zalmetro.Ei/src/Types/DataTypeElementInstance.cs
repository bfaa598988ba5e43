/*
 * A named slot: the "key" attribute of a DataTypeElementInstance element together with one typed
 * value taken from its first child.
 */
using System.Xml;

namespace Zalmetro.Ei.Types
{
    public class DataTypeElementInstance : IEiType
    {
        public string Name { get; set; }

        public IEiType Value { get; set; }

        public DataTypeElementInstance()
        {
        }

        public DataTypeElementInstance(XmlNode nod)
        {
            Parse(nod);
        }

        public void Parse(XmlNode nod)
        {
            Name = nod.Attributes["key"].Value;
            // The first child must be an element name that EiTypeFactory recognises; otherwise
            // CreateType throws.
            Value = EiTypeFactory.CreateType(nod.FirstChild);
        }

        public IEiType Clone()
        {
            // The value is deep-copied through its own Clone, so the copy shares no value object
            // with the original.
            return new DataTypeElementInstance { Name = Name, Value = Value == null ? null : Value.Clone() };
        }

        public override string ToString()
        {
            return string.Format("[{0}: {1}]", Name, Value);
        }

        public void GetXml(XmlNode root)
        {
            var elem = root.AppendChild(root.OwnerDocument.CreateElement("DataTypeElementInstance"));
            elem.Attributes.Append(root.OwnerDocument.CreateAttribute("key")).Value = Name;
            // Value must be set here, or this call throws.
            Value.GetXml(elem);
        }
    }
}
