/*
 * Named double and int properties whose setters return a value, plus init returning bool, run,
 * stop, and step and stepTo, both of which take a long.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.oms {
    public interface MASInterface {
        double setProperty(String str, double d);
        double getDoubleProperty(String str);
        int setProperty(String str, int i);
        int getIntProperty(String str);

        bool init();
        void run();
        void stop();
        void step(long l);
        void stepTo(long l);
    }
}
