/*
 * Drives one bot's avatar through the OpenMetaverse GridClient in three ways. Single-step moves
 * send one control update, wait 1.5 s, and judge from the position whether the step was blocked.
 * Turns set a new body rotation. Autopilot approaches go to a point or an avatar. Position is
 * cached in _pos, filled by terse object updates for the agent itself and read lazily from the
 * client while it is still zero, and every set raises PositionChanged. ApproachSynchronized wraps
 * Approach in a SynchronizationManager check that re-issues the autopilot when the agent stalls
 * and ends on arrival or, optionally, on a collision flagged by the step methods, while subclasses
 * supply SmartApproach.
 */
using System;
using System.Collections.Generic;
using OpenMetaverse;
using SLog;
using System.Threading;
using Zalmetro.OpenSim.Utils;

namespace Zalmetro.OpenSim.Navigation
{
    public abstract class NavigationBase
    {
        #region Variable Declarations
        protected GridClient Client;
        protected OsBot Bot;
        protected bool _isMoving;
        protected bool _isStopped;
        /// <summary>
        /// Set by the four single-step moves when a step fails to move the agent, cleared when
        /// ApproachSynchronized starts, and read by that approach's check.
        /// </summary>
        private bool _isCollision;
        private HeightMap _heightMap;
        /// <summary>
        /// Vector3.Zero here means the position is not yet known; the Position getter then reads it
        /// from the client.
        /// </summary>
        private Vector3 _pos;

        /// <summary>
        /// Milliseconds the step methods wait after one control update before checking whether the
        /// agent moved.
        /// </summary>
        private const int SingleMoveDelay = 1500;
        /// <summary>
        /// Stop-short distance used by the avatar overloads of Approach and SmartApproach.
        /// </summary>
        private const int SociallyCorrectDistance = 2;
        private const float WalkUnit = 2f;
        private const int WaitForApproachMSec = 20000;
        /// <summary>
        /// Tolerance for SimpleMoveCollisionHeuristic: ending a step within 0.8 of the start counts
        /// as blocked.
        /// </summary>
        private const float VectorComparisonMagnitude = 0.8f;
        #endregion

        #region Instance Initialization
        public NavigationBase(OsBot bot)
        {
            Client = bot.Client;
            // Every instance feeds ObjectUpdateHandler from here, which updates Position and so
            // raises PositionChanged for the agent's own updates.
            Client.Objects.TerseObjectUpdate += ObjectUpdateHandler;
            Bot = bot;
            _pos = Vector3.Zero;
            _heightMap = new HeightMap(Client);
        }
        #endregion

        #region Interface
        /// <summary>
        /// Implemented by subclasses; MoveBack(float) and the other SmartApproach overloads all end
        /// up here, with val as the stop-short distance.
        /// </summary>
        public abstract bool SmartApproach(Vector3 site, float val);

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public event Action<OsBot, Vector3> PositionChanged;

        public Vector3 Position
        {
            get
            {
                // Zero doubles as "unknown", so an agent truly at the region origin is re-read
                // from the client on each get; each such read also raises PositionChanged.
                if (_pos.Equals(Vector3.Zero))
                {
                    _pos = Client.Self.RelativePosition;
                    OnPositionChanged(_pos);
                }
                return _pos;
            }
            protected set
            {
                _pos = value;
                OnPositionChanged(value);
            }
        }

        public virtual void StopMovement()
        {
            Log.Debug("Movement Stopped");
            _isStopped = true;
        }

        public void StartMovement()
        {
            Log.Debug("Movement Started");
            _isStopped = false;
        }

        /* Moves the avatar forward by a single step. */
        public bool MoveForward()
        {
            // Captured before the control update so the heuristic can compare it with where the
            // agent is after the wait.
            Vector3 oldPos = Position;

            _isMoving = false;
            // Sends one forward (AT_POS) control update built from the current camera axes and
            // body and head rotations; the final true asks for reliable delivery.
            Client.Self.Movement.SendManualUpdate(AgentManager.ControlFlags.AGENT_CONTROL_AT_POS, Client.Self.Movement.Camera.Position,
                                                      Client.Self.Movement.Camera.AtAxis, Client.Self.Movement.Camera.LeftAxis, Client.Self.Movement.Camera.UpAxis,
                                                      Client.Self.Movement.BodyRotation, Client.Self.Movement.HeadRotation, Client.Self.Movement.Camera.Far,
                                                      AgentFlags.None, AgentState.None, true);
            // Blocks the calling thread for 1.5 s so position updates can arrive before the check.
            Sleep(SingleMoveDelay);
            _isMoving = false;

            bool hasCollided = SimpleMoveCollisionHeuristic(oldPos);
            if (hasCollided)
            {
                // The flag is cleared when ApproachSynchronized starts, so stop-on-collision
                // sees only steps blocked during that approach.
                _isCollision = true;
            }

            // True means the agent moved farther than the 0.8 tolerance.
            return !hasCollided;
        }

        /* Move the agent forward a specified distance */
        protected bool MoveForward(float inDistance) /* inDistance parameter represents 'strides' - approx 1 metre */
        {
            try
            {
                Vector3 finalPosition;
                Vector3 startPosition = Position;
                Vector3 eurPath = GetEulerRotation();
                float rotInRads = eurPath.Z;

                // Yaw from GetEulerRotation gives the heading: yaw 0 and inDistance 3 put the
                // target 3 further along X, and yaw π/2 puts it 3 further along Y; Z keeps the
                // start height.
                float horizontalDistToTarget = (float)Math.Cos(rotInRads) * inDistance;
                float verticalDistToTarget = (float)Math.Sin(rotInRads) * inDistance;

                finalPosition = new Vector3(startPosition);
                finalPosition.X += horizontalDistToTarget;
                finalPosition.Y += verticalDistToTarget;

                /* finally, use the more intelligent Approach method */
                Approach(finalPosition);

                // Approach only starts the autopilot and returns, so this reads the position right
                // after the request; success needs the agent within 1 of the untruncated target.
                return Vector3.Distance(this.Position, new Vector3(finalPosition.X, finalPosition.Y, finalPosition.Z)) < 1f;
            }
            catch (Exception ex)
            {
                Log.Debug("Error in MoveForward");
                Log.Debug(ex.ToString());
            }

            // Reached only after an exception.
            return false;
        }

        /* Move the agent back a specified distance */
        protected bool MoveBack(float inDistance)
        {
            Vector3 finalPosition = Vector3.Zero;
            // The estimate, half a turn from the current yaw at 2.084, is only written to the log
            // below for comparison with the actual position.
            Vector3 newPosition = EstimateMovePosition(3.1415927f /*PI*/, 2.084f);

            try
            {
                Vector3 startPosition = new Vector3(Position);
                Vector3 eurPath = new Vector3(0f, 0f, 0f);
                // Unlike MoveForward, yaw here comes from the client's BodyRotation rather than
                // SimRotation.
                Client.Self.Movement.BodyRotation.GetEulerAngles(out eurPath.X, out eurPath.Y, out eurPath.Z);

                float rotInRads = eurPath.Z;

                float horizontalDistToTarget = (float)Math.Cos(rotInRads) * inDistance;
                float verticalDistToTarget = (float)Math.Sin(rotInRads) * inDistance;

                finalPosition = new Vector3(startPosition);
                // Subtracting the heading offset puts the target behind the agent: yaw 0 and
                // inDistance 2 lower X by 2.
                finalPosition.X -= horizontalDistToTarget;
                finalPosition.Y -= verticalDistToTarget;

                // Dispatches to the subclass's SmartApproach with stop distance 0; the method's
                // result comes from the distance check below instead.
                SmartApproach(finalPosition);
            }
            catch (Exception ex)
            {
                Log.Debug("Error in MoveBack");
                Log.Debug(ex.ToString());
            }

            Log.Debug("estimatedPos = " + newPosition);
            Log.Debug("actualPos = " + Position);

            // If an exception hit before finalPosition was set, it is still Zero and this measures
            // the distance to the region origin.
            if (Vector3.Distance(this.Position, new Vector3(finalPosition.X, finalPosition.Y, finalPosition.Z)) < 1f)
                return true;
            else
                return false;
        }

        public bool MoveBack()
        {
            Vector3 oldPos = Position;

            _isMoving = false;
            // AT_NEG is the backward control flag; the rest matches the forward step.
            Client.Self.Movement.SendManualUpdate(AgentManager.ControlFlags.AGENT_CONTROL_AT_NEG, Client.Self.Movement.Camera.Position,
                                                      Client.Self.Movement.Camera.AtAxis, Client.Self.Movement.Camera.LeftAxis, Client.Self.Movement.Camera.UpAxis,
                                                      Client.Self.Movement.BodyRotation, Client.Self.Movement.HeadRotation, Client.Self.Movement.Camera.Far, AgentFlags.None, AgentState.None, true);
            Sleep(SingleMoveDelay);
            _isMoving = false;

            bool hasCollided = SimpleMoveCollisionHeuristic(oldPos);
            if (hasCollided)
            {
                _isCollision = true;
            }
            return !hasCollided;
        }

        public bool MoveRight()
        {
            Vector3 oldPos = Position;

            _isMoving = false;
            // LEFT_NEG, movement against the left axis, is a step to the right.
            Client.Self.Movement.SendManualUpdate(AgentManager.ControlFlags.AGENT_CONTROL_LEFT_NEG, Client.Self.Movement.Camera.Position,
                                                      Client.Self.Movement.Camera.AtAxis, Client.Self.Movement.Camera.LeftAxis, Client.Self.Movement.Camera.UpAxis,
                                                      Client.Self.Movement.BodyRotation, Client.Self.Movement.HeadRotation, Client.Self.Movement.Camera.Far, AgentFlags.None, AgentState.None, true);
            Sleep(SingleMoveDelay);
            _isMoving = false;

            bool hasCollided = SimpleMoveCollisionHeuristic(oldPos);
            if (hasCollided)
            {
                _isCollision = true;
            }

            return !hasCollided;
        }

        public bool MoveLeft()
        {
            Vector3 oldPos = Position;

            _isMoving = false;
            // LEFT_POS steps along the left axis.
            Client.Self.Movement.SendManualUpdate(AgentManager.ControlFlags.AGENT_CONTROL_LEFT_POS, Client.Self.Movement.Camera.Position,
                                                      Client.Self.Movement.Camera.AtAxis, Client.Self.Movement.Camera.LeftAxis, Client.Self.Movement.Camera.UpAxis,
                                                      Client.Self.Movement.BodyRotation, Client.Self.Movement.HeadRotation, Client.Self.Movement.Camera.Far, AgentFlags.None, AgentState.None, true);
            Sleep(SingleMoveDelay);
            _isMoving = false;

            bool hasCollided = SimpleMoveCollisionHeuristic(oldPos);
            if (hasCollided)
            {
                _isCollision = true;
            }

            return !hasCollided;
        }

        /* turns the agent right (clockwise) by 45 degrees */
        public void TurnRight()
        {
            try
            {
                Log.Debug("Current Body Rotation: " + GetEulerRotation().Z * (180 / Math.PI));

                Vector3 rot = GetEulerRotation();
                // 45° is about 0.785 rad; subtracting it turns clockwise seen from above, so yaw
                // 90° becomes 45°.
                rot.Z -= (float)(45 * (Math.PI / 180));

                Log.Debug("Updated Body Rotation: " + rot.Z * (180 / Math.PI));
                // The first delegate applies the new rotation and sets the turn flag; the second
                // resends an update and reports done only when the yaw read back equals the target
                // exactly, with a 500 ms limit.
                new SynchronizationManager(() =>
                {
                    Client.Self.Movement.BodyRotation = Quaternion.CreateFromEulers(rot);
                    Client.Self.Movement.TurnLeft = false;
                    Client.Self.Movement.TurnRight = true;
                    Client.Self.Movement.SendUpdate();
                    return;
                }, () =>
                {
                    float newRot = GetEulerRotation().Z;
                    Client.Self.Movement.SendUpdate();
                    return newRot == rot.Z;

                }, 500);
                Log.Debug("Body Rotation After TurnRight: " + GetEulerRotation().Z * (180 / Math.PI));
            }
            catch (Exception ex)
            {
                Log.Debug("Error in TurnRight");
                Log.Debug(ex.ToString());
            }
        }

        /* turns the agent left (anti-clockwise) by 45 degrees */
        public void TurnLeft()
        {
            try
            {
                Log.Debug("Current Body Rotation: " + GetEulerRotation().Z * (180 / Math.PI));

                Vector3 rot = GetEulerRotation();
                // Adding 45° turns anticlockwise: yaw 0 becomes about 0.785 rad.
                rot.Z += (float)(45 * (Math.PI / 180));

                Log.Debug("Updated Body Rotation: " + rot.Z * (180 / Math.PI));

                new SynchronizationManager(() =>
                {
                    Client.Self.Movement.BodyRotation = Quaternion.CreateFromEulers(rot);
                    Client.Self.Movement.TurnRight = false;
                    Client.Self.Movement.TurnLeft = true;
                    // SendUpdate(true) requests reliable delivery, unlike the plain SendUpdate in
                    // TurnRight.
                    Client.Self.Movement.SendUpdate(true);
                    return;
                }, () =>
                {
                    Client.Self.Movement.SendUpdate();
                    return GetEulerRotation().Z == rot.Z;
                }, 500);
                Log.Debug("Body Rotation After TurnLeft: " + GetEulerRotation().Z * (180 / Math.PI));
            }
            catch (Exception ex)
            {
                Log.Debug("Error in TurnLeft");
                Log.Debug(ex.ToString());
            }
        }

        /* Turns the agent around by 180 degrees */
        public void TurnAround()
        {
            try
            {
                Vector3 rot = GetEulerRotation();
                // Adding π reverses the heading, so yaw 0.5 becomes about 3.64 rad.
                rot.Z += (float)Math.PI;
                new SynchronizationManager(() =>
                {
                    Client.Self.Movement.BodyRotation = Quaternion.CreateFromEulers(rot);
                    Client.Self.Movement.SendUpdate(true);
                    return;
                }, () =>
                {
                    // Compares all three angles, not just yaw, and allows up to 10 s.
                    return GetEulerRotation().Equals(rot);

                }, 10000);
            }
            catch (Exception ex)
            {
                Log.Debug("Error in TurnAround");
                Log.Debug(ex.ToString());
            }
            // Sent whether the turn succeeded or threw.
            Client.Self.Movement.SendUpdate();
        }
        #endregion Actions

        #region Intelligent Movement

        /* Move towards an avatar within a socially correct default distance. */
        public void Approach(Avatar av)
        {
            Approach(av, SociallyCorrectDistance);
        }

        /* Move towards an avatar within a given distance */
        public void Approach(Avatar inAvatar, float inDistance)
        {
            Vector3 avatarPosition = inAvatar.Position;

            /* If the avatar is not on the same parcel and the avatar is part of another prim, we need to account for this prim's position in our navigation since bots can't actually
             * move into a parcel they are not avatar moveable on */
            if (!IsInsideParcel(avatarPosition) && inAvatar.ParentID != 0)
            {
                uint avLocalID = inAvatar.LocalID;

                // Searches the current sim's prim list for the prim the avatar is linked to
                // through ParentID.
                Primitive linkedPrim = Client.Network.CurrentSim.ObjectsPrimitives.Find(prim => prim.LocalID == inAvatar.ParentID);

                /* If the parent prim has a position != 0 - indicating we're not just repeatedly requesting the position (and getting a slow response), use its position instead */
                if (linkedPrim != null && linkedPrim.Position != Vector3.Zero)
                {
                    avatarPosition = linkedPrim.Position;
                }
            }

            Approach(avatarPosition, inDistance);
        }

        /* Move towards a target position. */

        public void Approach(Vector3 inPosition)
        {
            Approach(inPosition, 0);
        }

        public bool Approach(Vector3 inPosition, float inDistance)
        {
            // Set before the request and left true; ApproachSynchronized clears it when its check
            // ends.
            _isMoving = true;
            try
            {
                // Standing first lets a seated agent start moving.
                Client.Self.Stand();

                // Points from the target back toward the agent.
                Vector3 normPos = Vector3.Normalize(Position - inPosition);

                // The first part reduces to inPosition, so the goal lies inDistance short of it on
                // the agent's side: agent (10,0,0), target (20,0,0) and distance 2 give normPos
                // (-1,0,0) and goal (18,0,0).
                Vector3 finalPosition = (Position + (inPosition - Position)) + (normPos * inDistance);

                // Convert.ToInt32 rounds to the nearest whole number, halves to even; only a
                // positive terrain height replaces the goal's Z, since HeightAtPoint returns 0
                // when the height is unknown.
                float pointHeight = HeightAtPoint(Convert.ToInt32(inPosition.X), Convert.ToInt32(inPosition.Y));
                if (pointHeight > 0)
                {
                    finalPosition.Z = pointHeight;
                }

                // Truncation toward zero, so 18.7 becomes 18 and the goal sits on whole metres.
                finalPosition.X = (int)finalPosition.X;
                finalPosition.Y = (int)finalPosition.Y;
                finalPosition.Z = (int)finalPosition.Z;

                /* turn toward the position we are heading to. This should be done before the pilot request to maximise efficiency.
                   Of note, TurnToward also sends a ModelUpdate previously so it is not necessary independently. */
                Client.Self.Movement.TurnToward(finalPosition);

                Client.Self.AutoPilotLocal((int)finalPosition.X, (int)finalPosition.Y, finalPosition.Z);
                Log.Info("Piloting to <{0}, {1}, {2}>", finalPosition.X, finalPosition.Y, finalPosition.Z);
            }
            catch (Exception ex)
            {
                Log.Debug("Error in Approach");
                Log.Debug(ex.ToString());
                // False only on an exception; true means the autopilot request was sent, not that
                // the agent arrived.
                return false;
            }

            return true;
        }

        public void SmartApproach(Avatar av)
        {
            SmartApproach(av, SociallyCorrectDistance);
        }

        public void SmartApproach(Avatar inAvatar, float inDistance)
        {
            // Uses the avatar's own position, without the linked-prim substitution that
            // Approach(Avatar, float) makes.
            SmartApproach(inAvatar.Position, inDistance);
        }

        public void SmartApproach(Vector3 inPos)
        {
            SmartApproach(inPos, 0f);
        }

        /// <summary>
        /// Overridable default that does not stop on collision.
        /// </summary>
        protected virtual bool ApproachSynchronized(Vector3 inPos, float inDistance)
        {
            return ApproachSynchronized(inPos, inDistance, false);
        }

        protected bool ApproachSynchronized(Vector3 inPos, float inDistance, bool inStopOnCollision)
        {
            // Reset whenever the agent moves, so elapsed below measures time since the last
            // movement.
            DateTime startTime = DateTime.Now;
            Vector3 lastPosition = Position;
            // A step blocked before this approach must not stop it.
            _isCollision = false;

            // The first delegate starts the autopilot, and the second is the check that returns
            // true when the approach is over; WaitForApproachMSec is the limit handed over.
            new SynchronizationManager(() =>
            {
                Approach(inPos, inDistance);
            }, () =>
            {
                var agentPos = new Vector2(Position.X, Position.Y);
                var approachPos = new Vector2(inPos.X, inPos.Y);
                // Planar distance truncated to an int: 2.9 m counts as 2, so with inDistance 2 the
                // approach finishes.
                var distance = (int)Vector2.Distance(approachPos,agentPos);

                var spanDif = DateTime.Now - startTime;
                var elapsed = spanDif.TotalMilliseconds;
                // A collision only counts after more than a second without movement.
                bool collision = elapsed > 1000 && _isCollision;

                // Spaces the checks about 100 ms apart.
                Sleep(100);

                if (distance <= inDistance || (inStopOnCollision && collision))
                {
                    return true;
                }

                /* same position. we're probably stuck somewhere. try again */
                if (elapsed > 500 && lastPosition.Equals(Position))
                {
                    // Re-issues the same autopilot request after more than 500 ms without moving;
                    // startTime is not reset here, so this repeats on each later check until the
                    // agent moves.
                    Log.Info("Probably stuck, so retrying destination: {0}", inPos);
                    Approach(inPos, inDistance);
                }
                else if (!lastPosition.Equals(Position))
                {
                    /* reset start time */
                    startTime = DateTime.Now;
                }

                // Compared on the next check to detect movement.
                lastPosition = Position;
                return false;
            }, WaitForApproachMSec);

            // Runs after the manager returns, however the check ended.
            _isMoving = false;
            Client.Self.AutoPilotCancel();

            /* reset forward position to make sure we don't keep walking */
            Client.Self.Movement.AtPos = false;

            // The final result uses full 3D distance, unlike the loop check, so a height
            // difference can make it fail; it is truncated like the loop check, since the target
            // was truncated to whole metres.
            if ((int)Vector3.Distance(inPos, Position) <= inDistance)
            {
                return true;
            }
            return false;
        }

        public bool ApproachFly(Vector3 inPos, float inDistance)
        {
            // Passing true turns flying on before the approach.
            Client.Self.Fly(true);
            // Goes through the virtual overload, so a subclass override also applies when flying.
            return ApproachSynchronized(inPos, inDistance);
        }

        protected void OnPositionChanged(Vector3 position)
        {
            // Raising is skipped when there are no subscribers.
            if (PositionChanged != null)
            {
                PositionChanged(Bot, position);
            }
        }
        #endregion  Intelligent Movement

        #region Utility Methods

        protected virtual bool IsInsideParcel(Vector3 inPoint)
        {
            Parcel parcel = GetCurrentParcel();
            if (parcel == null)
            {
                // With no known parcel, every point counts as inside, so parcel checks do not
                // block movement.
                return true;
            }
            Vector3 pMin = parcel.AABBMin;
            Vector3 pMax = parcel.AABBMax;

            // Only X and Y are tested; Z is ignored.
            return this.IsPointInsideBounds(inPoint, pMin, pMax);
        }

        protected Parcel GetCurrentParcel()
        {
            try
            {
                var parcels = Client.Network.CurrentSim.Parcels;

                // Every parcel whose bounding box strictly contains the agent's position is a
                // candidate; boxes can overlap, so the smallest Area wins and ties keep the first
                // one found.
                List<Parcel> currentParcels = parcels.FindAll(p =>
                {
                    Vector3 pMin = p.AABBMin;
                    Vector3 pMax = p.AABBMax;

                    return IsPointInsideBounds(Position, pMin, pMax);
                });

                Parcel smallestParcel = null;

                foreach (var currentParcel in currentParcels)
                {
                    if (smallestParcel == null)
                    {
                        smallestParcel = currentParcel;
                    }
                    else if (currentParcel.Area < smallestParcel.Area)
                    {
                        smallestParcel = currentParcel;
                    }
                }

                // With no match, falls back to the entry indexed 0 if present; otherwise null is
                // returned.
                if (smallestParcel == null && parcels.Count > 0 && parcels[0] != null)
                {
                    smallestParcel = parcels[0];
                }

                return smallestParcel;
            }
            catch (Exception )
            {
                Log.Debug("Error! SLBot.GetCurrentParcel:  Unable to retrieve the current parcel");
                // An exception yields a new Parcel(0) rather than null, so IsInsideParcel then
                // tests that parcel's bounds instead of answering true.
                return new Parcel(0);
            }
        }

        protected void ObjectUpdateHandler(object sender, TerseObjectUpdateEventArgs ev)
        {
            // Matches the agent by local ID or by the prim's full ID; the setter then raises
            // PositionChanged for each such update.
            if (ev.Update.LocalID == Client.Self.LocalID || ev.Prim.ID.Equals(Client.Self.AgentID))
                Position = ev.Update.Position;
        }

        protected Vector3 GetEulerRotation()
        {
            try
            {
                Vector3 eurPath = Vector3.Zero;
                float x, y, z;
                // Reads SimRotation, while the turn methods write Movement.BodyRotation; their
                // checks compare against this value.
                Client.Self.SimRotation.GetEulerAngles(out x, out y, out z);

                eurPath.X = x;
                // GetEulerAngles gives roll, pitch, yaw, so callers read yaw from Z, as MoveForward
                // and the turns do.
                eurPath.Y = y;
                eurPath.Z = z;
                return eurPath;
            }
            catch (Exception ex)
            {
                Log.Debug("Error in GetEulerRotation");
                Log.Debug(ex.ToString());
            }

            // Zero on any exception, which callers read as yaw 0.
            return Vector3.Zero;
        }

        protected void Sleep(int time)
        {
            // Blocks the calling thread; the step methods and the approach check rely on it to let
            // position updates arrive.
            Thread.Sleep(time);
        }

        /// <summary>
        /// True when the agent ended within 0.8 of the start, meaning the step is treated as
        /// blocked; subclasses can replace the test.
        /// </summary>
        protected virtual bool SimpleMoveCollisionHeuristic(Vector3 inStartPos)
        {
            /* approx the position */
            return inStartPos.ApproxEquals(this.Position, VectorComparisonMagnitude);
        }

        /* Calculate where the agent's new position will be if it moves to a specified angle and distance from its current position 
         * Since we can't rely on actually receiving the next correct position, clients use this method to determine when to decide
         * to auto-rubberband back to the previous locations if it becomes apparent that the server is not responding to movement requests. 
         * inAngleIncremet represents how soon to rotate before or after the current yaw (rotation around z axis) - eg PI would be 180 degrees forward or backward */
        private Vector3 EstimateMovePosition(float inAngleIncrement, float inDistance)
        {
            Vector3 estimatedNewPosition = Vector3.Zero;

            try
            {
                Vector3 oldPos = Position;
                Vector3 eulerRot = GetEulerRotation();

                // Yaw 0 with increment π and distance 2.084 adds about -2.084 to X and 0 to Y.
                float rotInRads = eulerRot.Z + inAngleIncrement;

                float horizontalDistToTarget = (float)Math.Cos(rotInRads) * inDistance;
                float verticalDistToTarget = (float)Math.Sin(rotInRads) * inDistance;

                estimatedNewPosition = new Vector3(oldPos);
                estimatedNewPosition.X += horizontalDistToTarget;
                estimatedNewPosition.Y += verticalDistToTarget;
            }
            catch (Exception ex)
            {
                Log.Debug("Error in EstimateMovePosition(" + inAngleIncrement + ", " + inDistance + ")");
                Log.Debug(ex.ToString());
            }

            return estimatedNewPosition;
        }


        public virtual float HeightAtPoint(int x, int y)
        {
            // 0 is the result when neither source answers; callers treat heights that are not
            // positive as unknown.
            float ret = 0.0f;

            try
            {
                // Terrain from the current simulator comes first; the HeightMap is consulted only
                // when that lookup fails.
                bool heightRetrieved = Client.Network.CurrentSim.TerrainHeightAtPoint(x, y, out ret);
                if (!heightRetrieved && _heightMap != null)
                {
                    ret = _heightMap.HeightAtPoint(x, y);
                }
            }
            catch
            {
                // do nothing
            }

            return ret;
        }

        protected bool IsPointInsideBounds(Vector3 inPoint, Vector3 inBoundsMin, Vector3 inBoundsMax)
        {
            bool isInside = false;

            try
            {
                // Strict comparisons, so a point exactly on an edge counts as outside.
                isInside = (inPoint.X > inBoundsMin.X && inPoint.X < inBoundsMax.X && inPoint.Y > inBoundsMin.Y && inPoint.Y < inBoundsMax.Y);
            }
            catch (Exception ex)
            {
                Log.Debug("Error in isPointInsideBounds");
                Log.Debug(ex.ToString());
            }

            return isInside;
        }
        #endregion
    }
}
