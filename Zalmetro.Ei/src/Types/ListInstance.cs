/*
 * An ordered list of typed values stored as the children of a ListInstance element, each built by
 * EiTypeFactory.
 */
using System.Collections.Generic;
using System.Xml;
using System.Linq;

namespace Zalmetro.Ei.Types
{
    public class ListInstance : IEiType
    {
        public List<IEiType> List { get; private set; }

        public ListInstance()
        {
            List = new List<IEiType>();
        }

        public ListInstance(XmlNode nod)
        {
            Parse(nod);
        }

        public void Parse(XmlNode nod)
        {
            // Parsing replaces the list, and every child node is sent to the factory, so
            // non-element children such as text make it throw.
            List = new List<IEiType>();
            foreach (XmlNode childNode in nod.ChildNodes)
            {
                List.Add(EiTypeFactory.CreateType(childNode));
            }
        }

        public IEiType Clone()
        {
            // Each element is deep-copied through its own Clone.
            return new ListInstance { List = List.ConvertAll(w => w.Clone()) };
        }

        public override string ToString()
        {
            var result = List.Aggregate(string.Empty, (current, eiType) => current + eiType + ", ");
            return result.Trim(',');
        }

        public void GetXml(XmlNode root)
        {
            var list = root.AppendChild(root.OwnerDocument.CreateElement("ListInstance"));
            foreach (var eiType in List)
            {
                // Each element writes itself as a child of the new ListInstance node, so order is
                // kept on a round trip.
                eiType.GetXml(list);
            }
        }
    }
}
