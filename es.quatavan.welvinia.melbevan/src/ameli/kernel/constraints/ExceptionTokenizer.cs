/*
 * Serializable java.lang.Exception subclass that offers only a no-argument constructor and a
 * message constructor, with no cause.
 */
using System;
using j = global::java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
    [Serializable()]
    public class ExceptionTokenizer : j.Exception
    {
        public ExceptionTokenizer()
            : base()
        {
        }

        public ExceptionTokenizer(string s)
            : base(s)
        {
        }
    }
}
