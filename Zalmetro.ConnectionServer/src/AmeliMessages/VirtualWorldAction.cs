/*
 * A message describing an agent's action in the virtual world: the action name, where it happens
 * and the agent that performs it. Reading TransformationId throws NotImplementedException.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using SLog;
using Zalmetro.Ei;
using static Zalmetro.Ei.SceneArc;
using Zalmetro.Ei.Types;

namespace Zalmetro.ConnectionServer.AmeliMessages
{
    public class VirtualWorldAction : MessageBase
    {
        public EiAgent EiAgent { get; set; }

        public VirtualWorldAction(string actionName, string location, EiAgent agent)
        {
            Name = actionName;
            Location = location;
            EiAgent = agent;
        }

        public override string TransformationId { get { throw new NotImplementedException(); } }
    }
}
