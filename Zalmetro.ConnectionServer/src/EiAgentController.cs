using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime;
using System.Threading;
using SLog;
using Zalmetro.ConnectionServer;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.ConnectionServer.AmeliMessages;
using Zalmetro.ConnectionServer.Expressions;
using Zalmetro.ConnectionServer.MovieScript;
using Zalmetro.ConnectionServer.Plans;
using Zalmetro.Ei;
using Zalmetro.Common;

namespace Zalmetro.ConnectionServer
{
    /// <summary>
    /// Base class for agentcontrollers
    /// </summary>
    public abstract class EiAgentController : AgentControllerBase
    {
        /// <summary>
        /// Logger object
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger(null);

        /// <summary>
        /// Timeout in milliseconds
        /// </summary>
        private const int TimeOut = 10000;

        /// <summary>
        /// Extension manager for agentController extensions
        /// </summary>
        private static EiAgentControllerExtensionManager _extensionManager = new EiAgentControllerExtensionManager();

        /// <summary>
        /// This constructor sets no Agent, Avatar or Extensions, so AgentId and GetExtension fail
        /// on an instance built this way.
        /// </summary>
        public EiAgentController()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="agent"></param>
        /// <param name="avatar"></param>
        public EiAgentController(EiAgent agent, AvatarData avatar)
        {
            // Avatar must be non-null before AgentId is read, since AgentId reads Avatar.Id with
            // no null check.
            Agent = agent;
            Avatar = avatar;

            // Each controller gets its own extension instances from the shared static manager; the
            // manager loads its catalog once per process, when the class is first used.
            Extensions = new List<IEiAgentControllerExtension>();
            foreach (var pair in _extensionManager.Extensions)
                Extensions.Add(pair.Value.GetInstance(this));
        }

        /// <summary>
        /// The environment this agent operates in.
        /// </summary>
        public Environment Environment { get; set; }

        /// <summary>
        /// The agent's internal unique Id.
        /// </summary>
        public int AgentId
        {
            // The id is taken from the avatar, not the agent, so two controllers sharing one
            // avatar report the same AgentId.
            get { return Avatar.Id; }
        }

        #region Events

        /// <summary>
        /// Is raised when an object has newly been spotted
        /// </summary>
        public event Action<EiAgentController, string, Point3d[]> ObjectSpotted;

        /// <summary>
        /// Is raised when the status of the agentcontroller wants to be broadcast
        /// </summary>
        public event Action<EiAgentController, string> StatusChanged;

        /// <summary>
        /// Raises the StatusChanged event
        /// </summary>
        /// <param name="status">Status to broadcast</param>
        public void OnStatusChanged(string status)
        {
            // With no subscribers the status is dropped silently.
            if (StatusChanged != null)
                StatusChanged(this, status);
        }
        #endregion

        #region DI-Stuff

        /// <summary>
        /// The list of extensions
        /// </summary>
        private List<IEiAgentControllerExtension> Extensions
        {
            get;
            set;
        }

        /// <summary>
        /// Returns an extension to our controller, based on its id. Throws exception, if extension doesn't exist!
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IEiAgentControllerExtension GetExtension(string id)
        {
            // First throws InvalidOperationException when no extension matches; when several share
            // an id, the first in load order wins.
            return Extensions.First(w => w.Id == id);
        }

        #endregion

        #region Abstract Methods for Connection Handling

        /// <summary>
        /// Implementations return whether the connection succeeded; null location and simName leave
        /// the choice of start place to the implementation.
        /// </summary>
        public abstract bool Connect(Point3d location = null, string simName = null, bool teleportHome = false);

        public abstract bool Disconnect();

        public abstract bool IsConnected { get; }

        #endregion
    }
}
