using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	/// <summary>
	/// An event about a scene.
	/// </summary>
	public interface SceneEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent
	{
	}
}
