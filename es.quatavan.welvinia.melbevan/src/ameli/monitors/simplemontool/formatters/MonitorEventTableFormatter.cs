/*
 * A TextFormatter used for the text of the monitor event table's cells. Its constructor sets a
 * DoubleResourceBundle built from the TextFormatter class as the grandparent of the inherited
 * properties.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters
{
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.monitors.formatters;
using ikvm.@internal;
using IKVM.Attributes;
using es.quatavan.welvinia.renvilor.properties;

    public class MonitorEventTableFormatter : TextFormatter
{
public MonitorEventTableFormatter() :
        base()
{
properties.setGrandParent(new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.TextFormatter>.Value));
}
}
}
