namespace Zalmetro.ViAgents {
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Xml.Serialization;

    #endregion

    /// <summary>
    ///     Contains Property Information
    /// </summary>
    public class AgentProperty : INotifyPropertyChanged {

        #region Private Fields

        /// <summary>
        /// Cached typed form of StringValue; null means it has not been parsed yet, so the getter
        /// parses lazily.
        /// </summary>
        private object _value;

        #endregion

        #region Event Handlers

        /// <summary>
        ///     Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler   PropertyChanged;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="AgentProperty" /> class.
        /// </summary>
        public AgentProperty() {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="AgentProperty" /> class.
        /// </summary>
        /// <param name="name"> Name of the property </param>
        /// <param name="value"> String-Value of the property </param>
        /// <param name="isfixed"> true if the value is fixed </param>
        public AgentProperty(string name, string value, bool isfixed = false) {
            Name        = name;

            StringValue = value;
            Fixed       = isfixed;

            // Parses once here so Value is typed straight away; a deserialized instance parses on
            // first read instead.
            ParseValue();
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     The Property-Name
        /// </summary>
        [XmlAttribute]
        public string   Name { get; set; }

        /// <summary>
        /// The raw text as read from or written to XML; Value is derived from it.
        /// </summary>
        [XmlAttribute( "value" )]
        public string   StringValue { get; set; }

        /// <summary>
        ///     Property can't be changes
        /// </summary>
        [XmlAttribute( "fixed" )]
        public bool             Fixed { get; set; }

        /// <summary>
        ///     The typed Value for this property
        /// </summary>
        [XmlIgnore]
        public object   Value {
            get {
                if ( _value == null ) {
                    // Parsing runs again whenever the cache is null, which is how a string
                    // assignment to Value takes effect on the next read.
                    ParseValue();
                }

                return _value;
            }
            set {

                // if string is parsed back set string-value again
                if ( value is string ) {
                    // A string is stored as text and the cache cleared, so the next read re-parses
                    // it; "3" becomes the double 3.0, not the string "3".
                    _value        = null;
                    StringValue = value.ToString();
                }
                else {
                    _value = value;
                    StringValue = value == null ? null : Convert.ToString( value, CultureInfo.InvariantCulture );
                }

                OnPropertyChanged( "Value" );
            }
        }

        #endregion

        #region Private and internal methods

        /// <summary>
        ///     Parses the string value to the correct type.
        /// </summary>
        private void ParseValue() {

            // Try to parse the value from the most simple to the more complex values.
            double dbl;
            // Order matters: double is tried first, then bool, so "1" becomes a double and "true"
            // a bool; anything else, including null, stays a string.
            bool   bln;

            // double?
            if ( double.TryParse( StringValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dbl ) ) {
                _value = dbl;
            }
            else {

                // bool?
                if ( bool.TryParse( StringValue, out bln ) ) {
                    _value = bln;
                }
                else {
                    _value = StringValue;
                }
            }
        }

        protected void OnPropertyChanged(string name) {
            PropertyChangedEventHandler handler = PropertyChanged;

            if ( handler != null ) {
                handler( this, new PropertyChangedEventArgs( name ) );
            }
        }

        #endregion
    }
}
