namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    /// <summary>
    /// Event recording that a property of the institution itself changed. It holds a property and a
    /// value only. It implements NormEngineEvent, whereas ChangedEInstitutionPropertyAction
    /// implements NormEngineAction.
    /// </summary>
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineEvent" })]
    public class ChangedEInstitutionPropertyByNormEngineEvent : DefaultChangedPropertyEvent , NormEngineEvent {
    // The time stamp is the wall-clock time in milliseconds at construction.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)33, (byte)141 })]
    public ChangedEInstitutionPropertyByNormEngineEvent(string property, object value) : this((string)property, (object)value, (long)java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)50, (byte)137 })]
    public ChangedEInstitutionPropertyByNormEngineEvent(string property, object value, long time) : base((string)property, (object)value, (long)time){}

    // Property and value both start null.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)16, (byte)136 })]
    public ChangedEInstitutionPropertyByNormEngineEvent() : this((string)null, (object)null) {}

    // The type test comes before base equality. The action counterpart with identical property,
    // value and time is never equal. hashCode comes from the base class.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)120)]
    public override bool equals(object @object) {
        return @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedEInstitutionPropertyByNormEngineEvent && base.equals((object)@object);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)132)]
    public override string toString() {
        return new java.lang.StringBuilder().append((string)"ChangedEInstitutionPropertyByNormEngineEvent [property=").append((string)property).append((string)", value=").append((object)value).append((string)", timeStamp=").append((long)timeStamp).append((string)"]").toString();
    }
    }
}
