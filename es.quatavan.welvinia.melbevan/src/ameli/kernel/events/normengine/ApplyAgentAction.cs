/*
 * Wraps a norms AgentAction in a timestamped event that also implements NormEngineAction. Every
 * constructor ends in the (action, time) form, which passes the time to the base event and stores
 * the action through setAction. Equality and hashing add the action to the base event's own
 * versions. Two instances match only when their base parts match and both actions are null or
 * equal by the action's own equals.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction" })]
    public class ApplyAgentAction : DefaultEInstitutionEvent , NormEngineAction {
    // The wrapped action. It may be null, because the parameterless constructor passes null, and
    // equality, hashing and toString all handle that case.
    protected internal es.quatavan.welvinia.melbevan.ameli.norms.AgentAction action;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 42, 140 })]
    public ApplyAgentAction(es.quatavan.welvinia.melbevan.ameli.norms.AgentAction action) : this(action, java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 58, 137, 135 })]
    public ApplyAgentAction(es.quatavan.welvinia.melbevan.ameli.norms.AgentAction action, long time) : base(time){
        // setAction is virtual, so a subclass override runs here, before that subclass's own
        // constructor body.
        this.setAction(action);
    }

    public virtual void setAction(es.quatavan.welvinia.melbevan.ameli.norms.AgentAction action) {
        this.action = action;}
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 67, 136, 205 })]
    private bool equalsAction(ApplyAgentAction a) {
        // A null action equals only another null action, and this branch keeps the null field from
        // being dereferenced below.
        if (action == null) {
            return a.getAction() == null;
        }
        return java.lang.Object.instancehelper_equals(action, a.getAction());
    }

    public virtual es.quatavan.welvinia.melbevan.ameli.norms.AgentAction getAction() {
        return action;}
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 28, 135 })]
    public ApplyAgentAction() : this(null) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 105, 132, 130, 145, 103, 202 })]
    public override bool equals(object @object) {
        if (this == @object) {
            return true;
        }
        // base.equals runs before the type test, so the cast is reached only for an
        // ApplyAgentAction, or a subclass, whose base part already matched.
        if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ApplyAgentAction) {
            ApplyAgentAction a = (ApplyAgentAction)@object;
            return equalsAction(a);
        }
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 89, 135, 101, 136, 174 })]
    public override int hashCode() {
        int a = base.hashCode();
        // Folds in the action with the usual 31 multiplier. A base hash of 7 and an action hash of
        // 5 give 7*31+5 = 222, and a null action adds nothing, giving 217.
        a *= 31;
        if (action != null) {
            a += java.lang.Object.instancehelper_hashCode(action);
        }
        return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)222)]
    public override string toString() {
        // Produces text such as ApplyAgentAction [action=..., timeStamp=...], and a null action
        // prints as null.
        return new java.lang.StringBuilder().append("ApplyAgentAction [action=").append(action).append(", timeStamp=").append(timeStamp).append("]").toString();
    }
    }
}
