/*
 * Checks the OMS pieces that drive a simulation step by step. A timer step makes the properties
 * mapper copy mapped values from the simulator side to the MAS side, and then both sides step.
 * Experiment files configure the timer, the mapper and optionally an AMELI MAS whose platform is
 * built on load and started by the first step. A queued publish service delays event delivery
 * until it is stepped. The nested classes are minimal test doubles that count calls and record the
 * system they are attached to.
 */
using es.quatavan.welvinia.melbevan.oms;
using es.quatavan.welvinia.melbevan.oms.mas.melbevan;
using Xunit;

namespace Melbevan.Renvilor.Tests
{
    public class OmsTests
    {
        // EO-J6: each step the mapper reads the simulator's value and hands it to the MAS, then both step.
        [Fact]
        public void StepRelaysMappedSimulatorValueToTheMas()
        {
            var simulator = new Side();
            var mas = new Side();
            var simulatorController = new SimulatorController();
            simulatorController.setSimulatorInterface(simulator);
            var masController = new MASController();
            masController.setMASInterface(mas);
            var mapper = new PropertiesController();
            mapper.mapSimulatorToMASProperty("level", "waterLevel");
            var timer = new TimerController();
            // With a step length of 60, one step moves the current time from 0 to 60.
            timer.setStepLength(60);
            // Building the system attaches it to the interfaces, as the Assert.Same below shows
            // through Side's recorded system.
            var system = new OMSSystem(timer, mapper, simulatorController, masController);

            // The value is a Java Double, so the MAS side receives it as a java.lang.Number.
            simulator.setProperty("level", new java.lang.Double(3.5));
            timer.step();

            Assert.Equal(60, timer.getCurrentTime());
            Assert.Equal(1, simulator.steps);
            Assert.Equal(1, mas.steps);
            // The MAS holds the value under its own name, waterLevel, copied from the simulator's
            // level by the mapping.
            Assert.Equal(3.5, ((java.lang.Number)mas.getProperty("waterLevel")).doubleValue());
            Assert.Same(system, mas.system);
        }

        // EO-J6: the player loads an experiment file: its timer step and its property mapping.
        [Fact]
        public void ExperimentFileLoadsTimerAndMapper()
        {
            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "renv-oms-" + System.Guid.NewGuid() + ".xml");
            // The file has no mas element, so the loaded system has no MAS controller.
            System.IO.File.WriteAllText(file, "<OMSExperiment><timer><stepLength>60000</stepLength></timer>"
                + "<propertiesMapper><simulatorToMAS><simulator>level</simulator><mas>waterLevel</mas></simulatorToMAS></propertiesMapper></OMSExperiment>");
            try
            {
                var system = OMSExperimentLoader.getOMSSystem(new java.io.File(file));
                Assert.Equal(60000, system.getTimerController().getStepLength());
                Assert.Equal("waterLevel", system.getPropertiesController().getSimulatorToMASProperty("level"));
                Assert.Null(system.getMASController());
                system.getTimerController().step();
                // One step of 60000 moves the time to 60000.
                Assert.Equal(60000, system.getTimerController().getCurrentTime());
            }
            finally { System.IO.File.Delete(file); }
        }

        // EO-J7: an experiment whose MAS is an AMELI platform has the platform built when it is loaded;
        // the first step starts it and the later steps advance it.
        [Fact]
        public void AmeliMasIsBuiltOnLoadAndStartedByTheFirstStep()
        {
            // Data/OMSExperiment.xml names an AMELI MAS, so loading it builds the platform without
            // starting it.
            var system = OMSExperimentLoader.getOMSSystem(new java.io.File(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "OMSExperiment.xml")));
            var mas = (AmeliMASInterface)system.getMASController().getMASInterface();
            Assert.NotNull(mas.getPlatform());
            Assert.False(mas.getPlatform().isRunning());
            system.getTimerController().step();
            Assert.True(mas.getPlatform().isRunning());
            system.getTimerController().step();
            // The second step advances the platform, which is already running. shutdown then
            // reports success.
            Assert.True(mas.shutdown());
        }

        // EO-J6 with a MAS: events an institution publishes reach its subscribers only when the OMS steps it.
        [Fact]
        public void QueuedEventsAreDeliveredOnStep()
        {
            var queue = new OMSQueuePublishService();
            var seen = new Subscriber();
            queue.subscribe(typeof(Tick), seen);
            queue.publish(new Tick());
            queue.publish(new Tick());
            Assert.Equal(0, seen.count);
            // The first step delivers both queued events. The second delivers none, so delivered
            // events are gone from the queue.
            queue.step();
            Assert.Equal(2, seen.count);
            queue.step();
            Assert.Equal(2, seen.count);
        }

        /// <summary>
        /// A minimal event type that only stores its timestamp. Its subscription above is by this
        /// exact type.
        /// </summary>
        class Tick : java.lang.Object, es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent
        {
            long stamp;
            public long getTimeStamp() => stamp;
            public void setTimeStamp(long l) { stamp = l; }
        }

        class Subscriber : java.lang.Object, es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventSubscriber
        {
            public int count;
            public void inform(es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent e) => count++;
        }

        /// <summary>
        /// A double for both the simulator and the MAS sides. It counts steps and keeps the system
        /// it was given, and it still calls the base method so the base class's own handling runs
        /// too.
        /// </summary>
        class Side : AbstractOMSInterface
        {
            public int steps;
            public OMSSystem system;
            public override void setOMSSystem(OMSSystem s) { base.setOMSSystem(s); system = s; }
            public override bool initialize() => true;
            public override bool shutdown() => true;
            public override void step() => steps++;
        }
    }
}
