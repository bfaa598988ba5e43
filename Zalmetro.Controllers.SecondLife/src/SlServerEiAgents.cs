/*
 * Exported through MEF as a ServerTypeBase that hands out SlController instances. Each
 * GetController overload first searches the inherited Controllers list, by avatar or by agent, and
 * builds and stores a new controller only when none matches, so repeated requests with the same
 * key get the same instance.
 */
using System;
using System.ComponentModel.Composition;
using Zalmetro.ConnectionServer;

namespace Zalmetro.Controllers.SecondLife
{
    [Export(typeof(ServerTypeBase))]
    public class SlServerEiAgents : ServerTypeBase
    {
        static readonly Type agentType = typeof (EiAgent);

        public override AgentControllerBase GetController(AvatarData avatar)
        {
            AgentControllerBase controller = Controllers.Find(w => w.Avatar == avatar);
            if (controller == null)
            {
                // Built with a null agent and added to Controllers, so later calls with the same
                // avatar find it instead of building another.
                controller = new SlController(null, avatar);
                Controllers.Add(controller);
            }
            return controller;
        }

        public override AgentControllerBase GetController(EiAgent agent)
        {
            AgentControllerBase controller = Controllers.Find(w => w.Agent == agent);
            if (controller == null)
            {
                controller = new SlController(agent, null);
                Controllers.Add(controller);
            }
            return controller;
        }

        #region ServerTypeBase Members

        public override string Name
        {
            get { return "Second Life (EiAgents)"; }
        }

        public override Type AgentType
        {
            get { return agentType; }
        }

        public override string UniqueId
        {
            get { return "SlServerEiAgents"; }
        }

        #endregion
    }
}
