/*
 * Models a directed arc of a performative structure that joins a scene and a transition, built
 * from one XML node. The constructor reads the arc id and the optional destination, then resolves
 * both endpoints by name. The arc direction decides whether the source is looked up among the
 * structure's scenes or its transitions. Each child element becomes an AgentConjunction holding an
 * agent variable, a role, actions and constraints. Every conjunction shares the arc's endpoints,
 * points back to the arc as Parent, and is stored in both AgentConjunctions and Edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace Zalmetro.Ei {

    public class PsArc : IEdge {

        public enum DestinationTypes { One = 0, New, Some }
        public enum ActivityArcType { ActivityToTransition, TransitionToActivity }
        public ActivityArcType Type { get; private set; }

        /// <summary>
        /// One agent entry on an arc. ToString reads Role.Name, so Role has to be set before
        /// formatting.
        /// </summary>
        public class AgentConjunction : IConstrainedEdge {
            public string AgentVariable { get; set; }
            public string[] Constraints { get; set; }
            public string[] Actions { get; set; }
            public Role Role { get; set; }

            public IInstitutionElement From { get; set; }
            public IInstitutionElement To { get; set; }

            public IEdge Parent { get; set; }

            public override string ToString() {
                return String.Format("{0}->{1} ({2})", From, To, Role.Name);
            }

        }

        public List<AgentConjunction> AgentConjunctions { get; set; }
        public List<IConstrainedEdge> Edges { get; set; }

        public string Name { get; private set; }
        public string DestinationType { get; private set; }

        public IInstitutionElement From { get; set; }
        public IInstitutionElement To { get; set; }

        public PsArc(XmlNode nod, ElectronicInstitution ei, PerformativeStructure ps, ActivityArcType type) {
            AgentConjunction agentConjunction;

            // The id attribute is required; if it is missing, the indexer yields null and reading
            // Value throws.
            Name = nod.Attributes["id"].Value;
            // Stays null when the attribute is absent. It is upper-cased but never compared with
            // DestinationTypes here.
            if (nod.Attributes["destination"] != null)
                DestinationType = nod.Attributes["destination"].Value.ToUpper();
            Type = type;

            try {
                // ActivityToTransition resolves sourceref among Scenes and targetref among
                // Transitions; the other direction swaps both lookups. First throws
                // InvalidOperationException when no name matches, and that exception propagates.
                if (type == ActivityArcType.ActivityToTransition) {
                    From = ps.Scenes.First(w => w.Name == nod.Attributes["sourceref"].Value);
                    To = ps.Transitions.First(w => w.Name == nod.Attributes["targetref"].Value);
                } else {
                    To = ps.Scenes.First(w => w.Name == nod.Attributes["targetref"].Value);
                    From = ps.Transitions.First(w => w.Name == nod.Attributes["sourceref"].Value);
                }

            } catch(Exception e) {
                throw e;
            }

            // Both lists are created fresh, so an arc without children ends with two empty lists.
            AgentConjunctions = new List<AgentConjunction>();
            Edges = new List<IConstrainedEdge>();
            // Every child node yields exactly one conjunction, whether or not it has an
            // AgentVariable, Action or Constraint.
            foreach (XmlNode childNode in nod.ChildNodes) {
                agentConjunction = new AgentConjunction() {
                    From = From,
                    To = To,
                    Parent = this
                };
                XmlNode xnNode = childNode.SelectSingleNode("AgentVariable");
                if (xnNode != null) {
                    agentConjunction.AgentVariable = xnNode.Attributes["id"].Value;
                    // Roles must already be loaded into ei; a roleref naming no role makes First
                    // throw.
                    agentConjunction.Role = ei.Roles.First(w => w.Name == xnNode.Attributes["roleref"].Value);
                }

                XmlNodeList xnActions = childNode.SelectNodes("Action");
                if (xnActions != null) {
                    // The array mirrors the matched Action elements in document order; for
                    // example, two Action children give a length-2 array.
                    agentConjunction.Actions = new string[xnActions.Count];
                    for (int i = 0; i < xnActions.Count; i++)
                        agentConjunction.Actions[i] = xnActions[i].InnerText;
                }

                XmlNodeList xnConstrants = childNode.SelectNodes("Constraint");
                if (xnConstrants != null) {
                    agentConjunction.Constraints = new string[xnConstrants.Count];
                    for (int i = 0; i < xnConstrants.Count; i++)
                        agentConjunction.Constraints[i] = xnConstrants[i].InnerText;
                }

                // The same object goes into both lists, so a change made through one list shows in
                // the other.
                AgentConjunctions.Add(agentConjunction);
                Edges.Add(agentConjunction);
            }
        }

        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            // The header differs by direction: ActivityToTransition prints "ArcAT" with the target
            // in angle brackets, the other prints "ArcTA".
            if (Type == ActivityArcType.ActivityToTransition)
                sb.AppendFormat("ArcAT: [{0}] -> <{1}>\r\n", From, To);
            else
                sb.AppendFormat("ArcTA: [{0}] -> [{1}]\r\n", From, To);

            // Conjunctions are appended with no separator, constraints before actions. For
            // example, variable "x", role "Buyer", constraints ["c1"] and null actions give "(x,
            // Buyer[c1])".
            foreach (AgentConjunction ac in AgentConjunctions)
                sb.AppendFormat("({0}, {1}{2}{3})", ac.AgentVariable, ac.Role.Name, ac.Constraints == null ? String.Empty : "[" + String.Join(", ", ac.Constraints) + "]", ac.Actions == null ? String.Empty : "[" + String.Join(", ", ac.Actions) + "]");

            return sb.ToString();
        }
    }

}
