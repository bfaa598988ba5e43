/*
 * Builds a scene of a performative structure from an XML element. Childless InitialNode and
 * FinalNode elements become initial or final pseudo-scenes without a protocol. Other elements bind
 * to a scene protocol through a SceneType idRef and read their Property children. InputArcs and
 * OutputArcs start empty, and the constructor adds nothing to them. GetState looks up a protocol
 * state by name and returns null for pseudo-scenes or scenes without a protocol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using SLog;
using Zalmetro.Ei.Types;

namespace Zalmetro.Ei {
    public class Scene : IInstitutionElement {
        static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public string Name { get; set; }
        public int Index { get; set; }

        public List<IEdge> InputArcs { get; private set; }
        public List<IEdge> OutputArcs { get; private set; }

        public bool IsInitial { get; private set; }
        public bool IsFinal { get; private set; }

        public SceneProtocol SceneProtocol { get; private set; }

        public List<PropertyInstance> Properties { get; set; }
        public InstitutionElementType PositionType {
            get { return InstitutionElementType.Activity; }
        }

        public string Type { get; private set; }

        public Scene(XmlNode scene, ElectronicInstitution ei) {
            InputArcs = new List<IEdge>();
            OutputArcs = new List<IEdge>();

            // The id attribute is required; reading Value throws if it is missing.
            Name = scene.Attributes["id"].Value;

            // A childless element of any other name only logs a warning, leaving Type,
            // SceneProtocol and Properties null.
            if (!scene.HasChildNodes) {
                if (scene.Name == "InitialNode") {
                    IsInitial = true;
                    Type = "INITIAL";
                } else if (scene.Name == "FinalNode") {
                    IsFinal = true;
                    Type = "FINAL";
                } else
                    Log.Warn("Scene '{0}' has no scene protocol", Name);
            } else {
                // When several SceneType elements exist, only the first one is used below.
                if (scene.SelectNodes("SceneType").Count > 1)
                    Log.Warn("Scene '{0}' has more protocols. VIXEE currently supports only scenes with one scene protocol!", Name);

                XmlNode sceneProtocolNode = scene.SelectSingleNode("SceneType");
                if (sceneProtocolNode != null && sceneProtocolNode.Attributes["idRef"] != null) {
                    string sceneProtocolName = sceneProtocolNode.Attributes["idRef"].Value;
                    // SceneProtocols must be loaded first; an idRef naming no protocol makes First
                    // throw. Type then takes the protocol's name.
                    this.SceneProtocol = ei.SceneProtocols.First(w => w.Name == sceneProtocolName);
                    Type = this.SceneProtocol.Name;
                } else {
                    Log.Warn("Scene '{0}' has no protocol specified!", Name);
                }

                XmlNodeList xnProperties = scene.SelectNodes("Property");
                // The list is created for every scene that has child nodes, even one with no
                // Property elements.
                if (xnProperties != null) {
                    Properties = new List<PropertyInstance>();
                    foreach (XmlNode xnProperty in xnProperties) {
                        Properties.Add(new PropertyInstance(xnProperty));
                    }
                }
            }
        }

        public override string ToString() {
            // The protocol name is printed in brackets, or the brackets are left empty for initial
            // and final nodes.
            return String.Format("{0} [{1}]", this.Name, this.SceneProtocol == null ? String.Empty : this.SceneProtocol.Name);
        }

        public SceneNode GetState(string name) {
            if (this.IsInitial)
                return null;
            if (this.IsFinal)
                return null;

            if (this.SceneProtocol == null) {
                Log.Error("Scene '{0}' has no protocol, can't return node '{1}'", this.Name, name);
                return null;
            }
            // List.Find returns null when no state has the given name, just like the earlier null
            // returns.
            return this.SceneProtocol.States.Find(w => w.Name == name);
        }

    }
}
