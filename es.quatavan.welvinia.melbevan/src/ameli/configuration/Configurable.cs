/*
 * Contract for objects that are configured from a string array and report the outcome as a
 * Boolean.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.configuration
{
    public interface Configurable
    {
        Boolean configure(String[] strarr);
    }
}
