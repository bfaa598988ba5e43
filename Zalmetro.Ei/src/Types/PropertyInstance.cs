/*
 * Holds a named property value along with descriptive flags: required, a type name and a list
 * marker. It is filled from an XML node or from a type name plus text. InstanceValue reads and
 * writes the value only when it is a plain Instance. The class does not implement IEiType, and its
 * Clone keeps just Name and Value.
 */
using System;
using SLog;
using System.Xml;

namespace Zalmetro.Ei.Types
{
    public class PropertyInstance
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public PropertyInstance()
        {
        }

        public PropertyInstance(XmlNode nod)
        {
            Parse(nod);
        }

        public PropertyInstance(string name, IEiType value)
        {
            Name = name;
            Value = value;
        }

        public PropertyInstance(string name, object value)
        {
            Name = name;
            // The raw object is wrapped in an Instance.
            Value = new Instance(value);
        }


        public string Name { get; set; }

        public IEiType Value { get; set; }

        public bool Required { get; set; }

        public string Type { get; set; }

        public bool List { get; set; }

        public object InstanceValue
        {
            get
            {
                // The getter throws for every non-Instance value, including a null Value.
                if (Value is Instance)
                {
                    return ((Instance)Value).Value;
                }
                throw new NotImplementedException("Only Instance is supported");
            }
            set
            {
                // A null Value gets a new Instance holding the object itself, while an existing
                // Instance receives value.ToString(). For example, int 5 is stored as 5 the first
                // time and as "5" afterwards.
                if (Value == null)
                {
                    Value = new Instance(value);
                }
                else if (Value is Instance)
                {
                    ((Instance)Value).Value = value.ToString();
                }
                else throw new NotImplementedException("Only Instance is supported");
            }
        }

        public void Parse(string type, string value)
        {
            try
            {
                // Type names are matched case-sensitively; an unknown name is logged and the text
                // stored unchanged.
                switch (type)
                {
                    case "Time":
                        InstanceValue = long.Parse(value);
                        break;

                    case "Integer":
                        InstanceValue = int.Parse(value);
                        break;

                    case "Boolean":
                        InstanceValue = bool.Parse(value);
                        break;

                    case "Float":
                        InstanceValue = float.Parse(value);
                        break;

                    case "String":
                        InstanceValue = value;
                        break;

                    default:
                        Log.Warn("Unsupported function type argument '{0}' defaulting to 'string'", type);
                        InstanceValue = value;
                        break;
                }
            }
            catch (Exception e)
            {
                Log.ErrorException(e, "Error parsing value '{0}' with expected type '{1}'", value, type);
            }
        }

        public void Parse(XmlNode nod)
        {
            if (nod.Attributes["key"] != null)
            {
                Name = nod.Attributes["key"].Value;
            }
            if (nod.Attributes["type"] != null)
            {
                Type = nod.Attributes["type"].Value;
            }
            if (nod.Attributes["list"] != null)
            {
                List = bool.Parse(nod.Attributes["list"].Value);
            }
            // key, type and list are optional and keep their earlier values when absent, but
            // required must be present and parse as a bool.
            Required = bool.Parse(nod.Attributes["required"].Value);
            // The value sits one level down: the first child wraps the typed element, which is its
            // own first child.
            if (nod.FirstChild != null && nod.FirstChild.FirstChild != null)
            {
                Value = EiTypeFactory.CreateType(nod.FirstChild.FirstChild);
            }
        }

        public PropertyInstance Clone()
        {
            // Required, Type and List are not copied to the clone.
            return new PropertyInstance(Name, Value == null ? null : Value.Clone());
        }

        public override string ToString()
        {
            return Name + ": " + Value;
        }
    }
}
