/*
 * Declares a MEF-exported stub server type with no controllers, and checks that ServerManager
 * reports it as the default server and returns it for EiAgent agents.
 */
using System;
using System.ComponentModel.Composition;
using Xunit;
using Zalmetro.ConnectionServer;

namespace Zalmetro.Tests
{
    /// <summary>A server type exported by a plug-in dll of the working directory (this one).</summary>
    [Export(typeof(ServerTypeBase))]
    public class LoopbackServer : ServerTypeBase
    {
        public override string Name { get { return "loopback"; } }
        public override Type AgentType { get { return typeof(EiAgent); } }
        public override string UniqueId { get { return "loopback"; } }
        public override AgentControllerBase GetController(AvatarData avatar) { return null; }
        public override AgentControllerBase GetController(EiAgent agent) { return null; }
    }

    public class ServerTests
    {
        [Fact]
        public void ServerTypesExportedInTheWorkingDirectoryAreTheRegisteredServers()
        {
            // Points the working directory at the folder holding the test binaries before
            // ServerManager is queried.
            System.Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            Assert.IsType<LoopbackServer>(ServerManager.DefaultServer);
            // Assert.Same requires the identical instance, so a separately created LoopbackServer
            // from the lookup would fail.
            Assert.Same(ServerManager.DefaultServer, ServerManager.GetServer(typeof(EiAgent)));
        }
    }
}
