/*
 * Records an institution-level property change with its new value and time, as an event that
 * implements NormEngineEvent. It has no agent or conversation, only what
 * DefaultChangedPropertyEvent stores. This class chains its constructors, limits equality to its
 * own type and supplies a named text form, and it inherits hashing unchanged.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineEvent" })]
    public class ChangedEInstitutionPropertyByNormEngineEvent : DefaultChangedPropertyEvent , NormEngineEvent {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 33, 141 })]
    public ChangedEInstitutionPropertyByNormEngineEvent(string property, object value) : this(property, value, java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 50, 137 })]
    public ChangedEInstitutionPropertyByNormEngineEvent(string property, object value, long time) : base(property, value, time){}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 16, 136 })]
    public ChangedEInstitutionPropertyByNormEngineEvent() : this(null, null) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)120)]
    public override bool equals(object @object) {
        // A ChangedEInstitutionPropertyAction with the same property and value never compares
        // equal here. base.equals runs only after the type test passes.
        return @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedEInstitutionPropertyByNormEngineEvent && base.equals(@object);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)132)]
    public override string toString() {
        // Fields that are null print as null in the bracketed text.
        return new java.lang.StringBuilder().append("ChangedEInstitutionPropertyByNormEngineEvent [property=").append(property).append(", value=").append(value).append(", timeStamp=").append(timeStamp).append("]").toString();
    }
    }
}
