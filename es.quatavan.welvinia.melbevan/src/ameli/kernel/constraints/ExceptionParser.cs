/*
 * Signals malformed constructor text in ConstructorMethodParser. parseConstructor catches it to
 * try the next candidate type, and parseDataTypeConstructorArgument rethrows it with the element
 * key in the message and the earlier error as the cause. The no-argument constructor leaves the
 * message empty.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using j = global::java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
    [Serializable()]
    public class ExceptionParser : j.Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute((ushort)77)]
        public ExceptionParser(string message)
            : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute(new byte[] { 37, 136 })]
        public ExceptionParser(string message, System.Exception cause)
            : base(message, cause)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTableAttribute((ushort)70)]
        public ExceptionParser()
            : base()
        {
        }
    }
}
