/*
 * Stands for an absent value: it carries no data, writes an empty NullInstance element and prints
 * as "null".
 */
using System.Xml;

namespace Zalmetro.Ei.Types
{
    public class NullInstance : IEiType
    {
        public NullInstance()
        {
        }

        public NullInstance(XmlNode nod)
        {
            // no need to parse it
        }

        /// <summary>
        /// There is nothing to read, because the element carries no content.
        /// </summary>
        public void Parse(XmlNode nod)
        {
            // no need to parse it
        }

        public IEiType Clone()
        {
            return new NullInstance();
        }

        public override string ToString()
        {
            return "null";
        }

        public void GetXml(XmlNode root)
        {
            root.AppendChild(root.OwnerDocument.CreateElement("NullInstance"));
        }
    }
}
