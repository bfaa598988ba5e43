namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    /// <summary>
    /// Action recording that an agent entered. It holds the whole AgentAttribute, whereas
    /// ExitedAgentAction keeps only a string.
    /// </summary>
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction" })]
    public class EnteredAgentAction : DefaultEInstitutionEvent , NormEngineAction {
    protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent;

    // The time stamp is the wall-clock time in milliseconds at construction.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)43, (byte)140 })]
    public EnteredAgentAction(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent) : this((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)agent, (long)java.lang.System.currentTimeMillis()) {}

    // The agent is assigned through the virtual setAgent. A subclass override runs before that
    // subclass's own constructor body.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)59, (byte)137, (byte)135 })]
    public EnteredAgentAction(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, long time) : base((long)time){
        ((EnteredAgentAction)this).setAgent((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)agent);
    }

    public virtual void setAgent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent) {
        this.agent = agent;}
    
    // Two null agents are equal. Otherwise AgentAttribute.equals decides.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)160, (byte)68, (byte)136, (byte)205 })]
    private bool equalsAgent(EnteredAgentAction a) {
        if ((object)this.agent == null) {
            return (object)a.getAgent() == null;
        }
        return this.agent.equals((object)a.getAgent());
    }

    public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute getAgent() {
        return this.agent;}
    
    // Leaves the agent null, which the equality, hash and text methods accept.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)29, (byte)135 })]
    public EnteredAgentAction() : this((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)null) {}

    // The reference check returns early. base.equals must then hold before the agents are
    // compared. Any subclass instance passes the type test.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)106, (byte)132, (byte)130, (byte)145, (byte)103, (byte)202 })]
    public override bool equals(object @object) {
        if ((object)this == @object) {
            return true;
        }
        if (base.equals((object)@object) && @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.EnteredAgentAction) {
            EnteredAgentAction a = (EnteredAgentAction)@object;
            return equalsAgent((EnteredAgentAction)a);
        }
        return false;
    }

    // Computes base hash times 31 plus the agent hash, with a null agent adding 0. Example: base 3
    // and agent hash 8 give 101. Overflow wraps in an unchecked context.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)160, (byte)90, (byte)135, (byte)101, (byte)136, (byte)174 })]
    public override int hashCode() {
        int a = base.hashCode();
        a *= 31;
        if ((object)this.agent != null) {
            a += (int)this.agent.hashCode();
        }
        return a;
    }

    // A null agent prints as "null".
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)223)]
    public override string toString() {
        return new java.lang.StringBuilder().append((string)"EnteredAgentAction [agent=").append((object)this.agent).append((string)", timeStamp=").append((long)timeStamp).append((string)"]").toString();
    }
    }
}
