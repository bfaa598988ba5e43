/*
 * Runs the shipped amWater market end to end on the event runtime. Run copies a launcher file into
 * a fresh temp folder and points its output and trace paths there. It writes a platform file
 * naming the AgentLauncher service and the institutions, builds the platform with
 * EventConfigurator, starts it and waits for the agents to leave. Static state in PAAgent, WaitVW
 * and Summary is shared across runs, so Run resets it before each start and the assisted test
 * resets the trace folders again afterwards. The last two tests drive one scene callback and one
 * runtime agent directly, without the launcher.
 */
using System.IO;
using System.Threading;
using es.quatavan.welvinia.avi.amwater.basinauth;
using es.quatavan.welvinia.avi.amwater.datalayer;
using es.quatavan.welvinia.avi.amwater.performance;
using es.quatavan.welvinia.avi.amwater.util;
using es.quatavan.welvinia.avi.assistance.pa;
using es.quatavan.welvinia.avi.assistance.rtag;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.onevents;
using Xunit;

namespace Melbevan.Ameli.Tests
{
    // The amWater market of the shipped etc/ (institution, launcher file) run by the event runtime as the
    // experiment batch runs it: the agent launcher service starts the agents, the sellers register, the
    // auction sells both rights, and every agent leaves.
    public class AmWaterMarketTests
    {
        /// <summary>
        /// Resolves a path against the folder of the test binaries, where the shipped etc files are
        /// expected.
        /// </summary>
        static string Shipped(string path) => Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, path);

        static Platform Run(string launcherName, string launcher, out string dir)
        {
            // A unique folder for each run, ending in a separator because later paths are joined
            // to it with plain string concatenation.
            dir = Path.Combine(Path.GetTempPath(), "amwater-" + System.Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            // Rewrites the launcher's paths: output and summary go into the run folder, previous
            // traces come from the shipped Assistance/etc/previous, and current traces go into the
            // run folder. Each Replace only matches its text exactly as written here.
            File.WriteAllText(dir + launcherName, launcher.Replace("<value>./</value>", "<value>" + dir + "</value>")
                .Replace("<value>summary.csv</value>", "<value>" + dir + "summary.csv</value>")
                .Replace("<previous-trac-path>previous/", "<previous-trac-path>" + Shipped("Assistance/etc/previous/"))
                .Replace("<current-trac-path>./", "<current-trac-path>" + dir));
            // One federation holding the AgentLauncher service, whose argument is the rewritten
            // launcher file, and the amWater and Assistance institutions from the shipped
            // specifications.
            File.WriteAllText(dir + "platform.xml",
                "<platform name=\"amWaterPlatform\"><federation name=\"amWaterFederation\">" +
                "<service class=\"es.quatavan.welvinia.avi.assistance.AgentLauncher\"><arg>" + dir + launcherName + "</arg></service>" +
                "<eInstitution name=\"amWater\"><specification>" + Shipped("amWater/etc/EInstitution.xml") + "</specification></eInstitution>" +
                "<eInstitution name=\"Assistance\"><specification>" + Shipped("Assistance/etc/EInstitution.xml") + "</specification></eInstitution>" +
                "</federation></platform>");
            // These are static settings, so they are reset before every run and do not depend on
            // what an earlier test left behind.
            PAAgent.setTraceFolder("");
            PAAgent.setCurrentTraceFolder("");
            WaitVW.initTimesExperiments(20);
            Summary.resetSummaries(80, 100);
            var props = new PlatformProperties();
            Assert.True(props.load(dir + "platform.xml"));
            Platform platform = new EventConfigurator().build(props);
            Assert.True(platform.start());
            // Waits two seconds, then polls every 500 ms for up to 120 rounds, about 60 seconds
            // more, until no agents remain. It returns either way, so the callers assert that the
            // platform is empty.
            Thread.Sleep(2000);
            for (int i = 0; i < 120 && platform.getAgents().Length != 0; i++) Thread.Sleep(500);
            return platform;
        }

        [Fact]
        public void MarketSellsBothRightsAndEveryAgentLeaves()
        {
            string dir;
            Platform platform = Run("aLauncherConfig.xml", File.ReadAllText(Shipped("amWater/etc/aLauncherConfig.xml")), out dir);
            try
            {
                Assert.Empty(platform.getAgents());
                string[] agreements = File.ReadAllLines(dir + "agreements.csv");
                // Exactly three lines are expected, two of which must match the two prefixes
                // checked next, each with 100 and a Buyer_Bot_ name.
                Assert.Equal(3, agreements.Length);
                Assert.Contains(agreements, l => l.StartsWith("1;1;1;") && l.Contains(";100;Buyer_Bot_"));
                Assert.Contains(agreements, l => l.StartsWith("2;2;1;") && l.Contains(";100;Buyer_Bot_"));
                Assert.Contains("AGREEMENTS", File.ReadAllText(dir + "summary.csv"));
            }
            finally
            {
                // Stopped in finally, so a failed assertion does not leave the platform's agents
                // running into the next test.
                platform.stop();
            }
        }

        // With assistance (the launcher file's name says so) every agent has a personal assistant; the
        // buyers ask theirs before bidding, which predicts the price from the previous market's
        // agreements, and the market still ends with every agent gone.
        [Fact]
        public void AssistedMarketPredictsFromThePreviousTracesAndEnds()
        {
            string dir;
            Platform platform = Run("aLauncherAVIConfig.xml", File.ReadAllText(Shipped("Assistance/etc/aLauncherAVIConfig.xml")), out dir);
            try
            {
                Assert.Empty(platform.getAgents());
                // pricePredictor is static and is set during the assisted run. A non-zero
                // coefficient at index 2 is taken as a sign that it was built from the previous
                // traces.
                Assert.NotNull(PAAgent.pricePredictor);
                Assert.True(PAAgent.pricePredictor.beta(2) != 0.0);
                Assert.Equal(3, File.ReadAllLines(dir + "agreements.csv").Length);
            }
            finally
            {
                platform.stop();
                // Clears the trace folders again, since PAAgent keeps them statically and the run
                // changed them.
                PAAgent.setTraceFolder("");
                PAAgent.setCurrentTraceFolder("");
            }
        }

        /// <summary>
        /// Records the two values the start-round callback receives. The parameter named
        /// wateravailable receives the start price.
        /// </summary>
        class StartRoundRecorder : BasinAuthJapaneseAuctionProtocolScenePerf
        {
            internal double price, increment;

            public override void receivedInformStartRound(AgentAttribute agent, TWRights rights, java.lang.Double wateravailable, java.lang.Double incPrice, java.lang.Long idIteraction, java.lang.Double minquantity)
            {
                price = wateravailable.doubleValue();
                increment = incPrice.doubleValue();
            }
        }

        // The facilitator's startRound carries the start price before the increment, and the basin
        // authority's callback gets them in that order.
        [Fact]
        public void BasinAuthorityGetsTheStartRoundPriceAndIncrementInOrder()
        {
            var perf = new StartRoundRecorder();
            // A startRound from the market facilitator to the basin authority, with 10.0 as the
            // start price and 2.0 as the increment. If the two were swapped on the way, price
            // would read 2.0 and the test would fail.
            perf.received(new SceneMessage("inform", new AgentAttribute("mf", "MrktFacilit"), new AgentAttribute("ba", "BasinAuth"),
                Ontology.buildStartRound(new TWRights(), java.lang.Double.valueOf(10.0), java.lang.Double.valueOf(2.0), java.lang.Long.valueOf(5L), java.lang.Double.valueOf(1.0))));
            Assert.Equal(10.0, perf.price);
            Assert.Equal(2.0, perf.increment);
        }

        // A runtime agent started on its own waits briefly in init and then enters the Assistance
        // institution in the RtAg role.
        [Fact]
        public void RuntimeAgentInitEntersTheAssistanceInstitution()
        {
            // Its own temp folder and a platform holding only the Assistance institution, with no
            // launcher service.
            var dir = Path.Combine(Path.GetTempPath(), "rtag-" + System.Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "platform.xml", "<platform name=\"rtagPlatform\"><federation name=\"rtagFederation\">" +
                "<eInstitution name=\"Assistance\"><specification>" + Shipped("Assistance/etc/EInstitution.xml") + "</specification></eInstitution>" +
                "</federation></platform>");
            var props = new PlatformProperties();
            Assert.True(props.load(dir + "platform.xml"));
            Platform platform = new EventConfigurator().build(props);
            Assert.True(platform.start());
            try
            {
                // The agent gets a helper built from the federation profile and an empty map.
                var agent = new RtAgAgent("rt", platform.getFederation("rtagFederation").getProfile().buildHelper(), new java.util.HashMap());
                // Record.Exception returns null only when init completes without throwing.
                Assert.Null(Record.Exception(() => agent.init()));
                // The agent must now be playing in an institution of the federation under its
                // name.
                Assert.True(platform.getFederation("rtagFederation").isPlayingInEInstitutions("rt"));
            }
            finally
            {
                platform.stop();
            }
        }
    }
}
