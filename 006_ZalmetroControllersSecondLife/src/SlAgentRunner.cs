using System;
using Zalmetro.ConnectionServer;
using Zalmetro.Controllers.SecondLife;
using Zalmetro.ViAgents;

namespace Zalmetro.Controllers.SecondLife
{
    public class SlAgentRunner : IAgentRunner
    {
        #region Avatar created event
        public event Action<SlAgentRunner, SlController> AvatarCreated;

        public void OnAvatarCreated(SlController avatar)
        {
            // Handlers are optional; with none attached the controller is still returned.
            if (AvatarCreated != null)
            {
                AvatarCreated(this, avatar);
            }
        }
        #endregion

        #region Constructors
        public SlAgentRunner()
        {
        }
        #endregion

        /// <summary>
        /// Subscribers are notified before the caller receives the controller, so they can set it
        /// up first.
        /// </summary>
        public AgentController CreateRunAgent(ViAgent agent, AvatarData avatardef)
        {
            var controller = new SlController(agent, avatardef);
            OnAvatarCreated(controller);
            return controller;
        }
    }
}
