/*
 * Represents one institution, named by the eInstitution string, in the platform view, together
 * with an active flag. The constructor treats any event other than a finished one as active, and
 * upDate switches the flag on started and finished events. The node's children are typed nodes
 * found by scanning: the first PerformativeStructureTreeNode is the main structure, and the plain
 * properties and the world properties are told apart by type. FederationTreeNode finds institution
 * nodes through equalsEInstitution.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{

    [System.Serializable]
    public class EInstitutionTreeNode : PropertyableTreeNode
    {

        private const long serialVersionUID = 1L;

        /// <summary>
        /// Name taken from the events applied; both equalsEInstitution overloads compare it as a
        /// string.
        /// </summary>
        protected internal string eInstitution;

        /// <summary>
        /// False only after a finished-institution event; construction from any other event, or a
        /// later started event, makes it true.
        /// </summary>
        protected internal bool active;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Runtime.CompilerServices.SpecialName]
        public static void ava()
        {
        }

        public virtual string getEInstitution()
        {
            return this.eInstitution;
        }

        public virtual bool isActive()
        {
            return this.active;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[] { 49, 136, 108, 146 })]
        public EInstitutionTreeNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent @event)
        {
            this.eInstitution = @event.getEInstitution();
            // Any event that is not a FinishedEInstitutionEvent, whether a started one or another
            // subtype, gives an active node.
            this.active = (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedEInstitutionEvent ? false : true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
93, 136, 205
        })]
        public virtual bool equalsEInstitution(es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent @event)
        {
            bool result;
            // Compares the stored name with the event's name, with null matching only null. This
            // is the same rule as the string overload below.
            if (this.eInstitution == null)
            {
                result = (@event.getEInstitution() != null ? false : true);
            }
            else
            {
                result = java.lang.String.instancehelper_equals(this.eInstitution, @event.getEInstitution());
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
116, 136, 108, 137, 136, 108,
167
        })]
        public virtual void upDate(es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent @event)
        {
            // Events other than started and finished are ignored. Each handled event also
            // overwrites the stored name with the event's.
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedEInstitutionEvent)
            {
                this.eInstitution = @event.getEInstitution();
                this.active = true;
                return;
            }
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedEInstitutionEvent)
            {
                this.eInstitution = @event.getEInstitution();
                this.active = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
160, 71, 103, 134, 104, 136, 231, 59,
230, 75
        })]
        public virtual PerformativeStructureTreeNode getMainPerformativeStructure()
        {
            // Returns the first PerformativeStructureTreeNode child in child order, or null if
            // none has been added.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                javax.swing.tree.TreeNode childAt = this.getChildAt(i);
                if (childAt is PerformativeStructureTreeNode)
                {
                    return (PerformativeStructureTreeNode)childAt;
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
160, 93, 103, 134, 104, 176, 231, 58,
230, 76
        })]
        public override PropertiesTreeNode getProperties()
        {
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                javax.swing.tree.TreeNode childAt = this.getChildAt(i);
                // Skips WorldPropertiesTreeNode children, which getWorldProperties returns
                // instead, and returns the first other PropertiesTreeNode child; null if there is
                // none.
                if (!(childAt is WorldPropertiesTreeNode) && childAt is PropertiesTreeNode)
                {
                    return (PropertiesTreeNode)childAt;
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
160, 115, 103, 134, 104, 136, 231, 59,
230, 75
        })]
        public virtual WorldPropertiesTreeNode getWorldProperties()
        {
            // First WorldPropertiesTreeNode child in child order, or null.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                javax.swing.tree.TreeNode childAt = this.getChildAt(i);
                if (childAt is WorldPropertiesTreeNode)
                {
                    return (WorldPropertiesTreeNode)childAt;
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
160, 141, 136, 200
        })]
        public virtual bool equalsEInstitution(string eInstitution)
        {
            bool result;
            // A null stored name matches only a null argument; otherwise string equality decides.
            if (this.eInstitution == null)
            {
                result = (eInstitution != null ? false : true);
            }
            else
            {
                result = java.lang.String.instancehelper_equals(this.eInstitution, eInstitution);
            }
            return result;
        }

        [IKVM.Attributes.HideFromJava]
        static EInstitutionTreeNode()
        {
            PropertyableTreeNode.avj();
        }

        [IKVM.Attributes.HideFromJava]
        protected EInstitutionTreeNode(global::System.Runtime.Serialization.SerializationInfo a, global::System.Runtime.Serialization.StreamingContext b) : base(a, b)
        {
        }
    }
}
