/*
 * Locates a world object that offers a named activity and drives the agent to it. FindActivity
 * reads the agent culture's remembered locations, seeding them from all world objects when nothing
 * is known, and drops objects the agent may not use. It then accepts an object already within
 * activation distance, moves to the nearest candidate through the abstract MoveTo, or falls back
 * to a random walk. Subclasses supply movement, the current position and pause/resume/stop
 * control. The remoting lease is lengthened for long searches.
 */
using Zalmetro.Common;
using Zalmetro.ConnectionServer;
using SLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zalmetro.VirtualWorldObjects;

namespace Zalmetro.ViAgents
{
    public abstract class ActivityFinderBase : MarshalByRefObject
    {
        public System.Drawing.Rectangle SearchArea { get; set; }

        public Environment Environment { get; set; }

        protected abstract Point3d CurrentPosition { get; set; }

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A failed move to a remembered location forgets that location and restarts the search
        /// recursively, so null comes back only once cancellation has been requested.
        /// </summary>
        public virtual WorldObjectActivity FindActivity(ViAgentState state, string activityName, CancellationToken cancellation)
        {
            WorldObjectActivity activity = null;

            //znam toto misto ?
            var locations = state.Culture.GetLocation(activityName);

            //ne 
            if (locations == null)
            {

                //pridam vsechny 
                foreach (var v in Environment.VwObjects)
                {
                    //muzu do mistneho knowledge
                    foreach (var a in v.Activities)
                    {
                        // Every activity of every object is recorded, not only the requested one,
                        // so later searches for other activities already find known locations.
                        state.Culture.AddLocation(a.Activity, v);
                    }

                }
                //kde to je 
                locations = state.Culture.GetLocation(activityName);
            }

            // kontrola, zdali se v mistech aktivita nachazi
            if (locations != null && locations.Count > 0)
            {
                // Walks backwards so that removing entry i does not shift entries still to be
                // checked. Objects the agent cannot use, or that lack the activity, are dropped.
                for (int i = locations.Count - 1; i >= 0; i--)
                {
                    if (!CheckWorldObject(state, (WorldObject)locations[i].Value, activityName, null))
                    {
                        locations.Remove(locations[i]);
                    }
                }
            }

            if (locations == null || locations.Count == 0)
            {
                //nemam znalost, jdu na random walk
                Log.Info("Unknown Scene '{0}', starting random walk", activityName);

                // Picks a random object each round and tries MoveTo until an activity is returned
                // or cancellation is requested; the loop has no other exit.
                while (!cancellation.IsCancellationRequested && activity == null)
                {
                    // vyber nahodny objekt
                    WorldObject item = Environment.VwObjects[new Random().Next(Environment.VwObjects.Count)];

                    //analyza jsem nikam nedosel ci neco -  skusim jit na jinou object
                    activity = this.MoveTo(state, item, activityName, cancellation); ;

                }

            }
            else
            {
                Log.Info("Location of '{0}' is known to the agent!", activityName);

                // pokud jsou location != NULL
                // vyberu prvni ?
                WorldObject nearestObject = (WorldObject)locations[0].Value;
                // The first candidate is the default target, so MoveTo still receives an object
                // when the loop below finds nothing nearer.
                EnvironmentObject firstEnv = Environment.GetEnvObject(nearestObject);
                Point3d foundLocation = firstEnv.Position;
                double distance = double.MaxValue;


                using (var enumr = locations.GetEnumerator())
                    while (enumr.MoveNext())
                    {
                        var nodeIterator = enumr.Current;
                        var itemIterator = (WorldObject)nodeIterator.Value;
                        EnvironmentObject itemEnv = Environment.GetEnvObject(itemIterator);

                        // pokud je vzdalenost mensi nez pocet aktovaci distance
                        WorldObjectActivity objectActivity = itemIterator.Activities.First(w => w.Activity == activityName);

                        // If the agent is already close enough, the activity is used without
                        // moving and the object becomes the agent's location. For example, an
                        // agent at (0,0) and an object centre at (2,2) are about 2.83 apart, which
                        // is under an activation distance of 3.
                        if (GetDistance(itemEnv.Position) < objectActivity.ActivationDistance)
                        {
                            Log.Info("Activity '{0}' found and approached", activityName);
                            state.Location = itemIterator;
                            return objectActivity;
                        }
                        else
                        {
                            // pokud jdu bliz je to dobre?, muzu se pres cele misto dostat
                            if (distance > GetDistance(itemEnv.Position))
                            {
                                // Keeps the closest candidate seen so far; the strict comparison
                                // means the earlier of two equally distant objects wins.
                                distance = GetDistance(itemEnv.Position);
                                foundLocation = itemEnv.Position;
                                nearestObject = itemIterator;
                            }
                        }
                    }


                Log.Info("Moving to world object with activity '{0}'", activityName);

                //pokud se mi nepovedlo nar kdyz jsem byl moc daleko 
                //jinak 
                activity = this.MoveTo(state, nearestObject, activityName, cancellation);
                // MoveTo returning null without cancellation means the remembered object no longer
                // serves the activity. It is forgotten so the recursive call cannot pick it again.
                // Once no locations remain, the recursion ends in the random walk.
                if (activity == null && !cancellation.IsCancellationRequested)
                {
                    Log.Warn("Known location of the Scene '{0} at '{1}' does not exist anymore, repeating search", activityName, foundLocation);
                    state.Culture.RemoveLocation(activityName, nearestObject);
                    if (!cancellation.IsCancellationRequested)
                    {
                        return this.FindActivity(state, activityName, cancellation);
                    }
                    return null;
                }
            }


            return activity;
        }

        public abstract void Pause();
        public abstract void Resume();
        public abstract void Stop();

        public abstract WorldObjectActivity MoveTo(EiAgentState state, WorldObject worldObject, string activity, CancellationToken cancelation);

        /// <summary>
        /// The agent may use the object only if its owner list admits the agent and the object
        /// lists the activity. A passing object is also recorded in the culture as a location of
        /// that activity.
        /// </summary>
        protected bool CheckWorldObject(ViAgentState agentState, WorldObject obj, string activityName, Point3d location)
        {
            //nema v seznamu owneru - nemuzu pouzit
            if (!obj.IsOwner(agentState.Agent.Name))
            {
                return false;
            }

            var objectActivity = obj.Activities.FirstOrDefault(w => w.Activity == activityName);
            if (objectActivity == null)
                return false;

            agentState.Culture.AddLocation(activityName, obj);
            return true;
        }

        /// <summary>
        /// True as soon as any of the agent's states accepts the object, which also records the
        /// object in that state's culture.
        /// </summary>
        protected bool CheckWorldObject(ViAgent agent, WorldObject obj, string activityName, Point3d location)
        {
            foreach (var s in agent.States)
            {
                if (this.CheckWorldObject((ViAgentState)s, obj, activityName, location))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Planar distance that ignores Z; from (0,0) to (3,4) it is 5.
        /// </summary>
        private double GetDistance(Point3d position)
        {
            return Math.Sqrt((CurrentPosition.X - position.X) * (CurrentPosition.X - position.X) +
                                (CurrentPosition.Y - position.Y) * (CurrentPosition.Y - position.Y));


        }

        public override object InitializeLifetimeService()
        {
            // Lease times can only be changed while the lease is still in its initial state, hence
            // the check. The object then lives 100 minutes, each call renews it to at least 50
            // minutes, and sponsors get 200 minutes to answer.
            var lease = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                lease.InitialLeaseTime = TimeSpan.FromMinutes(100);
                lease.SponsorshipTimeout = TimeSpan.FromMinutes(200);
                lease.RenewOnCallTime = TimeSpan.FromMinutes(50);
            }
            return lease;
        }
    }
}
