/*
 * Contract for running MELBEVAN action events, either a single event or a batch passed as an
 * untyped java.util List.
 */
using System.Collections.Generic;

using es.quatavan.welvinia.melbevan.common.events;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.controllers
{
    public interface ActionController
    {
        void executeActions(List l);
        void execute(MELBEVANActionEvent eideae);
    }
}
