/*
 * Represents a role in a hierarchy linked through Parent, loaded from an XML node together with
 * its Property children. AllProperties, EntryRole, GetActivityRole and Is all walk from the role
 * up through its ancestors, so the nearest matching ancestor always wins. RefreshChildren raises
 * change notifications through the whole subtree below a role. The constructors do not set Parent
 * or add to Children; that linking must be done separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using Zalmetro.Ei.Types;

namespace Zalmetro.Ei {
    [XmlRoot]
    public class Role : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }
        public string Id { get { return Name; } }
        public Role Parent { get; set; }
        public List<Role> Children { get; private set; }
        public List<PropertyInstance> Properties { get; private set; }
        public ElectronicInstitution ElectronicInstitution { get; set; }

        /// <summary>
        /// Collects this role's properties first and the root's last. For example, a child with [a]
        /// under a parent with [b] gives [a, b]. Entries with the same name are not merged, and a
        /// new list is built on every read.
        /// </summary>
        public List<PropertyInstance> AllProperties {
            get {
                List<PropertyInstance> ret = new List<PropertyInstance>();
                for (Role r = this; r != null; r = r.Parent) {
                    if (r.Properties != null)
                        ret.AddRange(r.Properties);
                }

                return ret;
            }
        }

        /// <summary>
        /// Walks from this role up towards the root and returns the first one named on any arc
        /// leaving the initial scene of the main performative structure. A role that cannot enter
        /// itself may thus enter as an ancestor.
        /// </summary>
        public Role EntryRole {
            get {
                // Needs ElectronicInstitution and its MainPs to be set. The outer loop goes role
                // by role, so the closest ancestor named on any output arc is returned, even if a
                // farther ancestor appears on an earlier arc.
                Scene initialScene = this.ElectronicInstitution.MainPs.Scenes.Find(w => w.IsInitial);
                for (Role r = this; r != null; r = r.Parent) {
                    foreach (IEdge e in initialScene.OutputArcs) {
                        // Every output arc of the initial scene must be a PsArc, or the cast
                        // throws InvalidCastException.
                        PsArc arc = (PsArc)e;
                        foreach (PsArc.AgentConjunction c in arc.AgentConjunctions) {
                            if (c.Role == r)
                                return r;
                        }
                    }
                }

                throw new ApplicationException(String.Format("Role '{0}' cannot enter the Electronic Institution", Name));
            }
        }

        /// <summary>
        /// Starts both lists empty so that property walks and child recursion never meet null.
        /// </summary>
        public Role() { 
            this.Properties = new List<PropertyInstance>();
            this.Children = new List<Role>();
        }

        public Role(XmlNode def, ElectronicInstitution ei)
            : this() {
            Name = def.Attributes["id"].Value;
            this.ElectronicInstitution = ei;
            XmlNodeList propertyes = def.SelectNodes("Property");
            // The list is replaced only when at least one Property element exists; otherwise the
            // empty list from this() remains.
            if (propertyes != null && propertyes.Count > 0) {
                Properties = new List<PropertyInstance>();
                PropertyInstance newProperty;

                foreach (XmlNode property in propertyes) {
                    newProperty = new PropertyInstance(property);
                    Properties.Add(newProperty);
                }
            }
        }

        /// <summary>
        /// Uses the same nearest-ancestor search as EntryRole, but against a single arc, and throws
        /// naming the arc when neither the role nor any ancestor appears on it.
        /// </summary>
        public Role GetActivityRole(PsArc arc) {
            for (Role parent = this; parent != null; parent = parent.Parent) {
                if (arc.AgentConjunctions.Any(agentConjunction => agentConjunction.Role == parent))
                    return parent;
            }
            throw new ApplicationException(String.Format("Role '{0}' cannot enter the arc '{1}'", Name, arc));
        }

        /// <summary>
        /// Reflexive and based on reference equality, so a separate Role instance with the same
        /// Name does not match.
        /// </summary>
        public bool Is(Role role) {
            for (Role r = this; r != null; r = r.Parent) {
                if (r == role)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Depth-first: each descendant gets an "InheritedGoals" notification, but this role itself
        /// does not.
        /// </summary>
        public void RefreshChildren() {
            foreach (Role r in this.Children) {
                r.RefreshInheritedGoals();
                if (r.Children.Count > 0) {
                    r.RefreshChildren();
                }
            }
        }

        protected void RefreshInheritedGoals() {
            OnPropertyChanged("InheritedGoals");
        }

        protected void OnPropertyChanged(string name) {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
