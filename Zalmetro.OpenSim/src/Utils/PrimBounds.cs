/*
 * Computes a prim's world-space box and its 2D footprint from position, rotation and scale,
 * combined with its parent's when one is given. CalculateBounds transforms the eight corners of a
 * unit cube into world space and keeps their per-axis minimum and maximum. It passes their XY
 * projections to ConvexHull to get Bounds2D. It also snapshots the pose it used, so GetBoundsMin
 * and GetBoundsMax recompute only when IsUpdateNeeded sees a change. Update applies a terse update
 * to the prim and recomputes at once. The static helpers use these heights to decide whether a
 * prim counts as an obstacle.
 */
using OpenMetaverse;
using System;
using System.Drawing;
using System.Timers;

using SLog;

namespace Zalmetro.OpenSim.Utils
{
    public class PrimBounds : MarshalByRefObject
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// With no prim, Update and CalculateBounds only log and return, and the bounds getters
        /// return zero vectors.
        /// </summary>
        public PrimBounds()
        {

        }

        /// <summary>
        /// Bounds are computed here, so a new instance can be read without calling Update.
        /// </summary>
        public PrimBounds(Primitive inPrim, Primitive inParent)
        {
            m_prim = inPrim;
            m_parent = inParent;

            CalculateBounds();
        }

        public System.Drawing.PointF[] Bounds2D {
            get { return m_bounds2D; } set { m_bounds2D = value; }
        }

        public Vector3 GlobalPos { get; private set;}

        public bool IsCollision { set; get; }

        #region Private Variables

        private Primitive m_prim;
        private System.Drawing.PointF[] m_bounds2D;
        private Matrix4 m_matrix = Matrix4.Zero;
        private Vector3 m_boundsMin = Vector3.Zero;
        private Vector3 m_boundsMax = Vector3.Zero;
        /// <summary>
        /// m_pos, m_rot, m_scale and the two shear values hold the pose last used by
        /// CalculateBounds, which IsUpdateNeeded compares with the prim.
        /// </summary>
        private Vector3 m_pos = Vector3.Zero;
        private Vector3 m_scale = Vector3.Zero;
        private Quaternion m_rot;
        private float m_pathShearX = 0;
        private float m_pathShearY = 0;

        private Primitive m_parent = null;

        #endregion

        /// <summary>
        /// Uses the TerseObjecctUpdate after that it performs a calculation of the three dimensional object bounds
        /// </summary>
        public void Update(TerseObjectUpdateEventArgs primUpdate)
        {
            if (m_prim == null)
            {
                Log.Debug("ERROR in PrimBounds.Update() - the primitive is not initialized!");
                return;
            }

            // Only motion fields come from the terse update; scale and shape stay as they are on
            // the prim.
            m_prim.Position = primUpdate.Update.Position;
            m_prim.Rotation = primUpdate.Update.Rotation;
            m_prim.Acceleration = primUpdate.Update.Acceleration;
            m_prim.Velocity = primUpdate.Update.Velocity;
            m_prim.AngularVelocity = primUpdate.Update.AngularVelocity;

            CalculateBounds();
        }

        /// <summary>
        /// True when the global position, local rotation, scale or either path shear differs from
        /// the last snapshot. The comparisons are exact, so any float change causes a recompute.
        /// </summary>
        protected bool IsUpdateNeeded()
        {
            if (m_prim == null)
            {
                Log.Debug("ERROR in PrimBounds.IsUpdateNeeded() - the primitive is not initialized!");
                return false;
            }

            if (!m_pos.Equals(GetGlobalPos(m_prim, m_parent))
                || !m_rot.Equals(m_prim.Rotation)
                || !m_scale.Equals(m_prim.Scale)
                || m_pathShearX != m_prim.PrimData.PathShearX
                || m_pathShearY != m_prim.PrimData.PathShearY)
            {
                return true;
                
            }

            return false;
        }

        /// <summary>
        /// Get the minimal boundary of the object
        /// </summary>
        public Vector3 GetBoundsMin()
        {
            if (IsUpdateNeeded())
            {
                CalculateBounds();
            }
            return m_boundsMin;
        }

        /// <summary>
        /// Get the maximal boundary of the object
        /// </summary>
        public Vector3 GetBoundsMax()
        {
            if (IsUpdateNeeded())
            {
                CalculateBounds();
            }
            return m_boundsMax;
        }

        /// <summary>
        /// Adds the child's local offset, rotated by the parent's rotation, to the parent's
        /// position. A parent at (10, 10, 20) turned 90° about Z, with a child at local (2, 0, 0),
        /// puts the child at (10, 12, 20). Only one parent level is applied.
        /// </summary>
        public static Vector3 GetGlobalPos(Primitive inPrim, Primitive inParent)
        {
            if (inParent == null)
                return inPrim.Position;

            Vector3 globalPos = new Vector3(inParent.Position.X, inParent.Position.Y, inParent.Position.Z);
            Vector3 localPos = new Vector3(inPrim.Position.X, inPrim.Position.Y, inPrim.Position.Z);
            localPos = Rotate(localPos, inParent.Rotation);
            globalPos.X += localPos.X;
            globalPos.Y += localPos.Y;
            globalPos.Z += localPos.Z;

            return new Vector3(globalPos.X, globalPos.Y, globalPos.Z);
        }

        /// <summary>
        /// Computes q·v·q*, using the conjugate as the inverse, which holds for a unit quaternion.
        /// For example, (1, 0, 0) turned 90° about Z becomes (0, 1, 0).
        /// </summary>
        public static Vector3 Rotate(Vector3 vec, Quaternion quat)
        {
            Quaternion vQuat = new Quaternion(vec.X, vec.Y, vec.Z, 0);
            Quaternion invQuat = new Quaternion(-quat.X, -quat.Y, -quat.Z, quat.W);
            Quaternion result = quat * vQuat * invQuat;
            return new Vector3(result.X, result.Y, result.Z);
        }

        /// <summary>
        /// Phantom prims are skipped. The terrain height under the prim's global XY is requested up
        /// to five times, stopping at the first success. A height of 0, from failure or from real
        /// ground, is replaced by OsBot.WaterLevel. The prim counts only if its top is at least 0.5
        /// m above that height and its bottom no more than 2 m above it. With ground at 20 and a
        /// prim spanning 21 to 25, 5 ≥ 0.5 and 1 ≤ 2, so this returns true.
        /// </summary>
        public static bool IsCollisionDetectionRequired(Primitive inPrim, Primitive inParent, GridClient inClient)
        {
            if ((inPrim.Flags & PrimFlags.Phantom) != PrimFlags.None)
                return false;

            Vector3 globalPos = GetGlobalPos(inPrim, inParent);

            const int MAX_ATTEMPT = 5;
            float terrainHeightAtPoint = 0f;

            for (int i = 0; i < MAX_ATTEMPT; i++)
            {
                bool ret = inClient.Network.CurrentSim.TerrainHeightAtPoint((int)globalPos.X, (int)globalPos.Y, out terrainHeightAtPoint);
                if (ret)
                    break;
            }

            if (terrainHeightAtPoint == 0)
            {
                terrainHeightAtPoint = OsBot.WaterLevel;
            }

            float primTopPos = GetPrimTopPos(inPrim, inParent) - terrainHeightAtPoint;
            float primLowestPos = GetPrimLowest(inPrim, inParent);

            if (primTopPos < 0.5f)
            {
                return false;
            }

            if (primLowestPos - terrainHeightAtPoint > 2.0f)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The bounds min and max are taken over all eight transformed corners of the unit cube,
        /// so max already holds the higher Z.
        /// </summary>
        public static float GetPrimTopPos(Primitive prim, Primitive parent)
        {
            PrimBounds primBounds = new PrimBounds(prim, parent);

            float primTopPos = 0f;
            Vector3 primBoundsMax = primBounds.GetBoundsMax();
            primTopPos = primBoundsMax.Z;

            float primLowestPos = primBounds.GetBoundsMin().Z;
            return Math.Max(primLowestPos, primTopPos);
        }

        /// <summary>
        /// Like GetPrimTopPos, this builds its own PrimBounds, so IsCollisionDetectionRequired
        /// computes the bounds twice.
        /// </summary>
        public static float GetPrimLowest(Primitive prim, Primitive parent)
        {
            PrimBounds primBounds = new PrimBounds(prim, parent);

            float primTopPos = 0f;
            Vector3 primBoundsMax = primBounds.GetBoundsMax();
            primTopPos = primBoundsMax.Z;

            float primLowestPos = primBounds.GetBoundsMin().Z;
            return Math.Min(primLowestPos, primTopPos);
        }

        /// <summary>
        /// Combines rotations as parent * prim; with no parent the prim's own rotation is used, and
        /// the result drives the corner transform.
        /// </summary>
        public Quaternion GetGlobalRotation()
        {
            if (m_parent == null)
                return m_prim.Rotation;

            return m_parent.Rotation * m_prim.Rotation;
        }

        private void CalculateBounds()
        {

            if (m_prim == null)
            {
                Log.Debug("ERROR in PrimBounds.CalculateBounds() - the primitive is not initialized!");
                return;
            }

            Vector3 primPos = new Vector3();
            // GlobalPos is set before the try, so it follows the current pose even if the matrix
            // step throws.
            primPos = GetGlobalPos(m_prim, m_parent);
            GlobalPos = primPos;
            
            try {

                Matrix4 transMat = Matrix4.CreateTranslation(new Vector3(primPos.X, primPos.Y, primPos.Z));
                Matrix4 rotationMat = Matrix4.CreateFromQuaternion(GetGlobalRotation());
                Matrix4 scaleMat = Matrix4.CreateScale(new Vector3(m_prim.Scale.X, m_prim.Scale.Y, m_prim.Scale.Z));
                // Scale, then rotation, then translation: each corner is sized, turned about the
                // prim's centre, then moved into place.
                m_matrix = scaleMat * rotationMat * transMat;

                // The cube spans ±0.5 on each axis, so after scaling its size matches the prim's
                // Scale.
                float minX = -0.5f;
                float minY = -0.5f;
                float minZ = -0.5f;
                float maxX = 0.5f;
                float maxY = 0.5f;
                float maxZ = 0.5f;

                // Seeded from two opposite corners, then widened by all eight in the loop, so
                // after rotation min and max hold the true per-axis extremes.
                Vector3 min = Vector3.Transform(new Vector3(minX, minY, minZ), m_matrix);
                Vector3 max = Vector3.Transform(new Vector3(maxX, maxY, maxZ), m_matrix);

                Vector3[] v3Bounds = new Vector3[8];
                v3Bounds[0] = Vector3.Transform(new Vector3(maxX, maxY, maxZ), m_matrix);
                v3Bounds[1] = Vector3.Transform(new Vector3(minX, maxY, maxZ), m_matrix);
                v3Bounds[2] = Vector3.Transform(new Vector3(maxX, minY, maxZ), m_matrix);
                v3Bounds[3] = Vector3.Transform(new Vector3(maxX, maxY, minZ), m_matrix);
                v3Bounds[4] = Vector3.Transform(new Vector3(minX, minY, maxZ), m_matrix);
                v3Bounds[5] = Vector3.Transform(new Vector3(maxX, minY, minZ), m_matrix);
                v3Bounds[6] = Vector3.Transform(new Vector3(minX, maxY, minZ), m_matrix);
                v3Bounds[7] = Vector3.Transform(new Vector3(minX, minY, minZ), m_matrix);

                Point[] pts = new Point[8];
                for (int i = 0; i < 8; i++)
                {
                    pts[i] = new Point(v3Bounds[i].X, v3Bounds[i].Y);
                    min = Vector3.Min(min, v3Bounds[i]);
                    max = Vector3.Max(max, v3Bounds[i]);
                }
                // The hull of the eight XY projections is the footprint that NavigationMemory
                // fills as a polygon.
                m_bounds2D = ConvexHull.CreateConvexHull(pts);
                

                m_boundsMin = min;
                m_boundsMax = max;
            }
            catch
            {
                // On failure the previous bounds and footprint stay as they were.
                Log.Debug("ERROR in PrimBounds: Unable toCalculate the object bounds");
            }
            
            try {
                // The inputs just used are stored for IsUpdateNeeded to compare against.
                m_pos = GetGlobalPos(m_prim, m_parent);
                m_rot = m_prim.Rotation;
                m_scale = m_prim.Scale;
                m_pathShearX = m_prim.PrimData.PathShearX;
                m_pathShearY = m_prim.PrimData.PathShearY;
            }
            catch 
            {
                Log.Debug("ERROR in PrimBounds: Primitive is not loaded or invalid");
            }
        }

    }
}
