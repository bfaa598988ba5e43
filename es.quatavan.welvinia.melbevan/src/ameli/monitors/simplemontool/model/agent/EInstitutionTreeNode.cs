/*
 * Node for one eInstitution in the agent tree, holding its name and whether the agent is currently
 * playing in it. The constructor starts the node as playing, and upDate switches the flag on
 * entered and exited events while also taking the event's eInstitution name. Lookup methods scan
 * children of several node types and pick out role property groups or the performative structure
 * by type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using javax.swing.tree;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{
    [Serializable]
    public class EInstitutionTreeNode : AgentViewTreeNode
    {
        protected internal string eInstitution;

        /// <summary>
        /// True between an entered and an exited event; it also starts true on construction, so a
        /// node made before any event counts as playing.
        /// </summary>
        protected internal bool playing;

        public virtual string getEInstitution()
        {
            return this.eInstitution;
        }

        public virtual bool isPlaying()
        {
            return this.playing;
        }

        /// <summary>
        /// Null-safe, case-sensitive match: a null stored name matches only a null argument,
        /// otherwise string Equals compares ordinally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 90, 136, 200, 104, 0, 159 })]
        public virtual bool equalsEInstitution(string eInstitution) => this.eInstitution == null
                ? eInstitution == null
                : this.eInstitution.Equals(eInstitution);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 107, 136, 108, 137, 136, 108, 167 })]
        public virtual void upDate(es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentEInstitutionEvent @event)
        {
            // Any other AgentEInstitutionEvent subtype leaves both fields unchanged; a handled
            // event also overwrites the stored name, so the node takes whatever name the event
            // carries.
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentEInstitutionEvent)
            {
                this.eInstitution = @event.getEInstitution();
                this.playing = true;
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentEInstitutionEvent)
            {
                this.eInstitution = @event.getEInstitution();
                this.playing = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 76, 103, 134, 104, 136, 103, 137, 226, 56, 230, 79 })]
        public virtual RolePropertiesTreeNode getRoleProperties(es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedAgentPropertyValueEvent @event)
        {
            // Returns the first RolePropertiesTreeNode child whose equalsRole accepts the event;
            // children of other types are skipped, and null means none matches.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                TreeNode childAt = this.getChildAt(i);
                if (childAt is RolePropertiesTreeNode)
                {
                    RolePropertiesTreeNode rolePropertiesTreeNode = (RolePropertiesTreeNode)childAt;
                    if (rolePropertiesTreeNode.equalsRole(@event))
                    {
                        return rolePropertiesTreeNode;
                    }
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 46, 136, 103, 135 })]
        public EInstitutionTreeNode(string eInstitution)
        {
            this.eInstitution = eInstitution;
            this.playing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 110, 103, 134, 104, 136, 231, 59, 230, 75 })]
        public virtual PerformativeStructureTreeNode getMainPerformativeStructure()
        {
            // Returns the first PerformativeStructureTreeNode child in index order, or null; if
            // more than one exists, later ones are never returned.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                TreeNode childAt = this.getChildAt(i);
                if (childAt is PerformativeStructureTreeNode)
                {
                    return (PerformativeStructureTreeNode)childAt;
                }
            }
            return null;
        }

        [HideFromJava]
        protected EInstitutionTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
