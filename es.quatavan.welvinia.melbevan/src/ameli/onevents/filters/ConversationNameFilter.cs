/*
 * Selects conversation events by the name of their conversation. apply accepts only a non-null
 * ConversationEvent that carries a conversation, then compares that conversation's name with the
 * stored name by content, where a null stored name matches only a conversation whose name is also
 * null. equals and hashCode depend on the name alone, so two filters built with the same name
 * count as equal and hash alike. toString embeds the name.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.lang;

namespace es.quatavan.welvinia.melbevan.ameli.onevents.filters
{
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.onevents.EInstitutionEventFilter" })]
    public class ConversationNameFilter : java.lang.Object, EInstitutionEventFilter
    {
        // Set once by the constructor and read by apply, equals and hashCode;
        // TransitionManagerFilter also reads it directly to build its text form.
        protected internal string name;

        public virtual string getName()
        {
            return name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 38, 136, 135 })]
        public ConversationNameFilter(string name)
        {
            this.name = name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 66, 216, 130, 104, 247, 69 })]
        public virtual bool apply(es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent @event)
        {
            // A null event, any other event type, or a conversation event without a conversation
            // is rejected before the name is looked at, so the casts below never fail.
            if (@event == null || !(@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent) || ((es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent)@event).getConversation() == null)
            {
                return false;
            }
            if (name == null)
            {
                return (((es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent)@event).getConversation().getName() != null ? 0 : 1) != 0;
            }
            // String equality is by content, not reference: a filter for "a" matches a
            // conversation named "a" built elsewhere, while a conversation with a null name gives
            // false here.
            return java.lang.String.instancehelper_equals(name, ((es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent)@event).getConversation().getName());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 97, 136, 130, 136, 210 })]
        public override bool equals(object @object)
        {
            // A null argument fails this type test too. Subclass instances pass it, and then only
            // the name is compared.
            if (!(@object is ConversationNameFilter))
            {
                return false;
            }
            if (name == null)
            {
                return (((ConversationNameFilter) @object).getName() != null ? 0 : 1) != 0;
            }
            return java.lang.String.instancehelper_equals(name, ((ConversationNameFilter) @object).getName());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 117, 136, 175 })]
        public override int hashCode()
        {
            if (name != null)
            {
                // Equal names give equal hashes, which keeps this consistent with equals; for
                // example "a" hashes to 97, so this returns 3007, and a null name returns 1.
                return 31*java.lang.String.instancehelper_hashCode(name);
            }
            return 1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(183)]
        public override string toString()
        {
            return new java.lang.StringBuilder().append("ConversationNameFilter(").append(name).append(")").toString();
        }
    }
}
