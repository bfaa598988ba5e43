/*
 * Serializable subclass of java.lang.Exception that only passes an optional message, or a message
 * with a System.Exception cause, to the base constructors and adds no state of its own.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using j = global::java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
    [Serializable()]
    public class ExceptionAvaluar : j.Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute((ushort)60)]
        public ExceptionAvaluar()
            : base()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute((ushort)68)]
        public ExceptionAvaluar(string msg)
            : base(msg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute((ushort)77)]
        public ExceptionAvaluar(string msg, System.Exception cause)
            : base(msg, cause)
        {
        }
    }
}
