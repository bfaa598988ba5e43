/*
 * Builds the request that moves an agent state along one or more scene arcs at once. The
 * constructor writes one "scene" element per arc under "root", holding role, target, target type
 * and target id, and then sets the institution, the message name and the source arguments. The
 * overrides tell MessageBase which response names mean success or failure and how many responses
 * to expect.
 */
using System.Xml;
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.AmeliMessages
{
    public class MoveToScenesMessage : MessageBase
    {
        private const string PositiveResponseValue = "MovedToSceneEvent";
        private const string PositiveAmeliResponseValue = "EnteredSceneEvent";
        private const string NegativeResponseValue = "MoveToScenesFailedEvent";
        private const string MessageName = "MoveToSceneMessage";
        private const string TransfomId = "MoveToScenes";

        private XmlDocument _doc;
        private SceneState[] _sceneStates;

        public MoveToScenesMessage(EiAgentState state, PsArc.AgentConjunction[] arcs, SceneState[] sceneStates)
        {
            _sceneStates = sceneStates;
            _doc = new XmlDocument();
            XmlNode root = _doc.AppendChild(_doc.CreateElement("root"));

            // arcs and sceneStates are read by the same index, so sceneStates needs at least as
            // many entries as arcs; arcs[0] supplies the source, so arcs must not be empty.
            for (int i = 0; i < arcs.Length; i++)
            {
                XmlNode scene = root.AppendChild(_doc.CreateElement("scene"));

                scene.AppendChild(_doc.CreateElement("role")).InnerText = arcs[i].Role.Name;
                scene.AppendChild(_doc.CreateElement("target")).InnerText = arcs[i].To.Name;

                PsArc psArc = arcs[i].Parent as PsArc;

                // Only "one" and "new" are accepted, in any letter case. "one" sends the
                // destination type itself, while "new" sends the target scene's protocol name and
                // needs an Ei.Scene target; any other type throws.
                switch (psArc.DestinationType.ToLower())
                {
                    case "one":
                        scene.AppendChild(_doc.CreateElement("targetType"))
                             .InnerText = psArc.DestinationType;
                        break;
                    case "new":
                        scene.AppendChild(_doc.CreateElement("targetType"))
                            .InnerText = ((Ei.Scene)(arcs[i].To)).SceneProtocol.Name;
                        break;
                    default:
                        throw new System.NotImplementedException(
                            string.Format("Scene arc type '{0}' is not yet implemented!", psArc.DestinationType));
                }

                // A null scene state sends "0" as the target id.
                scene.AppendChild(_doc.CreateElement("targetId"))
                     .InnerText = sceneStates[i] == null ? "0" : sceneStates[i].Id.Id.ToString();
            }

            Institution = state.ElectronicInstitution.Name;
            Name = MessageName;

            AddArgument("psId", state.ElectronicInstitution.MainPs.Name);
            AddArgument("source", arcs[0].From.Name);
            AddArgument("sourceId", state.PsPosition.Id);
            AddArgument("sourceType", arcs[0].From.Type);
        }

        #region MessageBase overrides

        public override string TransformationId { get { return TransfomId; } }

        /// <summary>
        /// One response is expected and checked per scene state, so three target scenes mean three
        /// responses.
        /// </summary>
        public override int TotalResponses { get { return _sceneStates.Length; } }
        public override int CheckResponses { get { return _sceneStates.Length; } }

        public override string PositiveResponse { get { return PositiveResponseValue; } }
        public override string NegativeResponse { get { return NegativeResponseValue; } }
        public override string AmeliPositiveResponse { get { return PositiveAmeliResponseValue; } }

        public override XmlDocument Document { get { return _doc; } set { _doc = value; } }

        #endregion
    }
}
