/*
 * Works through TransitionFilter's own apply: the institution check runs first, and then the
 * transition that transitionOf picks from the event goes to the overridden applyTransition. That
 * override matches on name and structure, so the single transition kept by the base class plays no
 * part.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using System;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Accepts the events of every instance of a transition of a name in a performative
    /// structure (in any performative structure when none is given).
    /// </summary>
    [Serializable]
    public class TransitionNameFilter : TransitionFilter
    {
        protected internal ConversationAttribute performativeStructure;

        protected internal string name;

        /// <summary>
        /// The base transition is null because applyTransition below replaces the equality test
        /// that would use it.
        /// </summary>
        public TransitionNameFilter(string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, string name) : base(platform, federation, eInstitution, null)
        {
            this.performativeStructure = performativeStructure;
            this.name = name;
        }

        protected internal override bool applyTransition(ConversationAttribute conversation)
        {
            // An event about no transition, or a filter without a name, never matches; names
            // compare exactly and case-sensitively.
            if (conversation == null || name == null || !name.Equals(conversation.getName()))
            {
                return false;
            }
            // With no structure given, a name match alone is enough.
            return performativeStructure == null || performativeStructure.equals(conversation.getPerformativeStructure());
        }

        public override bool equals(object @object)
        {
            return base.equals(@object) && java.lang.Object.instancehelper_equals(name, ((TransitionNameFilter)@object).name) && java.lang.Object.instancehelper_equals(performativeStructure, ((TransitionNameFilter)@object).performativeStructure);
        }

        public override int hashCode()
        {
            // With hash h from the base, n for the name and p for the structure, the result is
            // (h*31+n)*31+p, so a filter with neither name nor structure hashes to h*961.
            return (base.hashCode() * 31 + (name == null ? 0 : java.lang.String.instancehelper_hashCode(name))) * 31 + (performativeStructure == null ? 0 : performativeStructure.hashCode());
        }
    }
}
