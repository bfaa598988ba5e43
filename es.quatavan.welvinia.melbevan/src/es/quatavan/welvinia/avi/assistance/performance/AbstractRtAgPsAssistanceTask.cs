/*
 * Sorts the task's scene events by scene name and hands them to the abstract hooks for Assistance,
 * Final and Initial. Exit events are accepted for all three scenes, while entry events are
 * accepted only for Assistance and Final. A null scene or any other name throws
 * IllegalArgumentException.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;

namespace es.quatavan.welvinia.avi.assistance.performance
{
	public abstract class AbstractRtAgPsAssistanceTask : AbstractPsAssistanceTask
	{

		[LineNumberTable(new byte[]
		{
			18, 166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AbstractRtAgPsAssistanceTask()
		{
		}

		[LineNumberTable(new byte[]
		{
			47, 163, 37, 235, 70, 103, 141, 138, 141, 137,
			141, 233, 69, 53, 235, 70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void exitedScene(ConversationAttribute scene, ScenePerf performance)
		{
			// A null scene is rejected before getName is called on it.
			if (scene == null) {
				throw new IllegalArgumentException("Unexpected exited from a 'null' scene.");
			}
			string name = scene.getName();
			// The constant pattern compares string values, so scene names must match the constants
			// exactly, case included.
			if (name is ASSISTANCE) {
				this.exitedAssistance(scene, performance);
				return;
			}
			if (name is FINAL) {
				this.exitedFinal(scene);
				return;
			}
			if (name is INITIAL) {
				this.exitedInitial(scene);
				return;
			}
			throw new IllegalArgumentException("Unexpected exited from the scene:" + scene);
		}

		[LineNumberTable(new byte[]
		{
			160, 76, 163, 37, 235, 70, 103, 141, 139, 141,
			234, 69, 53, 235, 70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void enteredScene(ConversationAttribute from, ConversationAttribute to, SceneData status)
		{
			if (to == null) {
				throw new IllegalArgumentException("Unexpected entered to a 'null' scene.");
			}
			string name = to.getName();
			if (name is ASSISTANCE) {
				this.enteredAssistance(from, to, status);
				return;
			}
			if (name is FINAL) {
				this.enteredFinal(from, to);
				return;
			}
			// Entries into Initial or any other unlisted scene end here with an exception.
			throw new IllegalArgumentException("Unexpected entered to the scene:" + to);
		}

		protected internal abstract void exitedAssistance(ConversationAttribute ca, ScenePerf sp);

		protected internal abstract void exitedFinal(ConversationAttribute ca);

		protected internal abstract void exitedInitial(ConversationAttribute ca);

		protected internal abstract void enteredAssistance(ConversationAttribute ca1, ConversationAttribute ca2, SceneData sd);

		protected internal abstract void enteredFinal(ConversationAttribute ca1, ConversationAttribute ca2);
	}
}
