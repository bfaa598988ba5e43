/*
 * Routes scene exit and entry notifications for a seller task to one abstract hook per scene,
 * chosen by the scene's name. Exits are handled for the final, initial, registration and
 * wait-and-info scenes. Entries are handled only for final, registration and wait-and-info, so
 * entering the initial scene, like any unknown name, throws IllegalArgumentException. Subclasses
 * supply the hooks, and only the registration and wait-and-info hooks receive the scene
 * performance or status.
 */
using System;
using System.Linq;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;

namespace es.quatavan.welvinia.avi.amwater.performance
{
    public abstract class AbstractSellerAmWaterPSTask: AbstractAmWaterPSTask {
        public AbstractSellerAmWaterPSTask() : base() { }

      /**
  * An scene has been exited.
  *
  * @param scene the scene.
  * @param performance the performance association.
  */
  public override void exitedScene(ConversationAttribute _scene, ScenePerf _performance) {
      // Only the scene is checked for null; a null performance is passed through to the hooks
      // unchanged.
      if (_scene == null) {
        string msg = "Unexpected exited from a 'null' scene.";
        throw new java.lang.IllegalArgumentException(msg);
      }

      ConversationAttribute scene = _scene;
      ScenePerf performance = _performance;

      String name = scene.getName();
      if (FINAL == name) {
        exitedFinal(scene);
      }
      else if (INITIAL == name) {
        exitedInitial(scene);
      }
      else if (REGISTRATION == name) {
        exitedRegistration(scene,performance);
      }
      else if (WAIT_AND_INFO == name) {
        exitedWaitAndInfo(scene,performance);
      }
      else {
        // The error text includes the whole scene object, not only its name.
        string msg="Unexpected exited from the scene:" + scene;
        throw new java.lang.IllegalArgumentException(msg);
      }
  }

      /**
  * Method to implement the scene actions.
  *
  * @param scene the exited scene.
  * @param performance the scene performance.
  */
      protected internal abstract void exitedFinal(ConversationAttribute ca);

      protected internal abstract void exitedInitial(ConversationAttribute ca);

      /// <summary>
      /// Receives the exited scene's performance exactly as exitedScene got it, which may be null.
      /// </summary>
      protected internal abstract void exitedRegistration(ConversationAttribute ca, ScenePerf sp);

      protected internal abstract void exitedWaitAndInfo(ConversationAttribute ca, ScenePerf sp);

      /// <summary>
      /// Only the target scene is checked for null; from may be null and is handed to the hook as
      /// it is.
      /// </summary>
      public override void enteredScene(ConversationAttribute from, ConversationAttribute to, SceneData status) {
        if (to == null) {
            string msg = "Unexpected entered to a 'null' scene.";
            throw new java.lang.IllegalArgumentException(msg);
        }

        String name = to.getName();
        if (FINAL == name) {
            //final
            enteredFinal(from, to);
        }
        else if (REGISTRATION == (name)) {
            //registration
            enteredRegistration(from, to, status);
        }
        else if (WAIT_AND_INFO== (name)) {
            //waitAndInfo
            enteredWaitAndInfo(from, to, status);
        }
        else {
            // An entry into the initial scene also ends up here, because the chain above has no
            // branch for it.
            string msg="Unexpected entered to the scene:" + to;
            throw new java.lang.IllegalArgumentException(msg);
        }
    }

      /**
       * Method to implement the scene actions.
       *
       * @param from the previous scene.
       * @param to the next scene.
       * @param status the agent's status.
       */
      protected internal abstract void enteredFinal(ConversationAttribute ca1, ConversationAttribute ca2);

      protected internal abstract void enteredRegistration(ConversationAttribute ca1, ConversationAttribute ca2, SceneData sd);

      protected internal abstract void enteredWaitAndInfo(ConversationAttribute ca1, ConversationAttribute ca2, SceneData sd);

  }
}
