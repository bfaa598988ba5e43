/*
 * A named record made of key/value parameters. It is read from an element whose "name" attribute
 * gives the record name and whose children are DataTypeElementInstance nodes, and GetXml writes it
 * back in the same shape. Parameters are looked up by key, and each lookup takes the first
 * parameter with a matching name, since the Add methods allow duplicates.
 */
using System.Collections.Generic;
using System.Xml;

namespace Zalmetro.Ei.Types
{
    public class DataTypeInstance : IEiType
    {
        public string Name { get; protected set; }

        public List<DataTypeElementInstance> Parameters { get; protected set; }

        /// <summary>
        /// Parameters stays null here; only SetElementValue and the Add methods create it on demand,
        /// so the other members throw until Parse, SetElementValue or an Add method has run.
        /// </summary>
        public DataTypeInstance()
        {
        }

        public DataTypeInstance(XmlNode nod)
        {
            Parse(nod);
        }

        public void Parse(XmlNode nod)
        {
            Name = nod.Attributes["name"].Value;
            // Parsing replaces any existing parameters, and every child node becomes one, so each
            // child must be an element carrying a "key" attribute.
            Parameters = new List<DataTypeElementInstance>();
            foreach (XmlNode xmlNode in nod.ChildNodes)
            {
                Parameters.Add(new DataTypeElementInstance(xmlNode));
            }
        }

        public IEiType Clone()
        {
            var clone = new DataTypeInstance { Name = Name };
            // A null parameter list stays null in the clone; otherwise each parameter is
            // deep-copied.
            if (Parameters != null) clone.Parameters = Parameters.ConvertAll(w => (DataTypeElementInstance)w.Clone());
            return clone;
        }

        public override string ToString()
        {
            return string.Format("'{0}' ['{1}']", Name, Parameters.ToString());
        }

        public void GetXml(XmlNode root)
        {
            var dataType = root.AppendChild(root.OwnerDocument.CreateElement("DataTypeInstance"));
            dataType.Attributes.Append(root.OwnerDocument.CreateAttribute("name")).Value = Name;
            foreach (var parameter in Parameters)
            {
                parameter.GetXml(dataType);
            }
        }

        public string GetInstanceValue(string name)
        {
            // Throws if no parameter has this name or if its value is not an Instance.
            return ((Instance)Parameters.Find(w => w.Name == name).Value).Value.ToString();
        }

        public void SetInstanceValue(string name, string value)
        {
            var instance = Parameters.Find(w => w.Name == name);
            ((Instance)instance.Value).Value = value;
        }

        /// <summary>
        /// Always appends, even when the name already exists, and the value's type defaults to
        /// "string".
        /// </summary>
        public void AddDatatypeInstance(string name, string value, string type = "string")
        {
            var elemInstance = new DataTypeElementInstance();
            elemInstance.Name = name;
            var instance = new Instance();
            instance.Type = type;
            instance.Value = value;
            elemInstance.Value = instance;
            if (Parameters == null) Parameters = new List<DataTypeElementInstance>();
            Parameters.Add(elemInstance);
        }

        public void AddDataTypeElementInstance(DataTypeElementInstance elem)
        {
            if (Parameters == null) Parameters = new List<DataTypeElementInstance>();
            Parameters.Add(elem);
        }

        public IEiType GetElementValue(string name)
        {
            // Returns null when the name is absent, but throws if Parameters was never created.
            if (Parameters.Exists(w => w.Name == name))
            {
                DataTypeElementInstance instance = Parameters.Find(w => w.Name == name);
                return instance.Value;
            }
            return null;
        }

        /// <summary>
        /// Behaves as an upsert: it replaces the value of the first parameter with this name, or
        /// appends a new one.
        /// </summary>
        public void SetElementValue(string name, IEiType value)
        {
            if (Parameters == null) Parameters = new List<DataTypeElementInstance>();
            DataTypeElementInstance datatypeElementInstance = Parameters.Find(w => w.Name == name);
            if (datatypeElementInstance != null)
            {
                datatypeElementInstance.Value = value;
            }
            else
            {
                datatypeElementInstance = new DataTypeElementInstance();
                datatypeElementInstance.Name = name;
                datatypeElementInstance.Value = value;
                Parameters.Add(datatypeElementInstance);
            }
        }
    }
}
