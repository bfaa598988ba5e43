/*
 * Represents a federation in the platform view by name and active flag, with EInstitutionTreeNode
 * children for its institutions. The constructor and upDate set the flag from started and finished
 * federation events. getChildOf finds the child institution that matches an institution event by
 * name. The two equalsFederation overloads share one null-aware name comparison, so callers can
 * match a node either against an event or against a plain string.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{

    [System.Serializable]
    public class FederationTreeNode : PlatformViewTreeNode
    {

        private const long serialVersionUID = 1L;

        protected internal string federation;

        /// <summary>
        /// False only after a finished-federation event; construction from any other event, or a
        /// later started event, makes it true.
        /// </summary>
        protected internal bool active;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Runtime.CompilerServices.SpecialName]
        public static void avb()
        {
        }

        public virtual string getFederation()
        {
            return this.federation;

        }

        public virtual bool isActive()
        {
            return this.active;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[] { 48, 136, 108, 146 })]
        public FederationTreeNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent @event)
        {
            this.federation = @event.getFederation();
            // Anything other than a FinishedFederationEvent yields an active node, the same rule
            // EInstitutionTreeNode uses.
            this.active = (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedFederationEvent ? false : true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
92, 136, 205
        })]
        public virtual bool equalsFederation(es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent @event)
        {
            bool result;
            // A null stored federation matches only an event whose federation is null; otherwise
            // string equality decides.
            if (this.federation == null)
            {
                result = (@event.getFederation() != null ? false : true);
            }
            else
            {
                result = java.lang.String.instancehelper_equals(this.federation, @event.getFederation());
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
115, 136, 108, 137, 136, 108,
167
        })]
        public virtual void upDate(es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent @event)
        {
            // Other kinds of federation event leave the node unchanged, and each handled event
            // also refreshes the stored name.
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedFederationEvent)
            {
                this.federation = @event.getFederation();
                this.active = true;
                return;
            }
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedFederationEvent)
            {
                this.federation = @event.getFederation();
                this.active = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
160, 76, 103, 134, 109, 137, 226, 59,
230, 76
        })]
        public virtual EInstitutionTreeNode getChildOf(es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent @event)
        {
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                // Unlike the other child scans, each child is cast without a type test, so this
                // method requires every child to be an EInstitutionTreeNode; a child of any other
                // type makes the cast fail. It returns the first child whose name matches the
                // event, or null.
                EInstitutionTreeNode eInstitutionTreeNode = (EInstitutionTreeNode)this.getChildAt(i);
                if (eInstitutionTreeNode.equalsEInstitution(@event))
                {
                    return eInstitutionTreeNode;
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
160, 103, 136, 200
        })]
        public virtual bool equalsFederation(string federation)
        {
            bool result;
            // The string overload follows the same rule: null matches only null, otherwise the
            // strings are compared.
            if (this.federation == null)
            {
                result = (federation != null ? false : true);
            }
            else
            {
                result = java.lang.String.instancehelper_equals(this.federation, federation);
            }
            return result;
        }

        [IKVM.Attributes.HideFromJava]
        static FederationTreeNode()
        {
            PlatformViewTreeNode.ave();
        }

        [IKVM.Attributes.HideFromJava]
        protected FederationTreeNode(global::System.Runtime.Serialization.SerializationInfo a, global::System.Runtime.Serialization.StreamingContext b) : base(a, b)
        {
        }
    }
}
