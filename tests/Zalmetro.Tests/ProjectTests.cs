/*
 * Checks that a project built from the sample institution survives saving and reloading, and how
 * launch configurations and the runtime launch behave. CreateSampleProject fills a project in a
 * fresh temporary folder with an agent, a server, an avatar, an appearance item and a launch
 * configuration, saves it, and returns the reloaded copy, so every test works on data read back
 * from disk. The tests then check loaded content, where the platform file is written, validation
 * after removing a referenced server or avatar, a failed rename, and the command line of the
 * runtime process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using Zalmetro.ConnectionServer;
using Zalmetro.Controllers;
using Zalmetro.Genetics;

namespace Zalmetro.Tests
{
    public class ProjectTests
    {
        /// <summary>
        /// Resolved against the test output folder, like the sample used by the agent tests.
        /// </summary>
        private static readonly string SamplePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ei", "UrukEi.xml");

        /// <summary>A project with the sample institution, an agent, a simulator server and a launch configuration, saved and loaded back.</summary>
        private static ZalmetroProject CreateSampleProject()
        {
            // A GUID in "N" format gives each call its own folder, so tests never share project
            // files; the folders are left behind.
            var dir = Path.Combine(Path.GetTempPath(), "zproject-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var project = ZalmetroProject.Create(Path.Combine(dir, "Uruk"));
            Assert.NotNull(project);
            project.Platform = "UrukPlatform";
            project.Federation = "UrukFederation";
            project.StartDummy = true;
            var ei = project.AddElectronicInstitution(SamplePath);
            var bob = project.CreateAgent("bob");
            // Gene 80 with value 1 is checked again after the reload.
            bob.Chromosome.Genes.Add(new Gene { Id = 80, Value = 1 });
            // Agents are saved to the project's Agents folder by their own call, apart from
            // project.Save.
            bob.Save(project.GetProjectDirectory(ZalmetroProject.ProjectDirectory.Agents).FullName);
            project.AddServer();
            project.Servers[0].Name = "sim";
            project.Servers[0].Type = ServerType.Evt;
            project.AddAvatar();
            project.AppearanceManager.CreateItem();
            project.CreateLaunchConfiguation("run");
            // The new configuration is the only one, so index 0 is the one named "run".
            var config = project.LaunchConfigurations[0];
            config.ServerName = "sim";
            config.Environment = "square.xml";
            var agentConfig = config.CreateAgent();
            agentConfig.AgentId = bob.Id;
            // The role is given by the institution's role id, which the reload links to the
            // project role FisherMan.
            agentConfig.AgentRoles.Add(new EiAgentRole { ElectronicInstitutionId = ei.Id, RoleId = "FisherMan" });
            // The configuration writes its own file before the project is saved.
            config.Save();
            project.DefaultLaunchConfiguration = "run";
            Assert.True(project.Save());
            // Returning the loaded copy makes every assertion check what was persisted, not the
            // objects built above.
            return ZalmetroProject.Load(project.FileName);
        }

        [Fact]
        public void ProjectFileLoadsWithItsAgentsAndLaunchConfigurationAndSavesBack()
        {
            var project = CreateSampleProject();

            Assert.NotNull(project);
            // Loading makes the project the static ActiveProject.
            Assert.Same(project, ZalmetroProject.ActiveProject);
            Assert.Equal("UrukFederation", project.Federation);
            Assert.Equal("Uruk", Assert.Single(project.ElectronicInstitutions).Name);
            var bob = Assert.Single(project.Agents);
            Assert.Equal("bob", bob.Name);
            Assert.Equal(80, Assert.Single(bob.Chromosome.Genes).Id);
            Assert.Equal("sim", Assert.Single(project.Servers).Name);
            Assert.Single(project.Avatars);
            Assert.Single(project.AppearanceManager.AllFeatures);
            // the institution's roles became project roles, each under its parent
            var fisherMan = project.GetRole("FisherMan");
            // The institution's Citizen role becomes FisherMan's parent as a ViAgentRole.
            Assert.Equal("Citizen", ((ViAgents.ViAgentRole)fisherMan.Parent).Id);
            // the default launch configuration is active, its agent and roles linked, a simulator picks the simulation launcher
            var config = project.ActiveLaunchConfiguration;
            Assert.Equal("run", config.Name);
            Assert.Same(bob, config.Agents[0].Agent);
            Assert.Same(fisherMan, config.Agents[0].GetRoles().Single());
            Assert.IsType<SimulationAgentLauncher>(project.LaunchManager.AgentLauncher);
            // the platform file for the runtime names the federation and the institution's file
            var platform = File.ReadAllText(project.AmeliPlatformFile);
            Assert.Contains("UrukFederation", platform);
            // The platform file names the institution's copy in the project's Ei folder, not the
            // sample path.
            Assert.Contains(Path.Combine(Path.GetDirectoryName(project.FileName), "Ei", "UrukEi.xml"), platform);

            project.Description = "saved again";
            Assert.True(project.Save());
            Assert.Equal("saved again", ZalmetroProject.Load(project.FileName).Description);
        }

        [Fact]
        public void ProjectSavedInAnotherFolderHasItsPlatformFileThere()
        {
            var project = CreateSampleProject();
            var dir = Path.Combine(Path.GetTempPath(), "zproject-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);

            // Saving under another path writes ameli.xml beside the new project file.
            Assert.True(project.Save(Path.Combine(dir, "Uruk.exo")));

            Assert.Contains("UrukFederation", File.ReadAllText(Path.Combine(dir, "ameli.xml")));
        }

        [Fact]
        public void LaunchConfigurationWhoseAvatarWasRemovedIsReportedInvalid()
        {
            var project = CreateSampleProject();
            // The server is changed to Viewer before the agent is linked to the avatar that is
            // then removed.
            project.Servers[0].Type = ServerType.Viewer;
            project.ActiveLaunchConfiguration.Agents[0].AvatarId = project.Avatars[0].Id;
            project.RemoveAvatar(project.Avatars[0]);

            Assert.False(project.ActiveLaunchConfiguration.Validate());
        }

        [Fact]
        public void LaunchConfigurationRenamedToANameThatIsNoFileNameKeepsItsSavedFile()
        {
            var project = CreateSampleProject();
            var config = project.ActiveLaunchConfiguration;
            // The slash makes the name unusable as a file name, so the save below throws a kind of
            // IOException.
            config.Name = "run 1/2";

            Assert.ThrowsAny<IOException>(() => config.Save());

            // The reload still shows the configuration under its old name, so the failed save left
            // its earlier file in place.
            Assert.Equal("run", Assert.Single(ZalmetroProject.Load(project.FileName).LaunchConfigurations).Name);
        }

        [Fact]
        public void LaunchConfigurationWhoseServerWasRemovedIsReportedInvalid()
        {
            var project = CreateSampleProject();
            project.RemoveServer(project.Servers[0]);

            Assert.False(project.ActiveLaunchConfiguration.Validate());
        }

        [Fact]
        public void LaunchManagerStartsTheRuntimeUnderMonoWithThePlatformFile()
        {
            var project = CreateSampleProject();
            // The run file is placed in the project folder; its quoted path heads the process
            // arguments.
            project.AmeliRunFile = Path.Combine(Path.GetDirectoryName(project.FileName), "es.quatavan.welvinia.melbevan.exe");

            project.LaunchManager.LaunchInstitution();

            // Reads the private field _ameliProcess by reflection, so renaming that field breaks
            // this test.
            var process = (Process)typeof(Execution.LaunchManager).GetField("_ameliProcess", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(project.LaunchManager);
            Assert.Equal("mono", process.StartInfo.FileName);
            // Arguments are the quoted run file, "ameli -log4j log4j.properties", the quoted
            // platform file and "-event".
            Assert.Equal("\"" + project.AmeliRunFile + "\" ameli -log4j log4j.properties \"" + project.AmeliPlatformFile + "\" -event", process.StartInfo.Arguments);
            // no launcher exe stands in the project folder: mono ends at once; Stop is for a running one
            process.WaitForExit(10000);
            project.LaunchManager.Stop();
        }
    }
}
