/*
 * Checks that an agent launched through SlAgentRunner logs its avatar in through the bot server
 * even when its institution join is refused, and that an avatar with a wrong password leaves the
 * controller disconnected. It uses World's shared grid, bot server and project; the AvatarCreated
 * handler keeps the created controller and records its status changes.
 */
using System.Collections.Generic;
using System.Linq;
using OpenMetaverse;
using Xunit;
using Zalmetro.ConnectionServer;
using Zalmetro.Controllers.SecondLife;
using Zalmetro.ViAgents;

namespace Zalmetro.Controllers.SecondLife.Tests
{
    public class AgentLoginTests
    {
        [Fact]
        public void LaunchedAgentJoinsOnceItsAvatarHasLoggedInAndNotAfterARefusedLogin()
        {
            var project = World.Project;
            SimulatedGrid.AddAccount("Bench", "Sitter", "secret", "Pond", new Vector3(20, 20, 0));
            project.AddAvatar(new AvatarData { Id = 3, Server = 0, UserName = "Bench Sitter", Password = "secret" });
            // Avatar 4 uses the same account as avatar 3 but a wrong password, so its login is
            // expected to fail.
            project.AddAvatar(new AvatarData { Id = 4, Server = 0, UserName = "Bench Sitter", Password = "wrong" });
            var runner = new SlAgentRunner();
            SlController created = null;
            var statuses = new List<string>();
            runner.AvatarCreated += (r, c) => { created = c; c.StatusChanged += (x, status) => { lock (statuses) statuses.Add(status); }; };

            var sitter = runner.CreateRunAgent(new ViAgent { Name = "sitter" }, project.Avatars.Single(w => w.Id == 3));
            // no institution runs here, so the join is refused; the bot server has told of the login by the time it is asked
            Assert.False(sitter.Start(new Zalmetro.Environment(), new List<ViAgentRole>(), null));
            lock (statuses) Assert.Contains("LoginFinished", statuses);
            Assert.True(created.IsConnected);
            sitter.Disconnect();

            var stranger = runner.CreateRunAgent(new ViAgent { Name = "stranger" }, project.Avatars.Single(w => w.Id == 4));
            Assert.False(stranger.Start(new Zalmetro.Environment(), new List<ViAgentRole>(), null));
            // created is whichever controller AvatarCreated reported last; the sitter's was
            // disconnected above.
            Assert.False(created.IsConnected);
        }
    }
}
