/*
 * Records that an agent, given as an AgentAttribute, entered, as a timestamped event that
 * implements NormEngineAction. Every constructor ends in the (agent, time) form, which passes the
 * time to the base event and stores the agent through setAgent. equals and hashCode extend the
 * base event's versions with the agent. Two instances match only when their base parts match and
 * both agents are null or equal by AgentAttribute's equals.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction" })]
    public class EnteredAgentAction : DefaultEInstitutionEvent , NormEngineAction {
    // The agent that entered. It may be null, because the parameterless constructor passes null,
    // and equality, hashing and toString handle that.
    protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 43, 140 })]
    public EnteredAgentAction(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent) : this(agent, java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 59, 137, 135 })]
    public EnteredAgentAction(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, long time) : base(time){
        // setAgent is virtual, so a subclass override runs here, before that subclass's
        // constructor body.
        this.setAgent(agent);
    }

    public virtual void setAgent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent) {
        this.agent = agent;}
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 68, 136, 205 })]
    private bool equalsAgent(EnteredAgentAction a) {
        // A null agent matches only another null agent, and this branch keeps the call below from
        // running on null.
        if (this.agent == null) {
            return a.getAgent() == null;
        }
        // Calls AgentAttribute's own equals, which decides what makes two agents the same.
        return this.agent.equals(a.getAgent());
    }

    public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute getAgent() {
        return this.agent;}
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 29, 135 })]
    public EnteredAgentAction() : this(null) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 106, 132, 130, 145, 103, 202 })]
    public override bool equals(object @object) {
        if (this == @object) {
            return true;
        }
        // base.equals runs before the type test, so the cast is reached only for an
        // EnteredAgentAction, or a subclass, whose base part matched.
        if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.EnteredAgentAction) {
            EnteredAgentAction a = (EnteredAgentAction)@object;
            return equalsAgent(a);
        }
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 90, 135, 101, 136, 174 })]
    public override int hashCode() {
        int a = base.hashCode();
        // Uses the 31 multiplier. A base hash of 4 and an agent hash of 6 give 4*31+6 = 130, and a
        // null agent leaves 124.
        a *= 31;
        if (this.agent != null) {
            a += this.agent.hashCode();
        }
        return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)223)]
    public override string toString() {
        // A null agent prints as null in the bracketed text.
        return new java.lang.StringBuilder().append("EnteredAgentAction [agent=").append(this.agent).append(", timeStamp=").append(timeStamp).append("]").toString();
    }
    }
}
