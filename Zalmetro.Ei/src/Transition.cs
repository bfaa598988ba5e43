/*
 * Holds a transition node read from XML: its id becomes Name, its type attribute selects one of
 * TransitionTypes, and its input and output arc lists start empty.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Zalmetro.Ei
{
    /// <summary>
    /// Note: a transition is itself also an institution element
    /// </summary>
    public class Transition : IInstitutionElement
    {
        private String _type;
        private String _name;
        private TransitionTypes _transitionType;
        private int _index;

        private List<IEdge> _inputArcs;
        private List<IEdge> _outputArcs;

        private String _typeString;

        #region get/set
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public TransitionTypes TransitionType
        {
            get { return _transitionType; }
            set { _transitionType = value; }
        }

        /// <summary>
        /// Not set by the constructor, so it starts at 0.
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public List<IEdge> InputArcs
        {
            get { return _inputArcs; }
            private set { _inputArcs = value; }
        }

        public List<IEdge> OutputArcs
        {
            get { return _outputArcs; }
            private set { _outputArcs = value; }
        }

        public String Type
        {
            get { return _typeString; }
            private set { _typeString = value; }
        }

        /// <summary>
        /// Always reports Transition, which lets callers tell transitions apart from other
        /// institution elements.
        /// </summary>
        public InstitutionElementType PositionType 
        {
            get
            {
                return InstitutionElementType.Transition;
            }
        }
        #endregion get/set

        public enum TransitionTypes { Or, OrX, And }

        public Transition(XmlNode transition, PerformativeStructure performativeStructure)
        {
            Name = transition.Attributes["id"].Value;
            // Enum.Parse is case-sensitive here, so the type attribute must be exactly Or, OrX or
            // And. Any other value throws ArgumentException.
            TransitionType = (TransitionTypes)Enum.Parse(typeof(TransitionTypes), transition.Attributes["type"].Value);
            // Keeps the enum name as text, for example OrX, and ToString displays it.
            Type = TransitionType.ToString();

            InputArcs = new List<IEdge>();
            OutputArcs = new List<IEdge>();
        }

        public override string ToString()
        {
            // Example: id t1 with type And prints as "t1 (And)".
            return String.Format("{0} ({1})",Name,Type);
        }
    }
}
