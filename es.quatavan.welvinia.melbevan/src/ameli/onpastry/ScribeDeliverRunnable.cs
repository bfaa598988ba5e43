/*
 * Wraps one delivery call in a Runnable. The constructor checks and stores the enclosing manager,
 * the handler and the content. run then passes the stored content to the handler and rethrows
 * anything the handler throws.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
    /// <summary>
    /// Runnable that hands a Scribe content object to an element handler, so delivery can run off
    /// the calling thread.
    /// </summary>
    [InnerClass(null, 0)]
    [Implements(new string[]
        {
            "java.lang.Runnable"
        })]
    [EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.onpastry.PastryManagerImpl", "deliver", "(Lrice.p2p.scribe.Topic;Lrice.p2p.scribe.ScribeContent;)V")]
    [SourceFile("PastryManagerImpl.java")]
    [Modifiers(Modifiers.Super)]
    internal sealed class ScribeDeliverRunnable : java.lang.Object, java.lang.Runnable
    {
        // Receives the content each time run executes; it is set once in the constructor.
        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal ElementHandler handler;

        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal object content;

        // Holds the enclosing manager; run never reads it.
        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal object outer;

        [LineNumberTable((ushort) 806)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ScribeDeliverRunnable(object outer, ElementHandler handler, object content)
        {
            // These casts enforce the argument types: outer must be a PastryManagerImpl and
            // content a ScribeContent, or construction throws.
            ByteCodeHelper.DynamicCast(outer, typeof(ScribeDeliverRunnable).TypeHandle, "es.quatavan.welvinia.melbevan.ameli.onpastry.PastryManagerImpl");
            ByteCodeHelper.DynamicCast(content, typeof(ScribeDeliverRunnable).TypeHandle, "rice.p2p.scribe.ScribeContent");
            // The fields are assigned only after both casts pass, so a failed cast leaves no
            // partly built runnable.
            this.outer = outer;
            this.handler = handler;
            this.content = content;
        }

        [LineNumberTable(new byte[]
            {
                162, 191, 255, 3,
                75, 226, 55, 129,
                241, 73
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void run()
        {
            try
            {
                // Nothing stops run from being called twice, and each call delivers the same
                // content again.
                this.handler.deliver(this.content);
            }
            catch (System.Exception e)
            {
                // The mapped result is discarded, and the original exception is rethrown unchanged
                // to whoever ran this runnable.
                ByteCodeHelper.MapException<System.Exception>(e, ByteCodeHelper.MapFlags.Unused);
                throw;
            }
        }
    }
}
