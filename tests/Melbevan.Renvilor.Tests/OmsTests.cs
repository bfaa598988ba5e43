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
            timer.setStepLength(60);
            var system = new OMSSystem(timer, mapper, simulatorController, masController);

            simulator.setProperty("level", new java.lang.Double(3.5));
            timer.step();

            Assert.Equal(60, timer.getCurrentTime());
            Assert.Equal(1, simulator.steps);
            Assert.Equal(1, mas.steps);
            Assert.Equal(3.5, ((java.lang.Number)mas.getProperty("waterLevel")).doubleValue());
            Assert.Same(system, mas.system);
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
            queue.step();
            Assert.Equal(2, seen.count);
            queue.step();
            Assert.Equal(2, seen.count);
        }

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
