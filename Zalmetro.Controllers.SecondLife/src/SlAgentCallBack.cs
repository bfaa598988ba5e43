/*
 * Receives calls from the bot server over .NET Remoting as a by-reference object and hands them to
 * the SlController it was built with. The agent id it reports is that controller's avatar user
 * name, and status changes go straight to the controller's AgentStatusChanged. Its lease is
 * lengthened so the server's proxy stays usable between calls.
 */
using System;
using BotServer;
using SLog;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

namespace Zalmetro.Controllers.SecondLife
{
    public class SlAgentCallBack : MarshalByRefObject, IAgentCallback
    {
        private SlController _controller;

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public SlController Controller
        {
            get { return _controller; }
        }

        public SlAgentCallBack(SlController controller)
        {
            _controller = controller;
        }

        #region IAgentCallback Members

        public string AgentId
        {
            get { return _controller.Avatar.UserName; }
        }

        public void AgentStatusChanged(string status)
        {
            _controller.AgentStatusChanged(status);
        }

        #endregion

        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease) base.InitializeLifetimeService();
            // Lease times can be set only while the lease is still Initial; in any later state the
            // lease is returned unchanged.
            if (lease.CurrentState == LeaseState.Initial)
            {
                lease.InitialLeaseTime = TimeSpan.FromMinutes(100);
                lease.SponsorshipTimeout = TimeSpan.FromMinutes(200);
                lease.RenewOnCallTime = TimeSpan.FromMinutes(50);
            }
            return lease;
        }
    }
}
