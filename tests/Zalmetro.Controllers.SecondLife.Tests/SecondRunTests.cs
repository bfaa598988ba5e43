using System.Collections.Generic;
using System.Linq;
using System.Threading;
using OpenMetaverse;
using Xunit;
using Zalmetro.Common;
using Zalmetro.ConnectionServer;
using Zalmetro.Controllers.SecondLife;
using Zalmetro.ViAgents;
using Zalmetro.VirtualWorldObjects;

namespace Zalmetro.Controllers.SecondLife.Tests
{
    public class SecondRunTests
    {
        /// <summary>
        /// A second run (Stop, then Start, or another host) against the same bot server: the
        /// avatar is still logged in, the new run's finder hears the walk and so sees the arrival.
        /// </summary>
        [Fact]
        public void SecondRunWithTheAvatarStillLoggedInHearsItsWalk()
        {
            var project = World.Project;
            SimulatedGrid.AddAccount("Second", "Runner", "secret", "Pond", new Vector3(10, 40, 0));
            project.AddAvatar(new AvatarData { Id = 5, Server = 0, UserName = "Second Runner", Password = "secret" });
            var avatar = project.Avatars.Single(w => w.Id == 5);
            var first = new SlAgentRunner().CreateRunAgent(new ViAgent { Name = "runner" }, avatar);
            // no institution runs here: the join is refused, the avatar stays logged in
            first.Start(new Zalmetro.Environment(), new List<ViAgentRole>(), null);
            Assert.True(first.IsConnected);

            var second = new SlAgentRunner().CreateRunAgent(new ViAgent { Name = "runner" }, avatar);
            second.Start(new Zalmetro.Environment(), new List<ViAgentRole>(), null);
            var environment = new Zalmetro.Environment();
            var bench = new WorldObject { Id = "bench", ForeignId = "bench" };
            bench.Activities.Add(new WorldObjectActivity { Activity = "sit" });
            var bounds = new EnvironmentObject { Id = "bench" };
            bounds.Boundaries.AddRange(new[] { new Point3d(28, 38, 0), new Point3d(32, 42, 0) });
            environment.VwObjects.Add(bench);
            environment.EnvObjects.Add(bounds);
            second.ActivityFinder.Environment = environment;

            Assert.Same(bench.Activities[0], second.ActivityFinder.MoveTo(null, bench, "sit", CancellationToken.None));
            second.Disconnect();
        }
    }
}
