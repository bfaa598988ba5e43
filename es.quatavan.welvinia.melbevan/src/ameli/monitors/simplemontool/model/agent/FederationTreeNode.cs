/*
 * Node for one federation in the agent tree, holding its name and a playing flag that entered and
 * exited federation events switch on and off. Its children are eInstitution nodes, looked up by
 * name with a linear scan.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.runtime;
using IKVM.Attributes;
using IKVM.Runtime;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{
    [Serializable]
    public class FederationTreeNode : AgentViewTreeNode
    {
        protected internal string federation;

        /// <summary>
        /// Starts true in the constructor and then follows the last entered (true) or exited
        /// (false) event passed to upDate.
        /// </summary>
        protected internal bool playing;

        public virtual string getFederation()
        {
            return this.federation;
        }

        public virtual bool isPlaying()
        {
            return this.playing;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 88, 136, 200, 104, 0, 159 })]
        public virtual bool equalsFederation(string federation)
        {
            // A null stored name matches only a null argument; otherwise the comparison is string
            // Equals, ordinal and case-sensitive.
            if (this.federation == null)
            {
                return federation == null;
            }
            return this.federation.Equals(federation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 74, 136, 108, 137, 136, 108, 167 })]
        public virtual void upDate(es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentFederationEvent @event)
        {
            // Other AgentFederationEvent subtypes change nothing; either handled event also
            // replaces the stored name with the event's.
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentFederationEvent)
            {
                this.federation = @event.getFederation();
                this.playing = true;
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentFederationEvent)
            {
                this.federation = @event.getFederation();
                this.playing = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 44, 136, 103, 135 })]
        public FederationTreeNode(string federation)
        {
            this.federation = federation;
            this.playing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 111, 103, 134, 109, 137, 226, 59, 230, 75 })]
        public virtual EInstitutionTreeNode getEInstitution(string name)
        {
            // Returns the first child whose equalsEInstitution accepts name, or null; every child
            // must be an EInstitutionTreeNode or the cast throws InvalidCastException.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                EInstitutionTreeNode eInstitutionTreeNode = (EInstitutionTreeNode)this.getChildAt(i);
                if (eInstitutionTreeNode.equalsEInstitution(name))
                {
                    return eInstitutionTreeNode;
                }
            }
            return null;
        }

        [HideFromJava]
        protected FederationTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
