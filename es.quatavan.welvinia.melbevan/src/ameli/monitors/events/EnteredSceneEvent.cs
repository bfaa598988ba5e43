/*
 * Extends a simple movement event with the role an agent holds on entering a scene. The role is
 * given to the full constructor, copied from another event or set later. It joins equals, hashCode
 * and the property text after the base movement fields are handled, which keeps the three
 * consistent.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class EnteredSceneEvent : SimpleMovementEvent
    {
        [LineNumberTable(new byte[] {63, 245, 75, 136})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredSceneEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent, ConversationAttribute source, ConversationAttribute target, string role) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent, source, target)
        {
            
            this.role = role;
        }

        [LineNumberTable(new byte[] {32, 136, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredSceneEvent()
        {
            // Starts with no role; null is an accepted state for equals, hashCode and the property
            // text.
            role = null;
        }

        [LineNumberTable(new byte[] {87, 137, 99, 172})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnteredSceneEvent(EnteredSceneEvent @event) : base(@event)
        {
            
            // With a null source nothing is read, and the role stays at its default.
            if (@event != null)
            {
                role = @event.getRole();
            }
        }

        [LineNumberTable(new byte[] {160, 67, 137, 103, 104, 173, 244, 69})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool equals(object @object)
        {
            // The type test keeps a base-equal object of another type from failing the cast.
            if (base.equals(@object) && @object is EnteredSceneEvent)
            {
                EnteredSceneEvent enteredSceneEvent = (EnteredSceneEvent) @object;
                // A null role equals only another null role.
                if (role == null)
                {
                    return (enteredSceneEvent.getRole() != null ? 0 : 1) != 0;
                }
                // Roles compare by exact, case-sensitive string content.
                return java.lang.String.instancehelper_equals(role, enteredSceneEvent.getRole());
            }
            return false;
        }

        [LineNumberTable(new byte[] {160, 91, 135, 101, 104, 174})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            int hash = base.hashCode();
            // Computes base hash times 31 plus the role's string hash, adding nothing when the
            // role is null. For example, base hash 1 with role hash 9 gives 1*31+9 = 40.
            int result = hash * 31;
            if (role != null)
            {
                result += java.lang.String.instancehelper_hashCode(role);
            }
            return result;
        }

        [LineNumberTable(new byte[] {160, 111, 103, 108, 141})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void appendProperties(java.lang.StringBuffer buffer)
        {
            base.appendProperties(buffer);
            // The role is written on its own tab-separated line below the base movement
            // properties.
            buffer.append("\n  role:\t");
            buffer.append(role);
        }

        public virtual string getRole()
        {
            return role;
        }

        public virtual void setRole(string role)
        {
            this.role = role;
        }

        /// <summary>
        /// Protected, so subclasses may assign it directly without the setter.
        /// </summary>
        protected internal string role;
    }
}
