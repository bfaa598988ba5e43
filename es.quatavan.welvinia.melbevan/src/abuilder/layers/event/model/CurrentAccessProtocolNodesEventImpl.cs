/*
 * Holds an event's timestamp, a transition node and an array of ways, and gives these events value
 * equality. The node is compared with null-aware equals. The ways are compared as an unordered
 * multiset, so order does not matter but repeat counts do. hashCode also ignores the order of
 * ways, which keeps it consistent with equals.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using java.util;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
  public class CurrentAccessProtocolNodesEventImpl : AgentInterfaceEventImpl, CurrentAccessProtocolNodesEvent
  {
    protected internal ConversationAttribute transitionNode;
    /// <summary>
    /// Stores the caller's array reference itself, so later changes to that array show up in this
    /// event's equality and hash.
    /// </summary>
    protected internal WayAttribute[] ways;

    public CurrentAccessProtocolNodesEventImpl()
      : this(null, null)
    {
    }

    public CurrentAccessProtocolNodesEventImpl(ConversationAttribute transitionNode, WayAttribute[] ways)
    {
      setTransitionNode(transitionNode);
      setWays(ways);
    }

    public virtual void setTransitionNode(ConversationAttribute transitionNode)
    {
      this.transitionNode = transitionNode;
    }

    public virtual void setWays(WayAttribute[] ways) {
      this.ways = ways;
    }

    /// <summary>
    /// True when both nodes are null or the stored node equals the other's. It is false when the
    /// other event is null.
    /// </summary>
    public virtual bool equalsTransitionNode(CurrentAccessProtocolNodesEvent @event)
    {
      if (@event == null) {
        return false;
      }
      if (transitionNode == null) {
        return @event.getTransitionNode() == null;
      }

      return transitionNode.equals(@event.getTransitionNode());
    }

    /// <summary>
    /// Each of the other's ways must remove one equal element from a copy of ours. For example,
    /// [a,b,a] matches [a,a,b], but [a,b] fails against [a,a] because the second a finds nothing
    /// left to remove.
    /// </summary>
    public virtual bool equalsWays(CurrentAccessProtocolNodesEvent @event)
    {
      if (@event == null) {
        return false;
      }
      if (ways == null) {
        return @event.getWays() == null;
      }
      WayAttribute[] otherWays = @event.getWays();
      if (otherWays == null) {
        return false;
      }
      int n = otherWays.Length;
      if (n != ways.Length) {
        return false;
      }
      // The removals work on a copy so that the stored array stays untouched.
      List wayList = new ArrayList(Arrays.asList(ways));
      for (int i = 0; i < n; i++) {
        if (!wayList.remove((object)otherWays[i])) {
          return false;
        }
      }
      return wayList.isEmpty();
    }

    public CurrentAccessProtocolNodesEventImpl(long timeStamp, ConversationAttribute transitionNode, WayAttribute[] ways)
      : base(timeStamp)
    {
      setTransitionNode(transitionNode);
      setWays(ways);
    }

    public virtual ConversationAttribute getTransitionNode() {
      return transitionNode;
    }

    public virtual WayAttribute[] getWays() {
      return ways;
    }

    public override bool equals(object @object) {
      if ((object)this == @object) {
        return true;
      }
      if ((@object is CurrentAccessProtocolNodesEvent) && base.equals(@object)) {
        CurrentAccessProtocolNodesEvent other = (CurrentAccessProtocolNodesEvent)@object;
        return (equalsTransitionNode(other)) && (equalsWays(other));
      }

      return false;
    }

    /// <summary>
    /// Sorting a copy before hashing gives the same hash for any ordering of the same ways. This
    /// requires the way elements to be mutually comparable.
    /// </summary>
    public override int hashCode() {
      int hash = base.hashCode();
      hash *= 31;
      if (transitionNode != null) {
        hash += transitionNode.hashCode();
      }
      hash *= 31;
      if (ways != null) {
        ArrayList waysList = new ArrayList(Arrays.asList(ways));
        Collections.sort(waysList);
        hash += waysList.hashCode();
      }
      return hash;
    }

    public override string toString() {
      string result = null;
      // When ways is null, result stays null and prints as "null".
      if (ways != null) {
        result = Arrays.asList(ways).ToString();
      }
      return "CurrentAccessProtocolNodesEvent(timeStamp:" + timeStamp + ", transitionNode:" + java.lang.String.valueOf((object)transitionNode) + ", ways:" + java.lang.String.valueOf((object)result) + ")";
    }
  }
}
