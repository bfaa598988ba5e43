/*
 * Drives OsBot against SimulatedGrid: login and logout, chat and IM commands, script permission
 * questions, flying, path planning around a wall, appearance from genes and outfits, inventory
 * cache files and some geometry helpers. TestWorld's static constructor runs once, when a test's
 * constructor first calls Ready. It moves the current directory to a fresh temporary folder, so
 * cache files land there, and it builds the Maze region with one wall prim that the walking tests
 * share. Tests create their own accounts through NewBot. WaitFor polls because the grid's effects
 * arrive asynchronously.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using OpenMetaverse;
using Xunit;
using Zalmetro.Genetics;
using Zalmetro.OpenSim;
using Zalmetro.OpenSim.Navigation;
using Zalmetro.OpenSim.Utils;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zalmetro.OpenSim.Tests
{
    /// <summary>The cache files of the tests go to a folder of their own; walking bots share one region.</summary>
    internal static class TestWorld
    {
        /// <summary>
        /// Does nothing itself; calling it makes the runtime run the static constructor first.
        /// </summary>
        internal static void Ready() { }

        static TestWorld()
        {
            var dir = Path.Combine(Path.GetTempPath(), "zalmetro-opensim-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Relative paths such as Cache/Inventory.xml now resolve inside this folder.
            Environment.CurrentDirectory = dir;
            // One region for the walking bots: navigation memory is shared by the bots of a process.
            SimulatedGrid.AddRegion("Maze", 20, 15, new Parcel(0) { AABBMin = new Vector3(0, 0, 0), AABBMax = new Vector3(64, 64, 0), Area = 4096 });
            // The wall is centred at (32,32) with size 2 by 30, so it spans x 31 to 33 and y 17 to
            // 47 inside the 64 by 64 parcel.
            SimulatedGrid.AddPrim("Maze", "wall", new Vector3(32, 32, 21), new Vector3(2, 30, 4), Quaternion.Identity);
        }
    }

    /// <summary>Bots of 010 on the simulated grid of the OpenMetaverse stand-in.</summary>
    public class BotTests
    {
        /// <summary>
        /// Each test instance touches TestWorld, so the folder and the Maze exist before any bot is
        /// made.
        /// </summary>
        public BotTests()
        {
            TestWorld.Ready();
        }

        /// <summary>
        /// Creates the grid account first and then the bot for it, with the shared password and the
        /// local login URI; bodyParts false makes an account without body parts.
        /// </summary>
        private static OsBot NewBot(string first, string last, string region = null, Vector3? home = null, bool bodyParts = true)
        {
            SimulatedGrid.AddAccount(first, last, "secret", region, home, bodyParts);
            return new OsBot(first, last, "secret", "http://127.0.0.1:9000/") { TeleportHome = true };
        }

        private static bool WaitFor(Func<bool> condition, int ms = 5000)
        {
            // Checks every 50 ms until the deadline, 5000 ms by default, and once more after it.
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(50))
                if (condition()) return true;
            return condition();
        }

        [Fact]
        public void BotCarriesOutSlashCommandsFromAnotherAvatarsChatAndIM()
        {
            var ann = NewBot("Ann", "Talker");
            var bob = NewBot("Bob", "Listener");
            bob.Navigation = new NavigationSimple(bob);
            var statuses = new List<string>();
            bob.StatusChanged += (b, s) => statuses.Add(s);
            ann.Login();
            bob.Login();
            Assert.True(ann.IsConnected && bob.IsConnected);
            Assert.Contains("LoginFinished", statuses);
            // Looking Ann up by name from Bob's client and by id in Bob's current simulator must
            // give the same avatar object.
            Assert.Same(OsGrid.AvatarByName(bob.Client, "Ann Talker"), OsGrid.AvatarByID(ann.Client.Self.AgentID, bob.Client.Network.CurrentSim));

            // Bob takes a chat line starting with a slash as a command: Bob, not Ann, must play
            // the hello animation.
            ann.ChatNormal("/Wave", 0);
            Assert.True(WaitFor(() => SimulatedGrid.IsPlaying(bob.Client.Self.AgentID, Animations.HELLO)));
            Assert.False(SimulatedGrid.IsPlaying(ann.Client.Self.AgentID, Animations.HELLO));

            var start = bob.Client.Self.RelativePosition;
            ann.SendIM(bob.Client.Self.AgentID.ToString(), "/MoveForward");
            // The IM command must move Bob more than 1.5 m along X.
            Assert.True(WaitFor(() => bob.Client.Self.RelativePosition.X - start.X > 1.5f));

            // The question comes from an object owned by Ann; Bob's reply must end with
            // TriggerAnimation.
            SimulatedGrid.AskScriptQuestion(bob.Client.Self.AgentID, "door", "Ann Talker", ScriptPermission.TriggerAnimation);
            Assert.True(WaitFor(() => SimulatedGrid.Actions(bob.Client.Self.AgentID).Any(a => a.StartsWith("ScriptReply") && a.EndsWith("TriggerAnimation"))));

            bob.Logout();
            // After Bob logs out, Ann's lookup by name finds nobody.
            Assert.True(WaitFor(() => OsGrid.AvatarByName(ann.Client, "Bob Listener") == null));
            ann.Logout();
        }

        [Fact]
        public void BotToldToFlyFliesToTheAvatarWhoAsked()
        {
            var ann = NewBot("Sky", "Caller", "Maze", new Vector3(10, 10, 0));
            // Both bots start on y 10 in the Maze, with Flyer 14 m east of Caller; /Fly must bring
            // Flyer within 1.5 m of Caller's x of 10 without a StopFly.
            var bob = NewBot("Sky", "Flyer", "Maze", new Vector3(24, 10, 0));
            bob.Navigation = new NavigationSimple(bob);
            ann.Login();
            bob.Login();
            ann.ChatNormal("/Fly", 0);
            Assert.True(WaitFor(() => Math.Abs(bob.Client.Self.RelativePosition.X - 10) < 1.5f));
            Assert.Contains("Fly", SimulatedGrid.Actions(bob.Client.Self.AgentID));
            Assert.DoesNotContain("StopFly", SimulatedGrid.Actions(bob.Client.Self.AgentID));
            bob.Logout();
            ann.Logout();
        }

        [Fact]
        public void AnotherAvatarsObjectIsRefusedDebitAndTakeControlsButGetsTheRest()
        {
            var bot = NewBot("Asked", "ForMoney");
            bot.Login();
            // Three permissions are asked for at once; the reply's third space-separated field
            // must be TriggerAnimation alone, so Debit and TakeControls were refused.
            SimulatedGrid.AskScriptQuestion(bot.Client.Self.AgentID, "vendor", "Ann Talker", ScriptPermission.Debit | ScriptPermission.TakeControls | ScriptPermission.TriggerAnimation);
            Assert.True(WaitFor(() => SimulatedGrid.Actions(bot.Client.Self.AgentID).Any(a => a.StartsWith("ScriptReply"))));
            var reply = SimulatedGrid.Actions(bot.Client.Self.AgentID).Single(a => a.StartsWith("ScriptReply"));
            Assert.Equal("TriggerAnimation", reply.Split(new[] { ' ' }, 3)[2]);
            bot.Logout();
        }

        [Fact]
        public void LoginWithAWrongPasswordIsNotReportedAsFinished()
        {
            // Creates the account with the right password, then logs in with another one.
            NewBot("Wrong", "Password");
            var bot = new OsBot("Wrong", "Password", "not-the-password", "http://127.0.0.1:9000/");
            var statuses = new List<string>();
            bot.StatusChanged += (b, s) => statuses.Add(s);
            bot.Login();
            Assert.False(bot.IsConnected);
            Assert.DoesNotContain("LoginFinished", statuses);
        }

        [Fact]
        public void BotWalksAroundAnObstaclePrimAlongAPlannedPath()
        {
            // The bot starts west of the wall on its centre line, and the goal (54,32) lies
            // straight beyond the wall, so a direct line would hit it.
            var bot = NewBot("Nav", "Walker", "Maze", new Vector3(10, 32, 0));
            var nav = new NavigationPotentialFields(bot);
            bot.Navigation = nav;
            Vector3[] path = null;
            bool finished = false;
            nav.PathGenerated += (b, p) => path = p;
            nav.PathNavigationFinished += b => finished = true;
            bot.Login();

            // SmartApproach returns only after the walk ends, since finished is checked right
            // after it.
            Assert.True(nav.SmartApproach(new Vector3(54, 32, 0), 0));
            Assert.True(finished);
            Assert.True(path.Length > 1);
            Assert.Contains(path, p => Math.Abs(p.Y - 32) > 15);   // the way leads past the end of the wall
            // The end point is compared in the ground plane only and must be within 3 m of the
            // goal.
            Assert.True(Vector3.Distance(new Vector3(54, 32, 0), new Vector3(bot.Client.Self.RelativePosition.X, bot.Client.Self.RelativePosition.Y, 0)) < 3);
            bot.Logout();
        }

        [Fact]
        public void ApproachToAPointBetweenWholeMetresIsReportedAsReached()
        {
            var bot = NewBot("Half", "Metre", "Maze", new Vector3(10, 50, 0));
            var nav = new NavigationSimple(bot);
            bot.Navigation = nav;
            bot.Login();
            Assert.True(nav.SmartApproach(new Vector3(14.5f, 50.5f, 0), 0));
            bot.Logout();
        }

        [Fact]
        public void BotInAParcelTooSmallToFleeInGivesUpFleeing()
        {
            // The Box parcel is 4 by 4 m (area 16) with the bot at its centre, so it has nowhere
            // to flee to; the command must return and leave the bot connected.
            SimulatedGrid.AddRegion("Box", 20, 15, new Parcel(0) { AABBMin = new Vector3(100, 100, 0), AABBMax = new Vector3(104, 104, 0), Area = 16 });
            var bot = NewBot("Boxed", "In", "Box", new Vector3(102, 102, 0));
            bot.Navigation = new NavigationPotentialFields(bot);
            bot.Login();
            bot.PerformCommand("Flee");
            Assert.True(bot.IsConnected);
            bot.Logout();
        }

        [Fact]
        public void OutfitAndAppearanceFromGenesAreReadBackAtTheNextLogin()
        {
            // Sets up the os genotype before the genes below are created.
            OsBotAppearanceManager.InitOsGenotype();
            var genes = new List<Gene> { new Gene(80, 1f), new Gene(1, 0.7f), new Gene(31, -0.4f) };
            var bot = NewBot("Gene", "Wearer");
            SimulatedGrid.AddObjectItem("Gene", "Wearer", "Hat");
            var outfit = new List<AppearanceItem>
            {
                new AppearanceItem { Name = "GmShape", Type = "Shape", AssetType = "Bodypart" },
                new AppearanceItem { Name = "Library Hair", Type = "Hair", AssetType = "Bodypart" },
                new AppearanceItem { Name = "Hat", Type = "Object", AssetType = "Object", AttachmentPoints = new[] { "Skull" } }
            };
            // Logging in with genes and an outfit wears the shape and hair from inventory and
            // attaches Hat at Skull; the attachment is found among primitives whose parent is the
            // avatar's local id.
            bot.Login(genes, outfit);
            var worn = bot.Client.Appearance.GetWearables();
            Assert.Equal("GmShape", bot.Inventory.GetItem(worn[WearableType.Shape].ItemID).Name);
            Assert.Equal("Library Hair", bot.Inventory.GetItem(worn[WearableType.Hair].ItemID).Name);
            Assert.Contains(bot.Client.Network.CurrentSim.ObjectsPrimitives.FindAll(p => p.ParentID == bot.Client.Self.LocalID),
                p => p.PrimData.AttachmentPoint == AttachmentPoint.Skull && p.Properties.Name == "Hat");
            bot.Logout();

            // A new bot for the same account reads the appearance back from the grid, and each
            // gene must come back with the value it was given.
            var again = new OsBot("Gene", "Wearer", "secret") { TeleportHome = true };
            again.Login();
            var read = again.Appearance.CurrentAppearance;
            Assert.Equal(1f, read.Single(g => g.Id == 80).Value);
            Assert.Equal(0.7f, read.Single(g => g.Id == 1).Value);
            Assert.Equal(-0.4f, read.Single(g => g.Id == 31).Value);
            again.Logout();
        }

        [Fact]
        public void OutfitWithAnAttachmentAlreadyWornPutsOnTheRest()
        {
            var bot = NewBot("Hat", "Again");
            SimulatedGrid.AddObjectItem("Hat", "Again", "Hat");
            SimulatedGrid.AddObjectItem("Hat", "Again", "Cane");
            var hat = new AppearanceItem { Name = "Hat", Type = "Object", AssetType = "Object", AttachmentPoints = new[] { "Skull" } };
            // The hat is put on at login, so Wear finds it already attached and must still attach
            // the Cane.
            bot.Login(null, new List<AppearanceItem> { hat });
            bot.Appearance.Wear(new List<AppearanceItem> { hat, new AppearanceItem { Name = "Cane", Type = "Object", AssetType = "Object", AttachmentPoints = new[] { "RightHand" } } });
            Assert.True(WaitFor(() => bot.Client.Network.CurrentSim.ObjectsPrimitives.FindAll(p => p.ParentID == bot.Client.Self.LocalID).Any(p => p.Properties.Name == "Cane")));
            bot.Logout();
        }

        [Fact]
        public void InventoryCacheIsWrittenAndReadBack()
        {
            var bot = NewBot("Cache", "Keeper");
            bot.Login();
            var worn = bot.Client.Appearance.GetWearables();
            // Writes the cache under the current directory that TestWorld set; a new OsBot that
            // never logs in loads it back below.
            bot.SaveCache();
            bot.Logout();

            var other = new OsBot("Cache", "Keeper", "secret");
            other.LoadCache();
            Assert.Equal(worn.Count, other.Appearance.Wearables.Count);
            Assert.Equal(worn[WearableType.Hair].ItemID, other.Appearance.Wearables[WearableType.Hair].ItemID);
            var hair = other.Inventory.GetItem("GmHair");
            // Items read from the cache carry the description cached_item and keep their wearable
            // type.
            Assert.Equal("cached_item", hair.Description);
            Assert.Equal(WearableType.Hair, ((InventoryWearable)hair).WearableType);
            Assert.True(File.Exists(Path.Combine("Cache", "Inventory.xml")));
        }

        [Fact]
        public void BotLoggingInAgainWorksOnItsNewConnection()
        {
            var bot = NewBot("Back", "Again");
            bot.Login();
            bot.Logout();
            // The second Login must work on a new connection; ReloadInventory then finds GmEyes
            // through it.
            bot.Login();
            bot.Inventory.ReloadInventory();
            Assert.NotNull(bot.Inventory.GetItem("GmEyes"));
            bot.Logout();
        }

        [Fact]
        public void EmptyInventoryIsListedOnceWithoutReloadingWithoutEnd()
        {
            var bot = NewBot("Empty", "Pockets", bodyParts: false);
            // Logs in through the client's network directly instead of bot.Login; for an account
            // without body parts, the inventory must list no items and the call must return.
            Assert.True(bot.Client.Network.Login(bot.Client.Network.DefaultLoginParams("Empty", "Pockets", "secret", "OsBot", "1.0.0")));
            Assert.Empty(bot.Inventory.InventoryItems);
            bot.Logout();
        }

        [Fact]
        public void TwoLeftTurnsFaceTheBotNinetyDegreesAndKeepItUpright()
        {
            var bot = NewBot("Turn", "Around");
            bot.Navigation = new NavigationSimple(bot);
            bot.Login();
            // Two left turns add up to 90 degrees about the vertical axis: yaw pi/2 and pitch 0,
            // to three decimals.
            bot.PerformCommand("TurnLeft");
            bot.PerformCommand("TurnLeft");
            float roll, pitch, yaw;
            bot.Client.Self.SimRotation.GetEulerAngles(out roll, out pitch, out yaw);
            Assert.Equal(0, pitch, 3);
            Assert.Equal(Math.PI / 2, yaw, 3);
            bot.Logout();
        }

        [Fact]
        public void FreshNavigationMemoryIsFreeInsideItsParcelAndClosedOnTheEdge()
        {
            // In a fresh memory set to a 32 by 32 parcel, the inside cell [10,20] is 1, free,
            // while cells in row or column 0 on the edge are 0, closed.
            var memory = new NavigationMemory();
            memory.SetParcel(new Parcel(0) { AABBMin = new Vector3(0, 0, 0), AABBMax = new Vector3(32, 32, 0), Area = 1024 });
            var cells = memory.GetObstacles();
            Assert.Equal(1, cells[10, 20]);
            Assert.Equal(0, cells[0, 20]);
            Assert.Equal(0, cells[10, 0]);
        }

        [Fact]
        public void CubeTurnedAboutXReachesAsHighAndLowAsItsCorners()
        {
            // A unit cube turned 45 degrees about X has corners sqrt(0.5), about 0.707 m, above
            // and below its centre; with the centre at z 20.4, that gives a top of about 21.107
            // and a lowest point of about 19.693.
            var prim = new Primitive { Position = new Vector3(10, 10, 20.4f), Scale = new Vector3(1, 1, 1), Rotation = Quaternion.CreateFromEulers(new Vector3((float)(-Math.PI / 4), 0, 0)) };
            Assert.Equal(20.4 + Math.Sqrt(0.5), PrimBounds.GetPrimTopPos(prim, null), 3);
            Assert.Equal(20.4 - Math.Sqrt(0.5), PrimBounds.GetPrimLowest(prim, null), 3);
        }

        [Fact]
        public void RotatedPrimHasTheFootprintOfItsTurnedBox()
        {
            // A 2 by 4 box turned 90 degrees about Z has a 4 by 2 footprint; centred at (10,10),
            // its four corners span x 8 to 12 and y 9 to 11.
            var prim = new Primitive { Position = new Vector3(10, 10, 20), Scale = new Vector3(2, 4, 1), Rotation = Quaternion.CreateFromEulers(new Vector3(0, 0, (float)(Math.PI / 2))) };
            var bounds = new PrimBounds(prim, null);
            Assert.Equal(4, bounds.Bounds2D.Length);
            Assert.Equal(8, bounds.Bounds2D.Min(p => p.X), 3);
            Assert.Equal(12, bounds.Bounds2D.Max(p => p.X), 3);
            Assert.Equal(9, bounds.Bounds2D.Min(p => p.Y), 3);
            Assert.Equal(11, bounds.Bounds2D.Max(p => p.Y), 3);
        }
    }
}
