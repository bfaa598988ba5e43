/*
 * Forwards the scene actions of a ScenePerf to the e-institution interface of the owning
 * EInstitutionController, naming the performance's current scene. Each method does nothing when
 * the inherited controller is null, so callers get no sign that the request was dropped.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	using System.Runtime.CompilerServices;

	using IKVM.Attributes;
	using ikvm.@internal;
	using ikvm.lang;

	public class SceneController : PerformanceController
	{
		[LineNumberTable(new byte[] { 28, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneController(EInstitutionController controller)
			: base(controller)
		{
		}

		/// <summary>
		/// The scene is read from the performance at call time, so a ScenePerf whose scene is still
		/// null passes null to the institution.
		/// </summary>
		[LineNumberTable(new byte[] { 45, 104, 183 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void say(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg, ScenePerf performance)
		{
			if (controller != null)
			{
				controller.eInstitution.saySceneMessage(performance.getScene(), msg);
			}
		}

		[LineNumberTable(new byte[] { 58, 104, 182 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void exit(ScenePerf performance)
		{
			if (controller != null)
			{
				controller.eInstitution.exitScene(performance.getScene());
			}
		}

		[LineNumberTable(new byte[] { 71, 104, 182 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void stayAndGo(ScenePerf performance)
		{
			if (controller != null)
			{
				controller.eInstitution.stayAndGoScene(performance.getScene());
			}
		}

		[LineNumberTable(new byte[] { 86, 104, 182 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void possibleMessages(ScenePerf performance)
		{
			if (controller != null)
			{
				controller.eInstitution.possibleMessages(performance.getScene());
			}
		}
	}
}
