/*
 * Instance holds one scalar value with a type tag and maps it to and from an "Instance" XML
 * element whose "class" attribute names the type. Parse reads the tag and then the text, and
 * GetXml writes the text and then the tag; the two round-trip because numbers are written with the
 * invariant culture and strings are wrapped in quotes. Assigning Value always runs the coercion in
 * ParseValue and re-derives Type, while string Parse and Clone write the field directly and keep
 * the given Type.
 */
using System;
using System.Xml;
using SLog;

namespace Zalmetro.Ei.Types
{
    /// <summary>
    /// Scalar value. Type holds the XML "class" name and is re-derived on every Value assignment.
    /// </summary>
    public class Instance : IEiType
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private Object _value;

        public string Type { get; set; }

        public Object Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Strings are coerced through double and then bool before remaining strings, so
                // "1" becomes a double.
                _value = ParseValue(value);

                // A long stays as a long but leaves Type unchanged, unlike int.
                if (_value is int) Type = "long";
                else if (_value is float) Type = "double";
                else if (_value is double) Type = "double";
                else if (_value is bool) Type = "boolean";
                else if (_value is string) Type = "string";
            }
        }

        public Instance()
        {
        }

        public Instance(XmlNode nod)
        {
            Parse(nod);
        }

        public Instance(object value)
        {
            Value = value;
        }

        public void Parse(XmlNode nod)
        {
            Type = nod.Attributes["class"].Value;
            // The string branch sets the field directly, so text such as 3 stays a string and Type
            // stays "string"; the other branches go through the Value setter.
            if (Type == "string")
            {
                // Strings are stored quoted in XML; the quotes are stripped here and put back by
                // GetXml.
                _value = nod.InnerText.Trim('"');
            }
            else if (Type == "double")
            {
                double temp;
                // A new NumberFormatInfo is culture-independent, so "." is the decimal separator
                // whatever the machine's culture.
                var formatProv = new System.Globalization.NumberFormatInfo();
                formatProv.CurrencyDecimalSeparator = ".";
                // A parse failure is ignored and yields 0.
                double.TryParse(nod.InnerText, System.Globalization.NumberStyles.Float, formatProv, out temp);
                Value = temp;
            }
            else if (Type == "long")
            {
                long temp;
                // A parse failure is ignored and yields 0.
                long.TryParse(nod.InnerText, out temp);
                // temp is a long, which the setter keeps as is, and Type already reads "long" from
                // the attribute.
                Value = temp;
            }
            else if (Type == "boolean")
            {
                bool temp;
                // Any text other than true or false in some casing yields false.
                bool.TryParse(nod.InnerText, out temp);
                Value = temp;
            }
            else
            {
                throw new NotImplementedException("Type parsing is not implemented: " + Type);
            }
        }

        public IEiType Clone()
        {
            // Copies the field directly so no coercion runs; the held value is a number, bool or
            // string.
            return new Instance { Type = Type, _value = _value };
        }

        public override string ToString()
        {
            // Throws when no value has been set yet.
            return Value.ToString();
        }

        private object ParseValue(object value)
        {
            if (value is double || value is float || value is long || value is int || value is bool) return value;
            if (value is string)
            {
                double temp;
                // Uses the current culture, so what "1.5" turns into depends on the machine's
                // number format.
                if (double.TryParse(value.ToString(), out temp))
                {
                    return temp;
                }
                else
                {
                    bool tempBol;
                    if (bool.TryParse(value.ToString(), out tempBol))
                    {
                        return tempBol;
                    }
                    else return value.ToString();
                }
            }
            // Other types end in this exception; null fails already when GetType is called.
            throw new NotImplementedException("Type is not implemented: " + value.GetType());
        }

        public void GetXml(XmlNode root)
        {
            var node = root.AppendChild(root.OwnerDocument.CreateElement("Instance"));
            if (Value is string)
            {
                node.InnerText = "\"" + Value.ToString() + "\"";
            }
            else
            {
                // Doubles use "." here and bools become "True" or "False", which Parse reads back.
                node.InnerText = Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            node.Attributes.Append(root.OwnerDocument.CreateAttribute("class")).Value = Type;
        }
    }
}
