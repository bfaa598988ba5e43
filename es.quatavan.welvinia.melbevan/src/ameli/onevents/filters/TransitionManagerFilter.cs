/*
 * Matches events about one transition. A conversation event passes when ConversationNameFilter
 * finds its conversation's name equal to the transition's name and the conversation belongs to the
 * same performative structure as the transition. A ResultEvent is unwrapped to the action it
 * answers, which is then matched the same way. Equality and hashing combine the inherited name
 * with the performative structure, so two filters are equal only when both parts agree.
 */
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.lang;

namespace es.quatavan.welvinia.melbevan.ameli.onevents.filters
{
    public class TransitionManagerFilter : ConversationNameFilter
    {
        /// <summary>
        /// Taken from the transition at construction; if null, only conversations whose structure
        /// is also null pass apply.
        /// </summary>
        protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure;

        /// <summary>
        /// The transition must be non-null, since its name is read before the body runs; name and
        /// structure are captured once and never refreshed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 40, 110, 140 })]
        public TransitionManagerFilter(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition) : base(transition.getName())
        {
            performativeStructure = transition.getPerformativeStructure();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 73, 136, 148, 137, 140, 167, 137, 130, 136, 162, 239, 69 })]
        public override bool apply(es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent @event)
        {
            if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent)
            {
                // Recurses on the action, so nested results unwrap until a non-result event is
                // reached; a null action fails the base check and yields false.
                return apply(((es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent)@event).getAction());
            }
            if (base.apply(@event))
            {
                // This cast is sound because the base check succeeds only for a ConversationEvent
                // with a non-null conversation.
                es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation = ((es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent)@event).getConversation();
                es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute structure = conversation.getPerformativeStructure();
                // Reference identity first, so two null structures match; otherwise equals on the
                // stored structure decides.
                if (performativeStructure == structure)
                {
                    return true;
                }
                if (performativeStructure == null)
                {
                    return false;
                }
                return performativeStructure.equals(structure);
            }
            return false;
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getPerformativeStructure()
        {
            return performativeStructure;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 114, 209, 103, 142, 130, 136, 162, 244, 69 })]
        public override bool equals(object @object)
        {
            // base.equals compares the names; the type test keeps a plain ConversationNameFilter
            // from ever being equal to this subclass from this side.
            if (@object is TransitionManagerFilter && base.equals(@object))
            {
                TransitionManagerFilter other = (TransitionManagerFilter) @object;
                if (performativeStructure == other.performativeStructure)
                {
                    return true;
                }
                if (performativeStructure == null)
                {
                    return false;
                }
                return performativeStructure.equals(other.performativeStructure);
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 79, 135, 101, 104, 174 })]
        public override int hashCode()
        {
            // Worked example: a name with hash h gives 31*h from the base, so the result is 961*h
            // plus the structure's hash; a null name and a null structure give 1*31 = 31.
            int result = base.hashCode();
            result *= 31;
            if (performativeStructure != null)
            {
                result += performativeStructure.hashCode();
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(210)]
        public override string toString()
        {
            // Produces "TransitionManagerFilter(name@structure)", using the structure's own
            // toString.
            return new java.lang.StringBuilder().append("TransitionManagerFilter(").append(name).append("@").append(performativeStructure).append(")").toString();
        }
    }
}
