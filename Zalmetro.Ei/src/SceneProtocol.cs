/*
 * Loads a scene protocol from XML in a fixed order: states, then properties, then arcs, and
 * finally a FloydWarshall table over the states. Arcs must come after States is complete, because
 * each SceneArc looks up its endpoints there. Each arc is also registered in its source's
 * OutputArcs and its target's InputArcs. The Navigate methods answer path queries through that
 * table, and the role-based variants pick an entry or exit state by shortest distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Zalmetro.Ei.Navigation;
using Zalmetro.Ei.Types;

namespace Zalmetro.Ei
{
    public class SceneProtocol
    {
        private String _name;
        private List<SceneNode> _states;
        private List<SceneArc> _arcs;
        private List<PropertyInstance> _properties;

        /// <summary>
        /// Built at the end of the constructor from the states only. It stays null if the
        /// constructor returns early because the protocol has no states or no arcs.
        /// </summary>
        private FloydWarshall _globalNavigation;

        private static readonly SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();

        #region get/set
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<SceneNode> States
        {
            get { return _states; }
            set { _states = value; }
        }

        public List<SceneArc> Arcs
        {
            get { return _arcs; }
            set { _arcs = value; }
        }

        public List<PropertyInstance> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        public FloydWarshall GlobalNavigation
        {
            get { return _globalNavigation; }
            private set { _globalNavigation = value; }
        }
        #endregion get/set

        /// <summary>
        /// With no states, Properties and GlobalNavigation both remain null. With no arcs, only
        /// GlobalNavigation remains null.
        /// </summary>
        public SceneProtocol(XmlNode def, ElectronicInstitution ei)
        {
            Name = def.Attributes["id"].Value;

            // Add states
            States = new List<SceneNode>();
            Arcs = new List<SceneArc>();

            XmlNodeList xmlStates = def.SelectNodes("SceneState");
            if (xmlStates==null || xmlStates.Count==0)
            {
                Log.Warn("Scene protocol '{0}' has no states!", Name);
                return;
            }
            foreach (XmlNode node in xmlStates)
            {
                SceneNode newState = new SceneNode(node, ei);
                // A duplicate name is only warned about and both states are kept. Name lookups
                // such as GetState and arc endpoint resolution then find the earlier state.
                if ( States.Any(w=>w.Name == newState.Name) )
                {
                    Log.Warn("There already exists a state with the same name '{0}' in protocol '{1}'", newState.Name, Name);
                }
                States.Add(newState);
            }

            XmlNodeList xmlProperties = def.SelectNodes("Property");
            if (xmlProperties != null)
            {
                Properties = new List<PropertyInstance>();
                foreach (XmlNode node in xmlProperties)
                {
                    Properties.Add(new PropertyInstance(node));
                }
            }
            
            // Add arcs
            XmlNodeList xmlArcs = def.SelectNodes("SceneArc");
            if (xmlArcs == null || xmlArcs.Count == 0)
            {
                Log.Warn("Scene protocol '{0}' has no arcs!", Name);
                return;
            }
            foreach (XmlNode node in xmlArcs)
            {
                // Copy arc into this protocol
                SceneArc arc = new SceneArc(node, this, ei);

                // Add in/outputs
                Arcs.Add(arc);
                // Registering the arc on both endpoints gives each state its outgoing and incoming
                // arcs.
                arc.From.OutputArcs.Add(arc);
                arc.To.InputArcs.Add(arc);
            }

            List<IInstitutionElement> ies = new List<IInstitutionElement>();
            ies.AddRange(States);
            GlobalNavigation = new FloydWarshall(ies, null);
        }

        /// <summary>
        /// Returns null when no state has that name, and the first match when several do.
        /// </summary>
        public SceneNode GetState(String name)
        {
            return States.Find(w=>w.Name == name);
        }

        /// <summary>
        /// Both states are checked by name, not by reference, before the table is queried. Throws
        /// if either name is unknown.
        /// </summary>
        public List<IInstitutionElement> Navigate(SceneNode from, SceneNode to)
        {
            if (!States.Any(w => w.Name == from.Name) || !States.Any(w => w.Name == to.Name))
            {
                throw new Exception(String.Format("Protocol '{0}' does not have state '{1}' or '{2}'",Name,from.Name,to.Name));
            }
            return GlobalNavigation.GetPath(from, to);
        }

        /// <summary>
        /// Returns the path to the arc's target state, and the cast requires that target to be a
        /// SceneNode.
        /// </summary>
        public List<IInstitutionElement> Navigate(SceneNode from, SceneArc to)
        {
            return Navigate(from, (SceneNode)to.To);
        }

        /// <summary>
        /// Among final states with an exit role that the given role satisfies, picks the one
        /// nearest to from. On equal distances the earlier state in States wins, because the
        /// comparison is strict.
        /// </summary>
        public List<IInstitutionElement> NavigateToExit(Role role, SceneNode from)
        {
            int minLength = Int32.MaxValue;
            SceneNode nodeWithMinLength = null;
            foreach (var node in States.Where(w => w.IsFinal && w.ExitRoles.Any(r => role.Is(r))))
            {
                int length = GlobalNavigation.GetDistance(from, node);
                if (minLength > length)
                {
                    minLength = length;
                    nodeWithMinLength = node;
                }
            }
            return Navigate(from, nodeWithMinLength);
        }

        /// <summary>
        /// Finds an entry state for the role, then a path from it that ends at the arc's target,
        /// handling the three cases below.
        /// </summary>
        public List<IInstitutionElement> NavigateFromStart(Role role, IEdge to)
        {
            // Picks the entry state with the smallest distance to the arc's source (0 when it is
            // the source itself).
            int minLength = Int32.MaxValue;
            SceneNode nodeWithMinLength = null;
            foreach (var node in States.Where(w => w.EnterRoles.Any(role.Is)))
            {
                int length = node == to.From ? 0 : GlobalNavigation.GetDistance(node, to.From);
                if (minLength > length)
                {
                    minLength = length;
                    nodeWithMinLength = node  ;
                }
            }
            if (nodeWithMinLength == null)
            {
                Log.Error("Invalid performative structure! No enter point for role '{0}'", role);
                return null;
            }
            // A self-loop on the entry state itself gives a path of just that state twice.
            if (to.From == nodeWithMinLength && to.To == nodeWithMinLength)
            {
                return new List<IInstitutionElement>() {to.From, to.To};
            }
            // For an arc leading back into the entry state, walk from the entry to the arc's
            // source and then append the entry again as the arc's target. Example: entry w0 and
            // arc w2->w0 give the path w0…w2 followed by w0.
            if (to.From != nodeWithMinLength && to.To == nodeWithMinLength)
            {
                List<IInstitutionElement> path = Navigate(nodeWithMinLength, (SceneNode)to.From);
                if (path != null)
                {
                    path.Add(to.To);
                }
                return path;
            }
            // Otherwise the result is the path from the entry state to the arc's target. Here to
            // must be a SceneArc, or the cast throws.
            return Navigate(nodeWithMinLength, (SceneArc)to);
        }

        /// <summary>
        /// Lists the name, then every state, then every arc, one per line under section headers.
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Scene: " + Name);
            sb.AppendLine("-- States --");
            foreach (var state in States)
            {
                sb.AppendLine(state.ToString());
            }
            sb.AppendLine("-- Arcs --");
            foreach (var arc in Arcs)
            {
                sb.AppendLine(arc.ToString());
            }
            return sb.ToString();
        }
    }
}
