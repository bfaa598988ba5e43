using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Zalmetro.Common;
using Zalmetro.Genetics;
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
            return new SlAgentController(agent, avatardef, controller);
        }
    }

    /// <summary>
    /// The launch manager's side of an SlController: the agent runs with the controller's activity
    /// finder and hears its movement; starting logs the avatar in first.
    /// </summary>
    public class SlAgentController : AgentController
    {
        public SlController Controller { get; private set; }

        public SlAgentController(ViAgent agent, AvatarData avatar, SlController controller)
            : base(agent, avatar)
        {
            Controller = controller;
            controller.Runner = this;
            ActivityFinder = controller.ActivityFinder;
        }

        /// <summary>
        /// The agent joins once the bot server has told that its avatar logged in (an avatar still
        /// logged in is kept, its status and movement now come to this controller); a failed login
        /// starts nothing.
        /// </summary>
        public override bool Start(Environment environment, List<ViAgentRole> roles, TimeKeeper timer)
        {
            var status = new BlockingCollection<string>();
            Action<EiAgentController, string> heard = (c, s) => status.Add(s);
            Controller.StatusChanged += heard;
            Controller.SubscribeToServer();
            if (!Controller.IsConnected)
            {
                Controller.Connect();
                string s;
                while ((s = status.Take()) != "LoginFinished" && s != "LoginFailed") { }
            }
            Controller.StatusChanged -= heard;
            return Controller.IsConnected && base.Start(environment, roles, timer);
        }

        public override bool Connect(Point3d location = null, string simName = null, bool teleportHome = false)
        {
            return Controller.Connect(location, simName, teleportHome);
        }

        public override bool Disconnect()
        {
            return Controller.Disconnect();
        }

        public override bool IsConnected
        {
            get { return Controller.IsConnected; }
        }

        // The bot server offers no appearance or stop calls.
        public override Gene[] GetAppearance() { throw new NotSupportedException(); }

        public override bool SetAppearance(Gene[] genes, bool persist) { throw new NotSupportedException(); }

        public override void SetOutfit(List<AppearanceItem> outfit) { throw new NotSupportedException(); }

        public override void StopMovement() { throw new NotSupportedException(); }
    }
}
