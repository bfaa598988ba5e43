using System.Threading;
using OpenMetaverse;
using Xunit;
using Zalmetro.OpenSim.Navigation;
using Zalmetro.OpenSim.Utils;

namespace Zalmetro.OpenSim.Tests
{
    public class SharedNavigationMemoryTests
    {
        /// <summary>
        /// The bots of a process share one memory: a walk asking for the obstacles while another
        /// bot's walk builds them gets the whole map, not a half-built one (closed beyond the rows
        /// built so far).
        /// </summary>
        [Fact]
        public void ObstaclesAskedWhileAnotherBotBuildsThemAreComplete()
        {
            for (int round = 0; round < 5; round++)
            {
                var memory = new NavigationMemory();
                memory.SetParcel(new Parcel(0) { AABBMin = new Vector3(0, 0, 0), AABBMax = new Vector3(256, 256, 0), Area = 256 * 256 });
                var building = new Thread(() => memory.GetObstacles());
                building.Start();
                Thread.Sleep(5);

                Assert.Equal(1, memory.GetObstacles()[250, 250]);
                building.Join();
            }
        }

        /// <summary>
        /// A parcel set after the obstacles were first asked for closes its edge in the next grid.
        /// </summary>
        [Fact]
        public void ParcelSetAfterTheObstaclesWereAskedForClosesItsEdge()
        {
            var memory = new NavigationMemory();
            memory.GetObstacles();
            memory.SetParcel(new Parcel(0) { AABBMin = new Vector3(0, 0, 0), AABBMax = new Vector3(32, 32, 0), Area = 1024 });
            var cells = memory.GetObstacles();
            Assert.Equal(0, cells[0, 20]);
            Assert.Equal(1, cells[10, 20]);
        }

        /// <summary>
        /// A removed obstacle stays removed when another obstacle is added later.
        /// </summary>
        [Fact]
        public void RemovedObstacleStaysFreeAfterAnotherIsAdded()
        {
            var memory = new NavigationMemory();
            memory.SetParcel(new Parcel(0) { AABBMin = new Vector3(0, 0, 0), AABBMax = new Vector3(64, 64, 0), Area = 4096 });
            var box = new Primitive { ID = UUID.Random(), Position = new Vector3(20, 20, 21), Scale = new Vector3(4, 4, 2), Rotation = Quaternion.Identity };
            var bounds = new PrimBounds(box, null);
            memory.AddObstacle(box, null, bounds);
            Assert.Equal(0, memory.GetObstacles()[20, 20]);

            memory.RemoveObstacle(bounds);
            Assert.Equal(1, memory.GetObstacles()[20, 20]);
            var post = new Primitive { ID = UUID.Random(), Position = new Vector3(40, 40, 21), Scale = new Vector3(2, 2, 2), Rotation = Quaternion.Identity };
            memory.AddObstacle(post, null, new PrimBounds(post, null));
            Assert.Equal(1, memory.GetObstacles()[20, 20]);
            Assert.Equal(0, memory.GetObstacles()[40, 40]);
            Assert.DoesNotContain(memory.MemoryItems, item => item.Bounds == bounds);
        }

        /// <summary>
        /// An obstacle reaching past the low edge of the map is cleared where it was drawn.
        /// </summary>
        [Fact]
        public void RemovedObstacleReachingPastTheMapEdgeIsFreed()
        {
            var memory = new NavigationMemory();
            memory.SetParcel(new Parcel(0) { AABBMin = new Vector3(0, 0, 0), AABBMax = new Vector3(64, 64, 0), Area = 4096 });
            var box = new Primitive { ID = UUID.Random(), Position = new Vector3(1, 20, 21), Scale = new Vector3(4, 4, 2), Rotation = Quaternion.Identity };
            var bounds = new PrimBounds(box, null);
            memory.AddObstacle(box, null, bounds);
            Assert.Equal(0, memory.GetObstacles()[2, 20]);
            memory.RemoveObstacle(bounds);
            Assert.Equal(1, memory.GetObstacles()[2, 20]);
        }

        /// <summary>
        /// In a parcel that does not start at the region corner, an obstacle blocks the cell it
        /// stands on, counted from the parcel's corner.
        /// </summary>
        [Fact]
        public void ObstacleInAParcelAwayFromTheRegionCornerBlocksItsOwnCell()
        {
            var memory = new NavigationMemory();
            memory.SetParcel(new Parcel(0) { AABBMin = new Vector3(32, 32, 0), AABBMax = new Vector3(96, 96, 0), Area = 4096 });
            var box = new Primitive { ID = UUID.Random(), Position = new Vector3(40, 40, 21), Scale = new Vector3(2, 2, 2), Rotation = Quaternion.Identity };
            memory.AddObstacle(box, null, new PrimBounds(box, null));
            Assert.Equal(0, memory.GetObstacles()[8, 8]);
            Assert.Equal(1, memory.GetObstacles()[40, 40]);
        }
    }
}
