/*
 * Plans and walks a bot's route across the remembered parcel grid using a potential field.
 * SmartApproach flood-fills charge values outward from the target cell, four-connected, around
 * obstacle cells. It then descends to the lowest neighbouring charge from the start cell, turns
 * each step into a waypoint, and drops collinear middle points. The waypoints are walked one by
 * one through the base class, and events report the path, its completion or an error. Obstacle
 * memory is static and shared by every instance; it is filled once under a lock after the avatar
 * spins to load nearby objects. New prims reported by the client are added to it as they arrive.
 * Flee picks a random edge point of a box, kept inside the parcel, and retries a bounded number of
 * times.
 */
using OpenMetaverse;
using SLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Timers;
using Zalmetro.OpenSim.Utils;

namespace Zalmetro.OpenSim.Navigation
{
    public class NavigationPotentialFields : NavigationSimple
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static, so the one-time initialisation of the shared memory is serialised across all
        /// bots in the process.
        /// </summary>
        private static object _locker = new object();

        /// <summary>
        /// Shared by every instance; created and reset once in the static constructor.
        /// </summary>
        private static NavigationMemory _memory;
        /// <summary>
        /// Grid of cells indexed by region position minus _memory.min. It exists only while
        /// SmartApproach is planning and is set to null afterwards.
        /// </summary>
        private NavigationUnit[,] _charges;
        /// <summary>
        /// Width of the parcel grid in cells (max.X - min.X); together with _maxy it bounds every
        /// loop and neighbour check.
        /// </summary>
        private int _maxx;
        private int _maxy;
        private int _minX;
        private int _minY;

        /// <summary>
        /// Charge given to obstacle cells. GoodNeighbour uses it to exclude those cells from the
        /// flood fill.
        /// </summary>
        private int _obstacleCharge = 255;
        /// <summary>
        /// Waypoints collected while descending from start to target, so the top of the stack is
        /// the latest step.
        /// </summary>
        private Stack<Vector3> _positionsToApproach = new Stack<Vector3>();
        private OsBot _bot;
        /// <summary>
        /// Current recursion depth of Flee retries. It is decremented in a finally block, so it
        /// returns to its earlier value as the retries unwind.
        /// </summary>
        private int _fleeRetries;

        static NavigationPotentialFields()
        {
            _memory = new NavigationMemory();
            _memory.ResetObstacles();
        }

        public NavigationPotentialFields(OsBot bot)
            : base(bot)
        {
            this._bot = bot;
            Client.Self.Movement.Camera.Far = 255;
            // Every newly seen prim is checked and, when it needs collision inside the parcel,
            // recorded as an obstacle.
            Client.Objects.ObjectUpdate += Objects_PrimUpdate;
            Client.Objects.KillObject += Objects_OnObjectKilled;
        }

        public event Action<OsBot, Vector3[]> PathGenerated;
        public event Action<OsBot> PathNavigationFinished;
        public event Action<OsBot, Exception> PathNavigationError;
        public NavigationMemory NavigationMemory
        {
            get { return _memory; }
        }

        /// <summary>
        /// Set by SpinAround when the turn completes; SmartApproach waits on it before reading the
        /// parcel.
        /// </summary>
        AutoResetEvent terrainLoaded = new AutoResetEvent(false);

        /// <summary>
        /// Clears the pending waypoints. SmartApproach reads _isStopped, not _isMoving, to abort,
        /// so this alone does not break its walking loop.
        /// </summary>
        public void SetStopped()
        {
            _isMoving = false;
            _positionsToApproach.Clear();
        }

        /// <summary>
        /// Plans a path to inPos and walks it. It returns true only after every waypoint has been
        /// processed without a drift error or exception. inDistance is not used by the path itself,
        /// because each waypoint is approached with a 1 m tolerance.
        /// </summary>
        public override bool SmartApproach(Vector3 inPos, float inDistance)
        {
            Log.Debug("SmartApproach: " + inPos);
            // check if there is a valid height under the target
            float height = 0;
            _positionsToApproach = new Stack<Vector3>();
            try
            {
                height = this.HeightAtPoint(Convert.ToInt32(inPos.X), Convert.ToInt32(inPos.Y));
            }
            catch { }

            _isStopped = false;
            _isMoving = true;

            try
            {
                Vector3 originPos = Position;
                // The first caller anywhere spins the avatar, waits up to 5 seconds, loads the
                // parcel and obstacles, and marks the memory initialised. Later callers skip this
                // block.
                lock (_locker)
                {
                    if (!_memory.IsInitialized)
                    {
                        this.SpinAround();
                        // The spin needs 13 ticks of 500 ms, about 6.5 s, to pass π, so this wait
                        // ends at its 5 s timeout before the spin finishes.
                        terrainLoaded.WaitOne(5000, true);
                        Parcel parcel = GetCurrentParcel();
                        _memory.SetParcel(parcel);
                        FindAllObstacles();
                        _memory.IsInitialized = true;
                    }
                }

                // The offsets turn region coordinates into grid indices. For example, with min.X
                // of 64, a position at X 70.8 maps to column 6.
                _minX = _memory.min.X;
                _minY = _memory.min.Y;
                _maxx = _memory.max.X - _memory.min.X;
                _maxy = _memory.max.Y - _memory.min.Y;

                Log.Debug("minX = " + _minX);
                Log.Debug("minY = " + _minY);

                // get the list of obstacles for the current parcel
                // setting chargers array and POF values
                byte[,] obstacles = _memory.GetObstacles();
                _charges = new NavigationUnit[_maxx + _minX, _maxy + _minY];
                for (int i = 0; i < _maxx; i++)
                {
                    for (int j = 0; j < _maxy; j++)
                    {
                        // A cell whose obstacle byte is 0 is given the obstacle charge; every
                        // other cell keeps the charge a new NavigationUnit starts with.
                        _charges[i, j] = new NavigationUnit(i, j);
                        if (obstacles[i, j] == 0)
                        {
                            _charges[i, j].pick(_obstacleCharge);
                        }
                    }
                }

                Queue<NavigationUnit> reachablePosList = new Queue<NavigationUnit>();
                // Both positions are truncated to whole metres before the offset is subtracted, so
                // a position outside the remembered area throws and is handled by the outer catch.
                NavigationUnit start = _charges[(int)originPos.X - _memory.min.X, (int)originPos.Y - _memory.min.Y]; ;
                NavigationUnit end = _charges[(int)inPos.X - _memory.min.X, (int)inPos.Y - _memory.min.Y];
                // The flood fill starts at the target with value 0, so lower charges lie closer to
                // the target.
                end.pick(0);
                end.visited = true;
                reachablePosList.Enqueue(end);

                NavigationUnit current = end;
                while (reachablePosList.Count > 0)
                {
                    try
                    {
                        current = reachablePosList.Dequeue();
                        // Breadth-first expansion: each unvisited, non-obstacle neighbour is
                        // marked visited and given current.charge + 1. A cell three steps from the
                        // target therefore receives 3 through pick.
                        List<NavigationUnit> neighbours = this.ReachableNeighbours(current);
                        for (int i = 0; i < neighbours.Count; i++)
                        {
                            neighbours[i].visited = true;
                            neighbours[i].pick(current.charge + 1);
                            // Contains is a linear scan of the queue, so it adds a full pass over
                            // the queue for each neighbour.
                            if (!reachablePosList.Contains(neighbours[i]))
                            {
                                reachablePosList.Enqueue(neighbours[i]);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Debug("ERROR! in adding into reachablePosList");
                        Log.Debug(ex.ToString());
                        reachablePosList.Clear();
                        return false;
                    }
                    
                }
                reachablePosList.Clear();
                reachablePosList = null;

                if (_positionsToApproach != null)
                {
                    _positionsToApproach.Clear();
                }

                current = start;
                int count = 0;
                // Descends from the start, moving each step to the lowest charge in the 3×3
                // neighbourhood. The count limit stops after _maxx * _maxy steps if the target is
                // never reached.
                while (!current.Equals(end) && count < _maxx * _maxy)
                {
                    try
                    {
                        NavigationUnit computedNext = current;
                        NavigationUnit next = NextApproach(current);
                        // NextApproach returns its input cell when no neighbour has a lower charge
                        // or a lookup failed, which means no further descent is possible.
                        if (next == computedNext)
                        {
                            Log.Warn("Target is unreachable, finished at '[{0}, {1}]'", next.x, next.y);
                            return false;
                        }

                        // Converts the grid step into a region waypoint. It fails when that
                        // waypoint was already pushed, which would mean the descent is looping.
                        bool positionFound = this.NextSafePositionCallback(next.x, next.y);
                        if (!positionFound)
                        {
                            Log.Warn("Target is not valid, finished at '[{0}, {1}]'", next.x, next.y);
                            _positionsToApproach.Clear();
                            return false;
                        }
                        current = next;
                    }
                    catch (Exception ex)
                    {
                        Log.Debug("ERROR! in SmartApproach: while (!current.Equals(end))");
                        Log.Debug(ex.ToString());
                        _positionsToApproach.Clear();
                        return false;
                    }
                    count++;
                }

                _charges = null;
                if (_positionsToApproach.Count <= 0)
                {
                    return false;
                }
                if (_isStopped)
                {
                    _positionsToApproach.Clear();
                    return false;
                }

                // Popping the collected stack into a second stack reverses it, so popping
                // positionsToMove yields waypoints from start to target. ToArray returns them in
                // that same order.
                Stack<Vector3> positionsToMove = new Stack<Vector3>();
                while (_positionsToApproach.Count > 0)
                {
                    positionsToMove.Push(_positionsToApproach.Pop());
                }
                OnPathGenerated(positionsToMove.ToArray());

                while (positionsToMove.Count > 0)
                {
                    Vector3 approachPos = positionsToMove.Pop();
                    // Waypoints at or beyond the memory's max X or Y are skipped rather than
                    // walked.
                    if (approachPos.X < _memory.max.X && approachPos.Y < _memory.max.Y && !_isStopped)
                    {
                        base.SmartApproach(approachPos, 1f);
                        this.OnPositionChanged(approachPos);

                        Vector3 current2D = Position;
                        current2D.Z = 0f;
                        Vector3 approach2D = new Vector3(approachPos.X, approachPos.Y, 0f);
                        // After each waypoint, a horizontal distance over 3 m from the intended
                        // point is treated as a navigation failure, and the remaining path is
                        // abandoned.
                        if (Vector3.Distance(current2D, approach2D) > 3f)
                        {
                            Log.Error("Navigation error");
                            OnPathNavigationError(null);
                            return false;
                        }
                    }
                    if (_isStopped)
                    {
                        Log.Info("Avatar movement was stopped ...");
                        break;
                    }
                }

                this.OnPathNavigationFinished();
            }
            catch (Exception ex)
            {
                Log.Debug("Error in SmartApproach()");
                Log.Debug(ex.ToString());
                this._positionsToApproach.Clear();
                this.OnPathNavigationError(ex);
                return false;
            }

            if (_positionsToApproach != null)
            {
                _positionsToApproach.Clear();
            }

            return true;
        }

        /// <summary>
        /// Retries a plain base-class approach up to five times, with a stuck recovery and a spin
        /// between attempts. This potential-field planner is never used here.
        /// </summary>
        public bool EnsureSmartApproach(Vector3 inPos, float inDistance)
        {
            for (int i = 0; i < 5; i++)
            {
                bool approached = base.SmartApproach(inPos, inDistance);
                if (approached)
                {
                    return true;
                }
                else
                {
                    RecoverFromStuck();
                    SpinAround();
                }
            }
            return false;
        }

        public void Flee()
        {
            _positionsToApproach.Clear();
            // Stop the avatar automove
            Client.Self.AutoPilotCancel();
            // Flees to a random point within 10 m of the current position, running.
            Flee(Vector3.Zero, 10, true);
        }

        /// <summary>
        /// Picks a target on one edge of a box and approaches it. The box is centred on the bot
        /// when inFromPos is zero; otherwise it spans inParcelSize below inFromPos up to inFromPos
        /// itself.
        /// </summary>
        public virtual void Flee(Vector3 inFromPos, int inParcelSize, bool isRunning)
        {
            Vector3 currentPos = Position;
            int fleeMinX, fleeMaxX, fleeMinY, fleeMaxY;
            if (inFromPos.Equals(Vector3.Zero))
            {
                // No flee information, then go to any place around the bot 
                fleeMinX = (int)currentPos.X - inParcelSize;
                fleeMinY = (int)currentPos.Y - inParcelSize;
                fleeMaxX = (int)currentPos.X + inParcelSize;
                fleeMaxY = (int)currentPos.Y + inParcelSize;
            }
            else
            {
                // Flee from the object
                fleeMinX = (int)inFromPos.X - inParcelSize;
                fleeMinY = (int)inFromPos.Y - inParcelSize;
                fleeMaxX = (int)inFromPos.X;
                fleeMaxY = (int)inFromPos.Y;
            }
            
            // Prevent going outside of current parcel
            if (fleeMinX < _memory.min.X + 2) 
                fleeMinX = _memory.min.X + 2;
            if (fleeMinY < _memory.min.Y + 2) 
                fleeMinY = _memory.min.Y + 2;
            if (fleeMaxX > _memory.max.X - 2) 
                fleeMaxX = _memory.max.X - 2;
            if (fleeMaxY > _memory.max.Y - 2) 
                fleeMaxY = _memory.max.Y - 2;

            if (isRunning)
            {
                Client.Self.Movement.AlwaysRun = true;
            }
            try
            {
                Vector3 fleePosition = currentPos;
                int x = new Random().Next(fleeMaxX - fleeMinX);
                int y = new Random().Next(fleeMaxY - fleeMinY);
                // Next(3) gives 0, 1 or 2. When fleeing from an object, 1 is turned into 0 and 2
                // into 3, so only the min-X edge and the max-Y edge are used.
                int side = new Random().Next(3);
                if (!inFromPos.Equals(Vector3.Zero))
                {
                    if (side == 1) {
                        side = 0;
                    }
                    if (side == 2) {
                        side = 3;
                    }
                }
                x += fleeMinX;
                y += fleeMinY;
                // Example: bot at (100, 100), size 10, wide bounds, giving a box of 90–110. With
                // side 0 and y drawn as 7, the target is (90, 97) at the current height.
                switch (side)
                {
                    case 0:
                        fleePosition = new Vector3(fleeMinX, y, fleePosition.Z);
                        break;
                    case 1:
                        fleePosition = new Vector3(fleeMaxX, y, fleePosition.Z);
                        break;
                    case 2:
                        fleePosition = new Vector3(x, fleeMinY, fleePosition.Z);
                        break;
                    case 3:
                        fleePosition = new Vector3(x, fleeMaxY, fleePosition.Z);
                        break;
                    default:
                        break;
                }

                // A failed approach retries with a new random target, recursing at most five
                // levels deep.
                if (!base.SmartApproach(fleePosition, 2f))
                {
                    if (_fleeRetries < 5)
                    {
                        Log.Info("Could not flee, retrying");
                        _fleeRetries++;
                        try
                        {
                            Flee(inFromPos, inParcelSize, isRunning);
                        }
                        finally
                        {
                            _fleeRetries--;
                        }
                    }
                    else
                    {
                        Log.Info("Could not flee");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException(ex, string.Concat("Flee error: ", ex.Message));
            }
            // Running is switched off even after an error, because the catch above does not
            // rethrow.
            Client.Self.Movement.AlwaysRun = false;
        }

        /// <summary>
        /// Collects the grid cells north, south, east and west of c that pass GoodNeighbour. Each
        /// direction has its own try, so a failure in one direction does not drop the others.
        /// </summary>
        private List<NavigationUnit> ReachableNeighbours(NavigationUnit c)
        {
            List<NavigationUnit> pofs = new List<NavigationUnit>();
            int x, y;
            try
            {
                c.north(out x, out y);
                if (this.GoodNeighbour(x, y))
                {
                    pofs.Add(_charges[x, y]);
                }
            }
            catch { }
            try
            {
                c.south(out x, out y);
                if (this.GoodNeighbour(x, y))
                {
                    pofs.Add(_charges[x, y]);
                }
            }
            catch { }
            try
            {
                c.east(out x, out y);
                if (this.GoodNeighbour(x, y))
                {
                    pofs.Add(_charges[x, y]);
                }
            }
            catch { }
            try
            {
                c.west(out x, out y);
                if (this.GoodNeighbour(x, y))
                {
                    pofs.Add(_charges[x, y]);
                }
            }
            catch { }
            return pofs;
        }

        private bool GoodNeighbour(int xin, int yin)
        {
            // A neighbour qualifies only if it lies inside 0.._maxx-1 by 0.._maxy-1, has not been
            // visited and is not an obstacle. This is what keeps the flood fill from revisiting
            // cells or crossing obstacles.
            if (xin >= 0 && yin >= 0 && xin < _maxx && yin < _maxy && !_charges[xin, yin].visited && _charges[xin, yin].charge != _obstacleCharge)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Invoked by navigation POF algo as each node is found in path
        /// </summary>
        public bool NextSafePositionCallback(int x, int y)
        {
            // The grid point is turned back into a region position by the shared memory before it
            // is stacked.
            Vector3 toApproach = _memory.Point2Pos(new System.Drawing.Point(x, y));

            if (_positionsToApproach.Contains(toApproach))
            {
                Log.Warn("Same position [{0},{1}]", x, y);
                return false;
            }

            // Before the new point is pushed, the previous top is removed if it lies on the same
            // line as the point below it and the new one, so only turning points remain.
            this.DequePrevIfSameDirection(_positionsToApproach, toApproach);
            _positionsToApproach.Push(toApproach);

            return true;
        }

        /// <summary>
        /// Scans the up-to-3×3 window around c, clipped at the grid edges, and returns the cell
        /// with the strictly lowest charge other than c. The starting candidate is the window's
        /// first cell, which at a clipped corner can be c itself.
        /// </summary>
        private NavigationUnit NextApproach(NavigationUnit c)
        {
            NavigationUnit next;
            
            int startX = c.x - 1;
            int startY = c.y - 1;
            if (startX < 0)
            {
                startX = 0;
            }
            if (startY < 0)
            {
                startY = 0;
            }
            next = _charges[startX, startY];
            for (int i = startX; i < startX + 3 && i < _maxx; i++)
            {
                for (int j = startY; j < startY + 3 && j < _maxy; j++)
                {
                    if (i != c.x || j != c.y)
                    {
                        try
                        {
                            if (_charges[i, j].charge < next.charge)
                            {
                                next = _charges[i, j];
                            }

                        }
                        catch
                        {
                            return c;
                        }
                    }
                }
             }
            return next;        
        }

        /// <summary>
        /// Pops the top two points and pushes back both, or only the older one. For (1,1), (2,1)
        /// and then (3,1), the Y values match, so (2,1) is removed and the stack ends with (1,1),
        /// to which (3,1) is then added.
        /// </summary>
        private void DequePrevIfSameDirection(Stack<Vector3> inStack, Vector3 inNextPos)
        {
            lock (inStack)
            {
                if (inStack.Count < 2)
                {
                    return;
                }

                Vector3 currentPos = inStack.Pop();
                Vector3 prevPos = inStack.Pop();
                if (this.IsSameMoveDirection(prevPos, currentPos, inNextPos))
                {
                    inStack.Push(prevPos);
                }
                else
                {
                    inStack.Push(prevPos);
                    inStack.Push(currentPos);
                }
            }
        }

        /// <summary>
        /// Compares positions truncated to whole metres: three equal X values, or three equal Y
        /// values, count as one direction, and a mismatched X pair does not. Otherwise the two
        /// slopes are compared, so (0,0), (1,1), (2,2) gives 1 and 1 and counts as one direction.
        /// </summary>
        private bool IsSameMoveDirection(Vector3 prevPos, Vector3 currentPos, Vector3 inNextPos)
        {
            int prevX = (int)prevPos.X;
            int prevY = (int)prevPos.Y;
            int currentX = (int)currentPos.X;
            int currentY = (int)currentPos.Y;
            int newX = (int)inNextPos.X;
            int newY = (int)inNextPos.Y;

            if ((prevX == currentX) && (currentX == newX))
            {
                // same X
                return true;
            }

            if ((prevX == currentX) && (currentX != newX) || (prevX != currentX) && (currentX == newX))
            {
                return false;
            }

            if ((prevY == currentY) && (currentY == newY))
            {
                // same Y
                return true;
            }

            try
            {
                int prevXDiff = currentX - prevX;
                int newXDiff = newX - currentX;
                int prevYDiff = currentY - prevY;
                int newYDiff = newY - currentY;
                float prevMovement = prevYDiff / (float)prevXDiff;
                float newMovement = newYDiff / (float)newXDiff;
 
                if (prevMovement == newMovement)
                {
                    return true;
                }
            }
            catch
            {
                Log.Warn("Move evaluation error ...");
            }
            return false;
        }

        /// <summary>
        /// Waits in 100 ms steps, at most 30 times (about 3 s), while the current simulator's
        /// primitive dictionary is not empty, then logs the elapsed time.
        /// </summary>
        protected void FindAllObstacles()
        {
            Log.Debug("Requesting the list of obstacles");
            DateTime start = DateTime.Now;
            // Wait for while Primitives are listed to the memory
            for (int i = 0; Client.Network.CurrentSim.ObjectsPrimitives.Count > 0 && i < 30; i++)
            { 
                Sleep(100);
            }
            DateTime end = DateTime.Now;
            TimeSpan timeSpan = end - start;
            Log.Debug("Finished loading the obstacles in " + timeSpan.Duration().ToString() + " seconds");
        }

        /// <summary>
        /// Every prim is reported to the bot with its bounds. It is stored as an obstacle only when
        /// PrimBounds says it needs collision and its global position lies inside the parcel.
        /// </summary>
        private bool CheckPrimitive(Primitive prim)
        {
            Primitive parentPrim = null;
            if (prim.ParentID != 0)
            {
                // A child prim's parent is looked up so its bounds and position can be computed in
                // region space; parentPrim stays null for a root prim or an unknown parent.
                Client.Network.CurrentSim.ObjectsPrimitives.TryGetValue(prim.ParentID, out parentPrim);
            }
            Boolean isCollisionPrim = PrimBounds.IsCollisionDetectionRequired(prim, parentPrim, Client);
            PrimBounds bounds = new PrimBounds(prim, parentPrim);
            bounds.IsCollision = isCollisionPrim;
            _bot.OnObjectDetected(prim, parentPrim, bounds, isCollisionPrim);

            if (!isCollisionPrim)
            {
                return false;
            }

            if (this.IsInsideParcel(PrimBounds.GetGlobalPos(prim, parentPrim)))
            {
                _memory.AddObstacle(prim, parentPrim, bounds);
                return true;
            }

            return false;
        }
    
      

        /// <summary>
        /// Turn the avatar to try to update the objects inside the sim that were not initialized
        /// </summary>
        private void SpinAround()
        {
            double cameraHeading = -Math.PI;
            System.Timers.Timer simHeadingTimer = new System.Timers.Timer(500);
            simHeadingTimer.Elapsed += delegate
            {
                cameraHeading += 0.5;
                if (cameraHeading > Math.PI)
                {
                    simHeadingTimer.Stop();
                    terrainLoaded.Set();
                }
                Client.Self.Movement.UpdateFromHeading(cameraHeading, false);
            };
            simHeadingTimer.Start();
        }

        /// <summary>
        /// Backs up twice and steps left, or flees within a 5 m box without running.
        /// </summary>
        protected void RecoverFromStuck()
        {
            int number = new Random().Next(1);

            if (number == 0)
            {
                this.MoveBack();
                this.MoveBack();
                this.MoveLeft();
            }
            else
            {
                Flee(Vector3.Zero, 5, false);
            }
        }

       
        private void Objects_PrimUpdate(object sender, PrimEventArgs ev)
        {
            // Only prims the client sees for the first time are checked, so updates to known prims
            // do not add obstacles again.
            if (!ev.IsNew)
            {
                return;
            }
            this.CheckPrimitive(ev.Prim);
        }

        private void Objects_OnObjectKilled(object sender, KillObjectEventArgs ev)
        {

        }

        protected void OnPathGenerated(Vector3[] wayPoints)
        {
            if (PathGenerated != null)
            {
                PathGenerated(Bot, wayPoints);
            }
        }

        protected void OnPathNavigationFinished()
        {
            if (PathNavigationFinished != null)
            {
                PathNavigationFinished(Bot);
            }
        }

        protected void OnPathNavigationError(Exception ex)
        {
            if (PathNavigationError != null)
            {
                PathNavigationError(Bot, ex);
            }
        }
     
        /// <summary>
        /// Reacts to a movement update inside the parcel. Updates for unknown prims, or for prims
        /// whose stored position and rotation match the update, are ignored. A prim moved to within
        /// 10 m of the bot makes it flee from that position.
        /// </summary>
        protected virtual void PrimUpdateCallback(object sender, TerseObjectUpdateEventArgs ev)
        {
            if (!this.IsInsideParcel(ev.Update.Position))
            {
                return;
            }

            try
            {
                Primitive prim = null;
                if (Client.Network.CurrentSim.ObjectsPrimitives.TryGetValue(ev.Update.LocalID, out prim))
                {
                    if (prim.Position == ev.Update.Position && prim.Rotation == ev.Update.Rotation)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.Debug("ERROR! in PrimUpdateCallback: " + ex.Message);
            }

            try
            {
                if (Vector3.Distance(ev.Update.Position, this.Position) < 10)
                {
                    this.Flee(ev.Update.Position, 10, true);
                }
            }
            catch (Exception ex)
            {
                Log.Debug("ERROR! in PrimUpdateCallback: " + ex.Message);
            }
        }
    }
}
