/*
 * Records that an agent, identified only by a string, exited, as a timestamped event that
 * implements NormEngineAction. Every constructor ends in the (agent, time) form, which passes the
 * time to the base event and stores the string through setAgent. equals and hashCode add the
 * string to the base event's versions. Two instances match when their base parts match and both
 * strings are null or have the same characters.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction" })]
    public class ExitedAgentAction : DefaultEInstitutionEvent , NormEngineAction {
    // The exiting agent as a plain string rather than an AgentAttribute. It may be null.
    protected internal string agent;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 41, 140 })]
    public ExitedAgentAction(string agent) : this(agent, java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 57, 137, 135 })]
    public ExitedAgentAction(string agent, long time) : base(time){
        // setAgent is virtual, so a subclass override runs here, before that subclass's
        // constructor body.
        this.setAgent(agent);
    }

    public virtual void setAgent(string agent) {
        this.agent = agent;}
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 66, 136, 205 })]
    private bool equalsAgent(ExitedAgentAction a) {
        // The object casts make these plain reference checks against null, and a null string
        // matches only another null.
        if ((object)this.agent == null) {
            return (object)a.getAgent() == null;
        }
        // Uses Java string equality, a case-sensitive comparison of the characters, so two
        // separate string objects holding the same text match.
        return java.lang.String.instancehelper_equals(this.agent, a.getAgent());
    }

    public virtual string getAgent() {
        return this.agent;}
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 27, 135 })]
    public ExitedAgentAction() : this(null) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 104, 132, 130, 145, 103, 202 })]
    public override bool equals(object @object) {
        if (this == @object) {
            return true;
        }
        // base.equals runs before the type test, so only an ExitedAgentAction, or a subclass, with
        // a matching base part reaches the cast.
        if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ExitedAgentAction) {
            ExitedAgentAction a = (ExitedAgentAction)@object;
            return equalsAgent(a);
        }
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 88, 135, 101, 136, 174 })]
    public override int hashCode() {
        int a = base.hashCode();
        // Adds the Java string hash after the 31 multiplier. A base hash of 2 and an agent hash of
        // 9 give 2*31+9 = 71, and a null agent leaves 62.
        a *= 31;
        if ((object)this.agent != null) {
            a += java.lang.String.instancehelper_hashCode(this.agent);
        }
        return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)221)]
    public override string toString() {
        // A null agent prints as null in the bracketed text.
        return new java.lang.StringBuilder().append("ExitedAgentAction [agent=").append(this.agent).append(", timeStamp=").append(timeStamp).append("]").toString();
    }
    }
}
