/*
 * Named double and int properties whose setters return a value, plus init, run, stop, step and
 * stepTo. Unlike MASInterface, init returns nothing.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.oms {
    public interface SimulatorInterface {
        double setProperty(String str, double d);
        double getDoubleProperty(String str);
        int setProperty(String str, int i);
        int getIntProperty(String str);

        void init();
        void run();
        void stop();
        void step(long l);
        void stepTo(long l);
    }
}
