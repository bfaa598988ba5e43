using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	/// <summary>
	/// An agent leaves a scene (its scene and state are those of SceneAgentAction).
	/// </summary>
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.SceneAgentAction" })]
	public interface ExitSceneAction : global::es.quatavan.welvinia.melbevan.ameli.norms.SceneAgentAction
	{
	}
}
