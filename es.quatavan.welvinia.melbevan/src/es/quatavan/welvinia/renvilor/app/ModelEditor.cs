/*
 * An Editor that also gets and sets a model. The Symbol attributes type both methods with a type
 * parameter T, while the C# signatures use Object, so callers must cast.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.renvilor.app {
    [Symbol("<T:Ljava/lang/Object;>Ljava/lang/Object;Les/quatavan/welvinia/renvilor/app/Editor;")]
    [Implements(new String[]{"es.quatavan.welvinia.renvilor.app.Editor"})]
    public interface ModelEditor : Editor {
        [Symbol("()TT;")]
        Object getModel();
        [Symbol("(TT;)V")]
        void setModel(Object obj);
    }
}
