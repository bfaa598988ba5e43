using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	/// <summary>
	/// An agent goes to other scenes while it stays in this one. It is not an ExitSceneAction:
	/// AgentActionXMLFormatter tells the two apart by type.
	/// </summary>
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.SceneAgentAction" })]
	public interface StayAndGoAction : global::es.quatavan.welvinia.melbevan.ameli.norms.SceneAgentAction
	{
	}
}
