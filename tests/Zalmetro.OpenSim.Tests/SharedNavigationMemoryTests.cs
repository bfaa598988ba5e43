using System.Threading;
using OpenMetaverse;
using Xunit;
using Zalmetro.OpenSim.Navigation;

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
    }
}
