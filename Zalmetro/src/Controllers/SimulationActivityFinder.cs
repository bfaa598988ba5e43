/*
 * Finds activities for a simulated agent by scanning the environment's objects, and reports the
 * found object's position to the owning controller instead of moving there. A manual reset event
 * gates each lookup. Pause resets it so FindActivity blocks, while Resume and Stop set it so
 * lookups go ahead.
 */
using System;
using System.Linq;
using System.Threading;
using Zalmetro.Common;
using Zalmetro.ConnectionServer;
using Zalmetro.ViAgents;
using Zalmetro.VirtualWorldObjects;

namespace Zalmetro.Controllers
{
    public class SimulationActivityFinder : ActivityFinderBase
    {
        private SimulationController _controller;
        /// <summary>
        /// Starts signalled, so lookups run until Pause is called. A manual reset event stays open
        /// for every waiting caller until it is reset.
        /// </summary>
        private ManualResetEvent _wait;

        public SimulationActivityFinder(SimulationController controller)
        {
            _controller = controller;

            _wait = new ManualResetEvent(true);
        }

        public override WorldObjectActivity FindActivity(ViAgentState state, string activityName, CancellationToken cancellation)
        {
            // Blocks here while paused, until Resume or Stop sets the event again.
            _wait.WaitOne();
            Thread.Sleep(500);
            foreach (var vwo in Environment.VwObjects)
            {
                // The first object in environment order that offers an activity with exactly this
                // name wins. If no object offers it, the method returns null.
                var activity = vwo.Activities.FirstOrDefault(w => w.Activity == activityName);
                if (activity != null)
                {
                    // First throws if no environment object shares the world object's Id.
                    var envObject = Environment.EnvObjects.First(w => w.Id == vwo.Id);
                    _controller.OnPositionChanged(envObject.Position);

                    return activity;
                }

            }
            return null;
        }

        protected override Point3d CurrentPosition { get; set; }

        /// <summary>
        /// A simulated agent is at the object at once.
        /// </summary>
        public override WorldObjectActivity MoveTo(EiAgentState state, WorldObject worldObject, string activity, CancellationToken cancelation)
        {
            // The position is taken at once from the matching environment object, with no travel.
            // The result is null if the object lacks the named activity.
            CurrentPosition = Environment.GetEnvObject(worldObject).Position;
            _controller.OnPositionChanged(CurrentPosition);
            return worldObject.Activities.FirstOrDefault(w => w.Activity == activity);
        }

        public override void Stop()
        {
            _wait.Set();
        }

        public override void Pause()
        {
            _wait.Reset();
        }

        public override void Resume()
        {
            _wait.Set();
        }
    }
}
