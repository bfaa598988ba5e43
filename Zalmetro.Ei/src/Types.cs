using System;
using System.Collections.Generic;
using System.Xml;

namespace Zalmetro.Ei
{
    public class DataTypeElement
    {

		#region Properties

        /// <summary>
        /// identifier.
        /// </summary>
        private string key;

        private bool required;

        private bool list;

        private string type;

        private Zalmetro.Ei.Types.IEiType defaultValue;

        public string Key
        {
            get { return key; }
            private set { key = value; }
        }

        public bool Required
        {
            get { return required; }
            private set { required = value; }
        }

        public bool List
        {
            get { return list; }
            private set { list = value; }
        }

        public string Type
        {
            get { return type; }
            private set { type = value; }
        }

        public Zalmetro.Ei.Types.IEiType DefaultValue
        {
            get { return defaultValue; }
            private set { defaultValue = value; }
        }
		#endregion

        /// <summary>
        /// Builds one element of a data type from its XML node; key, required, list and type
        /// attributes are all mandatory and a missing one throws.
        /// </summary>
        public DataTypeElement(XmlNode nod)
        {
            Key = nod.Attributes["key"].Value;
            Required = bool.Parse(nod.Attributes["required"].Value);
            List = bool.Parse(nod.Attributes["list"].Value);
            Type = nod.Attributes["type"].Value;

            // Only the first child element under DefaultValue is used; without one, DefaultValue
            // stays null.
            XmlNode defaultValueNod = nod.SelectSingleNode("DefaultValue/*");
            if (defaultValueNod != null)
            {
                // The factory decides the concrete value type from the child node itself.
                DefaultValue = Zalmetro.Ei.Types.EiTypeFactory.CreateType(defaultValueNod);
            }
        }
    }

    /// <summary>
    /// A named data type with a constructor and an ordered list of its elements.
    /// </summary>
    public class DataType
    {
        #region Properties

        /// <summary>
        /// Type name.
        /// </summary>
        private string name;

        private string constructor;

        /// <summary>
        /// Data type elements.
        /// </summary>
        private List<DataTypeElement> elements;

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return name; }
            private set { name = value; }
        }

        public string Constructor
        {
            get { return constructor; }
            private set { constructor = value; }
        }

        /// <summary>
        /// Gets the elements.
        /// </summary>
        /// <value>
        /// The elements.
        /// </value>
        public List<DataTypeElement> Elements
        {
            get { return elements; }
            private set { elements = value; }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DataType"/> class.
        /// </summary>
        /// <param name='nod'>
        /// XML node.
        /// </param>
        public DataType(XmlNode nod)
        {
            // Name and constructor attributes are mandatory; child nodes other than
            // DataTypeElement, including text and comments, are skipped.
            Elements = new List<DataTypeElement>();
            Name = nod.Attributes["name"].Value;
            Constructor = nod.Attributes["constructor"].Value;

            foreach (XmlNode childNode in nod.ChildNodes)
            {
                // Elements keep document order, so any positional use of the list follows the XML.
                if (childNode.Name == "DataTypeElement")
                {
                    Elements.Add(new DataTypeElement(childNode));
                }
            }
        }
    }

    /// <summary>
    /// An element definition with the same shape as a data type element, but with type and name
    /// optional.
    /// </summary>
    public class ExtendedType
    {
        #region Properties

        private string constructor;

        /// <summary>
        /// Element identifier in the type.
        /// </summary>
        private string key;

        /// <summary>
        /// Indicates if it's required that the element must be initialized.
        /// </summary>
        private bool required;

        private bool list;

        private string type;

        private string typeName;

        /// <summary>
        /// Default value for the element.
        /// </summary>
        private Zalmetro.Ei.Types.IEiType defaultValue;
                
        /// <summary>
        /// Gets the constructor.
        /// </summary>
        /// <value>
        /// The constructor.
        /// </value>
        public string Constructor
        {
            get { return constructor; }
            private set { constructor = value; }
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public string Key
        {
            get { return key; }
            private set { key = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ExtendedType"/> is required.
        /// </summary>
        /// <value>
        /// <c>true</c> if required; otherwise, <c>false</c>.
        /// </value>
        public bool Required
        {
            get { return required; }
            private set { required = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Zalmetro.Ei.ExtendedType"/> is list.
        /// </summary>
        /// <value>
        /// <c>true</c> if list; otherwise, <c>false</c>.
        /// </value>
        public bool List
        {
            get { return list; }
            private set { list = value; }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public string Type
        {
            get { return type; }
            private set { type = value; }
        }

        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <value>
        /// The name of the type.
        /// </value>
        public string TypeName
        {
            get { return typeName; }
            private set { typeName = value; }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public Zalmetro.Ei.Types.IEiType DefaultValue
        {
            get { return defaultValue; }
            private set { defaultValue = value; }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedType"/> class.
        /// </summary>
        /// <param name='nod'>
        /// XML node.
        /// </param>
        public ExtendedType(XmlNode nod)
        {
            // Constructor, key, required and list must be present; bool.Parse throws on anything
            // other than "true" or "false".
            Constructor = nod.Attributes["constructor"].Value;
            Key = nod.Attributes["key"].Value;
            Required = bool.Parse(nod.Attributes["required"].Value);
            List = bool.Parse(nod.Attributes["list"].Value);

            // Type and TypeName are left null when their attributes are absent, so callers must
            // allow null for both.
            if (nod.Attributes["type"] != null)
            {
                Type = nod.Attributes["type"].Value;
            }

            if (nod.Attributes["name"] != null)
            {
                TypeName = nod.Attributes["name"].Value;
            }

            // As with data type elements, only the first child of DefaultValue is read, and no
            // child leaves DefaultValue null.
            XmlNode defaultValueNod = nod.SelectSingleNode("DefaultValue/*");
            if (defaultValueNod != null)
            {
                DefaultValue = Zalmetro.Ei.Types.EiTypeFactory.CreateType(defaultValueNod);
            }
        }
    }


    /// <summary>
    /// An enumeration identified by its key, with its allowed values held as a list instance.
    /// </summary>
    public class EnumerationType
    {
		#region Properties

        private string key;

        private string type;

        private Zalmetro.Ei.Types.ListInstance instances;

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public string Key
        {
            get { return key; }
            private set { key = value; }
        }

        public string Type
        {
            get { return type; }
            private set { type = value; }
        }

        public Zalmetro.Ei.Types.ListInstance Instances
        {
            get { return instances; }
            private set { instances = value; }
        }
		#endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationType"/> class.
        /// </summary>
        /// <param name='nod'>
        /// XML node.
        /// </param>
        public EnumerationType(XmlNode nod)
        {
            // Key is mandatory; type is optional and stays null when absent.
            Key = nod.Attributes["key"].Value;

            if (nod.Attributes["type"] != null)
            {
                Type = nod.Attributes["type"].Value;
            }

            // The whole node is handed to the list instance, which reads the enumeration values
            // itself.
            Instances = new Zalmetro.Ei.Types.ListInstance(nod);
        }
    }
}
