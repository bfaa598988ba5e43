/*
 * Records that a property of the institution itself changed to a new value at a given time, as an
 * event that implements NormEngineAction. Unlike the agent and conversation variants, it carries
 * no subject, only the property, value and time that DefaultChangedPropertyEvent stores. Equality
 * is limited to this type, and hashing is inherited.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction" })]
    public class ChangedEInstitutionPropertyAction : DefaultChangedPropertyEvent , NormEngineAction {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 31, 141 })]
    public ChangedEInstitutionPropertyAction(string property, object value) : this(property, value, java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 48, 137 })]
    public ChangedEInstitutionPropertyAction(string property, object value, long time) : base(property, value, time){}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 15, 136 })]
    public ChangedEInstitutionPropertyAction() : this(null, null) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)118)]
    public override bool equals(object @object) {
        // The type test runs first, so a ChangedEInstitutionPropertyByNormEngineEvent with equal
        // fields is not equal to this.
        return @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedEInstitutionPropertyAction && base.equals(@object);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)130)]
    public override string toString() {
        // Fields that are null print as null in the bracketed text.
        return new java.lang.StringBuilder().append("ChangedEInstitutionPropertyAction [property=").append(property).append(", value=").append(value).append(", timeStamp=").append(timeStamp).append("]").toString();
    }
    }
}
