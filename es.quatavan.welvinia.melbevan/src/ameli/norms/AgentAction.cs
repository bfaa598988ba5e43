using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	/// <summary>
	/// An action of an agent that the norm engine judges; its name is the agent's name.
	/// </summary>
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.common.model.Named" })]
	public interface AgentAction : global::es.quatavan.welvinia.melbevan.common.model.Named, global::java.lang.Comparable
	{
	}
}
