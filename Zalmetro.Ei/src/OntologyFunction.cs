using System.Collections.Generic;
using System.Xml;
using Zalmetro.Ei.Types;

namespace Zalmetro.Ei
{
    /// <summary>Defines a function used inside scene.</summary>
    public class OntologyFunction
    {
        /// <summary>Name of function. </summary>
        public string Name { get; set; }

        /// <summary>List of function input arguments. </summary>
        public List<PropertyInstance> Arguments { get; set; }

        /// <summary>Constructor for OntologyFunction. </summary>
        public OntologyFunction(System.Xml.XmlNode nod)
        {
            // A function node without a "name" attribute throws here.
            Name = nod.Attributes["name"].Value;
            Arguments = new List<PropertyInstance>();

            // Arguments keep their document order. With no argument nodes the list stays empty
            // rather than null.
            XmlNodeList args = nod.SelectNodes("FunctionTypeArgument");
            if (args != null)
                if (args.Count > 0)
                    foreach (XmlNode argNode in args)
                    {
                        var ontArg = new PropertyInstance(argNode);
                        Arguments.Add(ontArg);
                    }
        }

        /// <summary>Short description. </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
