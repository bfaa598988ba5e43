/*
 * Turns an XML element into the IEiType it names by matching the element name and letting that
 * type's constructor parse the node; an unknown name throws NotImplementedException.
 */
using System.Xml;
using System;

namespace Zalmetro.Ei.Types
{
    public static class EiTypeFactory
    {
        public static IEiType CreateType(XmlNode nod)
        {
            // Matching is exact and case-sensitive, and NodeProperty is not among the names, so
            // this method never produces one.
            switch (nod.Name)
            {
                case "Instance": return new Instance(nod);
                case "FunctionInstance": return new FunctionInstance(nod);
                case "NullInstance": return new NullInstance(nod);
                case "DataTypeInstance": return new DataTypeInstance(nod);
                case "ListInstance": return new ListInstance(nod);
                default: break;
            }
            throw new NotImplementedException(string.Format("Type '{0}' is not implemented!", nod.Name));
        }

        /// <summary>Turns a value of the runtime's model (a property value of a monitor event) into an Instance.</summary>
        public static IEiType CreateType(object value)
        {
            // A null value becomes a NullInstance; anything else is stored by its string form.
            if (value == null) return new NullInstance();
            return new Instance(value.ToString());
        }
    }
}
