/*
 * Sends the assistance task's scene entry and exit callbacks to per-scene abstract hooks. It does
 * this by comparing the scene name with the inherited ASSISTANCE, COMM, FINAL and INITIAL
 * constants. exitedScene accepts all four names, but enteredScene accepts only ASSISTANCE, COMM
 * and FINAL, so entering a scene named INITIAL throws. The final and initial hooks get neither the
 * scene performance nor the scene data. A null scene or any unmatched name raises
 * IllegalArgumentException.
 */
using java.lang;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.avi.assistance.performance
{
	public abstract class AbstractPAPsAssistanceTask : AbstractPsAssistanceTask
	{
		
		
		public AbstractPAPsAssistanceTask()
		{
		}
		
		
		public override void exitedScene(ConversationAttribute scene, ScenePerf performance)
		{
			if (scene == null)
			{
				throw new IllegalArgumentException("Unexpected exited from a 'null' scene.");
			}
			string name = scene.getName();
			// The name is compared by string equality, so a null name matches none of the
			// constants and ends in the exception below.
			if (String.instancehelper_equals(ASSISTANCE, name))
			{
				this.exitedAssistance(scene, performance);
			}
			else
			{
				if (String.instancehelper_equals(COMM, name))
				{
					this.exitedComm(scene, performance);
				}
				else
				{
					if (String.instancehelper_equals(FINAL, name))
					{
						this.exitedFinal(scene);
					}
					else
					{
						// INITIAL is tested last, so a name matching none of the four is rejected
						// before exitedInitial can run.
						if (!String.instancehelper_equals(INITIAL, name))
						{
							throw new IllegalArgumentException(new StringBuilder("Unexpected exited from the scene:").append(scene).toString());
						}
						this.exitedInitial(scene);
					}
				}
			}
		}
		
		
		/// <summary>
		/// Only the target scene is checked for null. from is passed to the hooks as given, even
		/// when it is null.
		/// </summary>
		public override void enteredScene(ConversationAttribute from, ConversationAttribute to, SceneData status)
		{
			if (to == null)
			{
				throw new IllegalArgumentException("Unexpected entered to a 'null' scene.");
			}
			string name = to.getName();
			if (String.instancehelper_equals(ASSISTANCE, name))
			{
				this.enteredAssistance(from, to, status);
			}
			else
			{
				if (String.instancehelper_equals(COMM, name))
				{
					this.enteredComm(from, to, status);
				}
				else
				{
					if (!String.instancehelper_equals(FINAL, name))
					{
						throw new IllegalArgumentException(new StringBuilder("Unexpected entered to the scene:").append(to).toString());
					}
					// enteredFinal gets both scenes but not the scene data passed to this method.
					this.enteredFinal(from, to);
				}
			}
		}
		
		
		protected internal abstract void exitedAssistance(ConversationAttribute ca, ScenePerf sp);
		
		
		protected internal abstract void exitedComm(ConversationAttribute ca, ScenePerf sp);
		
		
		protected internal abstract void exitedFinal(ConversationAttribute ca);
		
		
		protected internal abstract void exitedInitial(ConversationAttribute ca);
		
		
		protected internal abstract void enteredAssistance(ConversationAttribute ca1, ConversationAttribute ca2, SceneData sd);
		
		
		protected internal abstract void enteredComm(ConversationAttribute ca1, ConversationAttribute ca2, SceneData sd);
		
		
		protected internal abstract void enteredFinal(ConversationAttribute ca1, ConversationAttribute ca2);
	}
}
