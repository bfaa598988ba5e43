/*
 * Carries a norms NormativePosition in a timestamped event that implements NormEngineEvent. Every
 * constructor ends in the (position, time) form, which passes the time to the base event and
 * stores the position through setNormativePosition. equals and hashCode extend the base event's
 * versions with the position. Two events match only when the base parts match and both positions
 * are null or equal by the position's own equals, so hashCode stays consistent with equals as long
 * as the base pair is.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineEvent" })]
    public class DefaultNormativePositionEvent : DefaultEInstitutionEvent , NormEngineEvent {
        // The carried position. It may be null, because the parameterless constructor passes null,
        // and every comparison and the hash guard against that case.
        protected internal es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition normativePosition;
        public virtual es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition getNormativePosition() {
            return normativePosition;}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 41, 140 })]
        public DefaultNormativePositionEvent(es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition position) : this(position, java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 57, 137, 135 })]
    public DefaultNormativePositionEvent(es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition position, long time) : base(time){
        // setNormativePosition is virtual, so a subclass override runs here, before that
        // subclass's constructor body has run.
        this.setNormativePosition(position);
    }

    public virtual void setNormativePosition(es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition normativePosition) {
        this.normativePosition = normativePosition;}
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 68, 136, 205 })]
    private bool equalsNormativePosition(DefaultNormativePositionEvent a) {
        // A null position matches only another null position, and this branch keeps the null field
        // from being dereferenced below.
        if (normativePosition == null) {
            return a.getNormativePosition() == null;
        }
        // Delegates to the position's own equals, so what counts as the same position is decided
        // by that class.
        return java.lang.Object.instancehelper_equals(normativePosition, a.getNormativePosition());
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 27, 135 })]
    public DefaultNormativePositionEvent() : this(null) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 104, 132, 130, 177, 135, 202 })]
    public override bool equals(object @object) {
        if (this == @object) {
            return true;
        }
        // base.equals runs before the type test, so the cast below is reached only for a
        // DefaultNormativePositionEvent, or a subclass, whose base part already matched.
        if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.DefaultNormativePositionEvent) {
            DefaultNormativePositionEvent a = (DefaultNormativePositionEvent)@object;
            return equalsNormativePosition(a);
        }
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 90, 135, 101, 136, 174 })]
    public override int hashCode() {
        int a = base.hashCode();
        // Applies the usual 31 multiplier before adding the position. A base hash of 3 and a
        // position hash of 10 give 3*31+10 = 103, and a null position gives 93.
        a *= 31;
        if (normativePosition != null) {
            a += java.lang.Object.instancehelper_hashCode(normativePosition);
        }
        return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)223)]
    public override string toString() {
        // Produces text such as DefaultNormativePositionEvent [normativePosition=...,
        // timeStamp=...], and a null position prints as null.
        return new java.lang.StringBuilder().append("DefaultNormativePositionEvent [normativePosition=").append(normativePosition).append(", timeStamp=").append(timeStamp).append("]").toString();
    }
    }
}
