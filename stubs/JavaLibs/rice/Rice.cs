// Stand-in for the FreePastry (rice.p2p) names 002 casts to: plain interfaces, no overlay network.
namespace rice.p2p.commonapi
{
    public interface Id
    {
    }
}

namespace rice.p2p.scribe
{
    public interface ScribeContent
    {
    }
}
