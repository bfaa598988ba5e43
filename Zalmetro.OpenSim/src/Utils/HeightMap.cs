/*
 * Collects terrain heights from a GridClient's land-patch events into a 256×256 float grid with
 * one value per cell. HeightAtPoint reads that grid and ToString prints part of it. Each incoming
 * 16×16 patch is copied into the grid at its patch offset, and cells that no patch has filled stay
 * 0.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Timers;
using OpenMetaverse;

using SLog;

namespace Zalmetro.OpenSim.Utils
{
    /// <summary>
    /// A Heightmap is a complete maps for a Sim that defines how high the terrain
    /// is at points at 1 meter intervals. This class collects the land patches
    /// received from a simulator.
    /// </summary>
    public class HeightMap
    {
        private static Logger Log = LogManager.GetCurrentClassLogger();

        private OpenMetaverse.GridClient Client;
        private System.Timers.Timer UpdateTimer = new System.Timers.Timer(1000);
        private double heading = -Math.PI;
        private float[,] mapValues = new float [256,256];

        public HeightMap(GridClient inClient)
        {
            Client = inClient;
            Client.Terrain.LandPatchReceived += new System.EventHandler<LandPatchReceivedEventArgs>(Terrain_LandPatchReceived);
        }

        /// <summary>
        /// Advances heading by 0.5 rad per call and wraps it to -π once it passes π. Starting from
        /// -π, the 13th call reaches about 3.36 and resets, so one cycle is 13 calls.
        /// </summary>
        private void UpdateTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) 
        {
            heading += 0.5;
            if (heading > Math.PI)
            {
                heading = -Math.PI;                         
            }

            Client.Self.Movement.UpdateFromHeading(heading, false);
        }

        private void Terrain_LandPatchReceived(object sender, LandPatchReceivedEventArgs e)
        {
            try
            {
                // Patch indices 0 to 15, times 16, span the 256-cell grid, so a patch at 16 or
                // above would index past it and is dropped.
                if (e.X >= 16 || e.Y >= 16)
                {
                    Log.Debug("Bad patch coordinates, x = " + e.X + ", y = " + e.Y);
                    return;
                }

                if (e.PatchSize != 16)
                {
                    Log.Debug("Unhandled patch size " + e.PatchSize + "x" + e.PatchSize);
                    return;
                }
                Bitmap image = new Bitmap(16, 16, PixelFormat.Format24bppRgb);

                for (int i = 0; i < 16; i++ )
                {
                    for (int j = 0; j < 16; j++)
                    {
                        // Source rows are read bottom-up. For patch X=1, Y=2 with i=0 and j=3,
                        // element 15·16+3 = 243 goes to mapValues[19, 32].
                        float height = e.HeightMap[((15 - i) * 16) + j];
                        mapValues[ (e.X * 16) + j , ((e.Y*16) + i) ] = height;
                    }
                }
            }
            catch
            {
                Log.Debug("Error");
            }
        }

        /// <summary>
        /// x and y must be 0 to 255 or the array access throws, and a cell no patch has filled
        /// returns 0.
        /// </summary>
        public float HeightAtPoint(int x, int y)
        {
            return mapValues[x, y];
        }

        /// <summary>
        /// Prints first index 0 to 79 against second index 176 to 255, one line per first index.
        /// </summary>
        public string ToString () {
            string str = string.Empty;
            for (int i = 0; i < 80; ++i)
            {
                for (int j = (176); j < 256; ++j)
                {
                    str += mapValues[i,j] + " ";
                }
                str += "\n";
            }

            return str;
        }
    }

}
