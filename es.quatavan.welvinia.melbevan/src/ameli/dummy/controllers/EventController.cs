/*
 * Contract for passing MELBEVAN events to a controller, with action events going through
 * informAdjusted and general events through inform.
 */
using es.quatavan.welvinia.melbevan.common.events;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.controllers
{
    public interface EventController
    {
        void informAdjusted(MELBEVANActionEvent eideae);
        void inform(MELBEVANEvent eidee);
    }
}
