/*
 * Accepts every event: apply returns true for any input, null included, and the class holds no
 * state, so one instance can serve wherever a pass-through EInstitutionEventFilter is needed.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.lang;

namespace es.quatavan.welvinia.melbevan.ameli.onevents.filters
{
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.onevents.EInstitutionEventFilter" })]
    public class DefaultFilter : java.lang.Object, EInstitutionEventFilter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 21, 134 })]
        public DefaultFilter()
        {
        }

        public virtual bool apply(es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent @event)
        {
            return true;
        }
    }
}
