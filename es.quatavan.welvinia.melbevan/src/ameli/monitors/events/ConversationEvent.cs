/*
 * Extends the performative-structure monitor event with one conversation attribute, which takes
 * part in equality, hashing and the property text. Constructors set the attribute directly or copy
 * it from another event, and the base types handle the platform, federation, eInstitution and
 * structure reference. Both equals and hashCode defer to the base first and then fold in the
 * conversation, so the two stay consistent.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class ConversationEvent : PerformativeStructureMonitorEvent
    {
        [LineNumberTable(new byte[] {33, 136, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConversationEvent()
        {
            // The default state has no conversation; equals and hashCode below both accept null as
            // a valid value.
            conversation = null;
        }

        [LineNumberTable(new byte[] {58, 143, 136})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConversationEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute conversation) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef)
        {
            
            this.conversation = conversation;
        }

        [LineNumberTable(new byte[] {83, 141, 136})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConversationEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute conversation) : base(platform, federation, eInstitution, performativeStructureRef)
        {
            
            this.conversation = conversation;
        }

        [LineNumberTable(new byte[] {98, 169, 99, 172})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConversationEvent(ConversationEvent @event) : base(@event)
        {
            
            // With a null source nothing is read here and the conversation keeps its default.
            // Otherwise it takes whatever getConversation returns, with no copy made here.
            if (@event != null)
            {
                conversation = @event.getConversation();
            }
        }

        [LineNumberTable(new byte[] {160, 79, 145, 103, 104, 173, 244, 69})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool equals(object @object)
        {
            // The base class's own equality and the concrete type must both hold before the
            // conversations are compared.
            if (base.equals(@object) && @object is ConversationEvent)
            {
                ConversationEvent conversationEvent = (ConversationEvent) @object;
                // Two null conversations count as equal; null here against a non-null conversation
                // is unequal.
                if (conversation == null)
                {
                    return (conversationEvent.getConversation() != null ? 0 : 1) != 0;
                }
                return conversation.equals(conversationEvent.getConversation());
            }
            return false;
        }

        [LineNumberTable(new byte[] {160, 103, 135, 101, 104, 174})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            int hash = base.hashCode();
            // Computes base hash times 31 plus the conversation hash, adding nothing when the
            // conversation is null. For example, a base hash of 4 and a conversation hash of 10
            // give 4*31+10 = 134.
            int result = hash * 31;
            if (conversation != null)
            {
                result += conversation.hashCode();
            }
            return result;
        }

        [LineNumberTable(new byte[] {160, 123, 103, 108, 141})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void appendProperties(java.lang.StringBuffer buffer)
        {
            base.appendProperties(buffer);
            // Adds a labelled, tab-separated line after the base properties; a null conversation
            // is appended as the text null.
            buffer.append("\n  conversation:\t");
            buffer.append(conversation);
        }

        public virtual ConversationAttribute getConversation()
        {
            return conversation;
        }

        public virtual void setConversation(ConversationAttribute conversation)
        {
            this.conversation = conversation;
        }
        
        /// <summary>
        /// Protected, so subclasses can read and assign it directly without going through the
        /// virtual accessors.
        /// </summary>
        protected internal ConversationAttribute conversation;
    }
}
