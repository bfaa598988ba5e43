namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    /// <summary>
    /// Action recording that a property of the institution itself changed. It names no agent or
    /// conversation, only a property and a value. Its NormEngineEvent counterpart is
    /// ChangedEInstitutionPropertyByNormEngineEvent.
    /// </summary>
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction" })]
    public class ChangedEInstitutionPropertyAction : DefaultChangedPropertyEvent , NormEngineAction {
    // The time stamp is the wall-clock time in milliseconds at construction.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)31, (byte)141 })]
    public ChangedEInstitutionPropertyAction(string property, object value) : this((string)property, (object)value, (long)java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)48, (byte)137 })]
    public ChangedEInstitutionPropertyAction(string property, object value, long time) : base((string)property, (object)value, (long)time){}

    // Property and value both start null.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)15, (byte)136 })]
    public ChangedEInstitutionPropertyAction() : this((string)null, (object)null) {}

    // Adds only a type test before base equality. The event counterpart with the same property and
    // value is never equal. hashCode is inherited unchanged.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)118)]
    public override bool equals(object @object) {
        return @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedEInstitutionPropertyAction && base.equals((object)@object);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)130)]
    public override string toString() {
        return new java.lang.StringBuilder().append((string)"ChangedEInstitutionPropertyAction [property=").append((string)property).append((string)", value=").append((object)value).append((string)", timeStamp=").append((long)timeStamp).append((string)"]").toString();
    }
    }
}
