/*
 * Moves an agent through the bot server and keeps its environment up to date from the server's
 * callbacks. MoveTo asks the server to walk the agent to the object's position, then compares the
 * target with the position last stored by PositionChanged. Newly spotted object ids are added to
 * the environment once, and the controller hears of them only when a world object carries that id
 * as its foreign id. Path events pass straight to the controller, and Pause and Resume act on the
 * server as a whole.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Zalmetro.ConnectionServer;
using System.Threading;
using Zalmetro.Common;
using Zalmetro.ViAgents;
using Zalmetro.VirtualWorldObjects;
using BotServer;
using Zalmetro.Controllers.SecondLife;

namespace Zalmetro.Controllers.SecondLife
{
    public class SlActivityFinder : ActivityFinderBase, IAgentMovementCallback
    {
        #region Logger
        private static readonly SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();
        #endregion

        #region Private fields
        private readonly SlController _avatar;
        private EiAgentState _state;
        private string _activityName;
        private Point3d _position;
        #endregion

        #region Constructor
        public SlActivityFinder(SlController avatar)
        {
            _avatar = avatar;
            _position = new Point3d();
            // Rectangle takes x, y, width and height, so the area spans 50 to 150 on both axes.
            SearchArea = new Rectangle(50, 50, 100, 100);
        }
        #endregion

        #region ActivityFinderBase overrides
        protected override Point3d CurrentPosition
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }

        public override void Pause()
        {
            // OsServer is reached through the SlController type with no AgentId, unlike MoveTo, so
            // the pause is not limited to this agent.
            SlController.OsServer.Pause();
        }

        public override void Resume()
        {
            SlController.OsServer.Resume();
        }

        public override void Stop()
        {
        }
        #endregion

        #region Moving to an activity
        /// <summary>
        /// Moves the agent to a position where it can perform the activity
        /// </summary>
        /// <param name="state">Agent state</param>
        /// <param name="worldObject">World object that offers the activity</param>
        /// <param name="activity">Activity name</param>
        /// <param name="cancelation">Cancelation token</param>
        /// <returns>The object activity, NULL if the job failed</returns>
        public override WorldObjectActivity MoveTo(EiAgentState state, WorldObject worldObject, string activity, CancellationToken cancelation)
        {
            EnvironmentObject obj = Environment.GetEnvObject(worldObject);
            Point3d dest = obj.Position;
            _state = state;
            _activityName = activity;
            // Z is sent as 0, and the arrival check below also looks only at X and Y.
            SlController.OsServer.MoveTo(AgentId, (float)dest.X, (float)dest.Y, 0);
            // The bot server returns once the bot has arrived or given up, its PositionChanged
            // reports having come in on the way. The agent has arrived when the last reported
            // position is within 5 units of the target on both X and Y.
            if (System.Math.Abs(dest.X - _position.X) > 5 || System.Math.Abs(dest.Y - _position.Y) > 5)
            {
                // For example, a target of (100, 40) and a last position of (103, 47) differ by 7
                // on Y, so the move counts as failed.
                Log.Error("Agent did not arrive to his position");
                return null;
            }
            // The name match uses string equality, so it is case-sensitive. No match gives null,
            // the same result as a failed move.
            foreach (WorldObjectActivity act in worldObject.Activities)
                if (act.Activity == activity)
                    return act;
            return null;
        }

        /// <summary>
        /// The avatar's id is what the bot server knows this agent by.
        /// </summary>
        public int AgentId { get { return _avatar.Avatar.Id; } }
        #endregion

        #region IAgentMovementCallback Members

        public void SpottedObject(string id, Point3d[] bounds)
        {
            // Sightings that arrive before an environment is set are dropped, not kept for later.
            if (Environment == null) return;
            // Only the first report of an id is stored; later bounds for the same id are ignored.
            if (!Environment.EnvObjects.Any(w => (w.Id == id)))
            {
                Log.Debug("Spotted: {0}", id);

                EnvironmentObject envObj = new EnvironmentObject() {Id = id};
                envObj.Boundaries.AddRange(bounds);
                Environment.EnvObjects.Add(envObj);

                WorldObject worldObj = Environment.VwObjects.FirstOrDefault(w => w.ForeignId == id);
                // The environment object stays added even when no world object matches; only the
                // controller call is skipped.
                if (worldObj == null) return;
                _avatar.OnObjectSpotted(id, bounds);
            }
        }

        public void PositionChanged(float x, float y, float z)
        {
            _position.X = x;
            _position.Y = y;
            _position.Z = z;
            _avatar.OnPositionChanged(_position);
        }

        public void PathGenerated(Point3d[] points)
        {
            _avatar.OnPathGenerated(points);
        }

        public void PathNavigationError(string reason)
        {
            // The reason text is not passed on to the controller.
            _avatar.OnPathError();
        }

        public void PathNavigationFinished()
        {
            _avatar.OnPathFinished();
        }

        #endregion
    }
}
