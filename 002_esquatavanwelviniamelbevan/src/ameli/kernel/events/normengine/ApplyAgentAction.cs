namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    /// <summary>
    /// Action handed to the norm engine that wraps a single AgentAction. Equality, hash and text
    /// form all take that action into account.
    /// </summary>
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction" })]
    public class ApplyAgentAction : DefaultEInstitutionEvent , NormEngineAction {
    protected internal es.quatavan.welvinia.melbevan.ameli.norms.AgentAction action;

    // Stamps the event with java.lang.System.currentTimeMillis(), the wall-clock time in
    // milliseconds since the epoch at construction.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)42, (byte)140 })]
    public ApplyAgentAction(es.quatavan.welvinia.melbevan.ameli.norms.AgentAction action) : this((es.quatavan.welvinia.melbevan.ameli.norms.AgentAction)action, (long)java.lang.System.currentTimeMillis()) {}

    // The action is stored through the virtual setAction. A subclass override therefore runs
    // before that subclass's own constructor body.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)58, (byte)137, (byte)135 })]
    public ApplyAgentAction(es.quatavan.welvinia.melbevan.ameli.norms.AgentAction action, long time) : base((long)time){
        ((ApplyAgentAction)this).setAction((es.quatavan.welvinia.melbevan.ameli.norms.AgentAction)action);
    }

    public virtual void setAction(es.quatavan.welvinia.melbevan.ameli.norms.AgentAction action) {
        this.action = action;}
    
    // Two null actions count as equal. Otherwise the stored action's own equals decides.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)160, (byte)67, (byte)136, (byte)205 })]
    private bool equalsAction(ApplyAgentAction a) {
        if ((object)action == null) {
            return (object)a.getAction() == null;
        }
        return java.lang.Object.instancehelper_equals((object)action, (object)a.getAction());
    }

    public virtual es.quatavan.welvinia.melbevan.ameli.norms.AgentAction getAction() {
        return action;}
    
    // Leaves the action null, which equals, hashCode and toString all accept.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)28, (byte)135 })]
    public ApplyAgentAction() : this((es.quatavan.welvinia.melbevan.ameli.norms.AgentAction)null) {}

    // Returns true only when base.equals holds first. Any subclass instance passes the type test.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)105, (byte)132, (byte)130, (byte)145, (byte)103, (byte)202 })]
    public override bool equals(object @object) {
        if ((object)this == @object) {
            return true;
        }
        if (base.equals((object)@object) && @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ApplyAgentAction) {
            ApplyAgentAction a = (ApplyAgentAction)@object;
            return equalsAction((ApplyAgentAction)a);
        }
        return false;
    }

    // Computes base hash times 31 plus the action hash, with a null action adding 0. Example: base
    // 7 and action hash 5 give 222. Overflow wraps in an unchecked context.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)160, (byte)89, (byte)135, (byte)101, (byte)136, (byte)174 })]
    public override int hashCode() {
        int a = base.hashCode();
        a *= 31;
        if ((object)action != null) {
            a += java.lang.Object.instancehelper_hashCode((object)action);
        }
        return a;
    }

    // A null action prints as "null".
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)222)]
    public override string toString() {
        return new java.lang.StringBuilder().append((string)"ApplyAgentAction [action=").append((object)action).append((string)", timeStamp=").append((long)timeStamp).append((string)"]").toString();
    }
    }
}
