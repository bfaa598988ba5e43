/*
 * Node for one platform in the agent tree, with the platform name and a playing flag that upDate
 * sets from entered and exited platform events. Federation nodes hang below it and are found by
 * name.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using java.util;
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
    public class PlatformTreeNode : AgentViewTreeNode
    {
        protected internal string platform;

        /// <summary>
        /// Set true by the constructor, so a platform counts as playing until an
        /// ExitedAgentPlatformEvent arrives.
        /// </summary>
        protected internal bool playing;

        public virtual string getPlatform()
        {
            return this.platform;
        }

        public virtual bool isPlaying()
        {
            return this.playing;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 87, 136, 200, 104, 0, 159 })]
        public virtual bool equalsPlatform(string platform)
        {
            // Null-safe equality: null matches only null, and any other name is compared with
            // case-sensitive string Equals.
            if (this.platform == null)
            {
                return platform == null;
            }
            return this.platform.Equals(platform);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 73, 136, 108, 137, 136, 108, 167 })]
        public virtual void upDate(AgentPlatformEvent @event)
        {
            // Events of any other AgentPlatformEvent subtype are ignored; handled ones also
            // overwrite platform with the event's value.
            if (@event is EnteredAgentPlatformEvent)
            {
                this.platform = @event.getPlatform();
                this.playing = true;
            }
            else if (@event is ExitedAgentPlatformEvent)
            {
                this.platform = @event.getPlatform();
                this.playing = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 43, 136, 103, 135 })]
        public PlatformTreeNode(string platform)
        {
            this.platform = platform;
            this.playing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 110, 103, 134, 109, 137, 226, 59, 230, 75 })]
        public virtual FederationTreeNode getFederation(string name)
        {
            // Linear scan in index order returning the first child whose equalsFederation accepts
            // name, or null; each child is cast to FederationTreeNode, which throws if another
            // node type was added.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                FederationTreeNode federationTreeNode = (FederationTreeNode)this.getChildAt(i);
                if (federationTreeNode.equalsFederation(name))
                {
                    return federationTreeNode;
                }
            }
            return null;
        }

        [HideFromJava]
        protected PlatformTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
