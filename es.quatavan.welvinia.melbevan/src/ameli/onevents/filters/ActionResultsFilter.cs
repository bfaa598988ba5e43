using System;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.ameli.onevents.filters
{
    /// <summary>
    /// Accepts the results (ResultEvent) of one action. Two filters of the same action are
    /// equal, so a subscription made with one can be undone with the other.
    /// </summary>
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.onevents.EInstitutionEventFilter" })]
    public class ActionResultsFilter : java.lang.Object, EInstitutionEventFilter
    {
        protected internal es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent action;

        public ActionResultsFilter(es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent action)
        {
            this.action = action;
        }

        public virtual bool apply(es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent @event)
        {
            return @event is es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent
                && java.lang.Object.instancehelper_equals(action, ((es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent)@event).getAction());
        }

        public override bool equals(object @object)
        {
            return @object is ActionResultsFilter && (action == null ? ((ActionResultsFilter)@object).action == null : java.lang.Object.instancehelper_equals(action, ((ActionResultsFilter)@object).action));
        }

        public override int hashCode()
        {
            return action == null ? 1 : java.lang.Object.instancehelper_hashCode(action);
        }
    }
}
