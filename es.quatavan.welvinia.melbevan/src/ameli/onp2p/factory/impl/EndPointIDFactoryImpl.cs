/*
 * Creates endpoint IDs that pair a socket address with a random decimal identifier, so two calls
 * for the same address normally give IDs that aren't equal.
 */
using es.quatavan.welvinia.melbevan.ameli.onp2p.id;
using es.quatavan.welvinia.melbevan.ameli.onp2p.id.impl;
using java.net;
using System.Runtime.CompilerServices;
namespace es.quatavan.welvinia.melbevan.ameli.onp2p.factory.impl
{
  public class EndPointIDFactoryImpl : java.lang.Object, EndPointIDFactory
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual EndPointID createEndPointID(InetSocketAddress inetSocketAddress)
    {
      // Math.random lies in [0, 1), so the product, truncated to long, lies in [0,
      // Long.MAX_VALUE); e.g. 0.5 gives about 4.6e18.
      long bits = (long)(java.lang.Long.MAX_VALUE * java.lang.Math.random());
      return new EndPointIDImpl(java.lang.Long.toString(bits), inetSocketAddress);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EndPointIDFactoryImpl()
    {
    }
  }
}
