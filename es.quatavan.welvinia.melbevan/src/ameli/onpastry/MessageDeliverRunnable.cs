/*
 * Lets a handler's delivery of one message run as a java.lang.Runnable, for example on another
 * thread. The constructor checks the types of the outer object and the message, then stores them
 * with the handler. Later, run passes the stored message to the handler's deliver, and any failure
 * comes back out of run.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
    /// <summary>
    /// Runnable that hands a TopicMessage to an element handler, so delivery from the overlay can
    /// run on another thread.
    /// </summary>
    [InnerClass(null, 0)]
    [Implements(new string[]
        {
            "java.lang.Runnable"
        })]
    [EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.onpastry.PastryManagerImpl", "deliver", "(Lrice.p2p.commonapi.Id;Lrice.p2p.commonapi.Message;)V")]
    [SourceFile("PastryManagerImpl.java")]
    [Modifiers(Modifiers.Super)]
    internal sealed class MessageDeliverRunnable : java.lang.Object, java.lang.Runnable
    {
        // The handler that run delivers to. It is set once by the constructor and never changed.
        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal ElementHandler handler;

        // Typed as object, but the constructor's type check means that, once construction
        // succeeds, it holds a TopicMessage.
        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal object message;

        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal object outer;

        [LineNumberTable((ushort) 908)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal MessageDeliverRunnable(object outer, ElementHandler handler, object message)
        {
            // Construction fails unless outer is a PastryManagerImpl and message is a
            // TopicMessage.
            ByteCodeHelper.DynamicCast(outer, typeof(MessageDeliverRunnable).TypeHandle, "es.quatavan.welvinia.melbevan.ameli.onpastry.PastryManagerImpl");
            ByteCodeHelper.DynamicCast(message, typeof(MessageDeliverRunnable).TypeHandle, "es.quatavan.welvinia.melbevan.ameli.onpastry.message.TopicMessage");
            this.outer = outer;
            this.handler = handler;
            this.message = message;
        }

        [LineNumberTable(new byte[]
            {
                163, 37, 255, 3,
                75, 226, 55, 129,
                241, 73
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void run()
        {
            try
            {
                // Delivery runs on whichever thread calls run, so the handler's work happens
                // there.
                this.handler.deliver(this.message);
            }
            catch (System.Exception e)
            {
                // The exception goes through the runtime's exception mapping and is then rethrown,
                // not swallowed, so a failed delivery ends run with that exception.
                ByteCodeHelper.MapException<System.Exception>(e, ByteCodeHelper.MapFlags.Unused);
                throw;
            }
        }
    }
}
