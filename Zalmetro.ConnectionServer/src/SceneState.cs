/*
 * Holds the runtime state of one scene conversation: its scene definition, the conversation
 * attribute it answers to, its current node and a dictionary of variables. The logger is named
 * after the scene. CreateScene lets an agent enter the scene and, on success, adopts the agent's
 * position as this state's Id.
 */
using System.Collections.Generic;
using SLog;

namespace Zalmetro.ConnectionServer
{
    public class SceneState
    {
        private readonly Logger Log;

        public Zalmetro.Ei.ConversationAttribute Id { get; set; }

        public Zalmetro.Ei.SceneNode CurrentState { get; set; }

        public Zalmetro.Ei.Scene Scene { get; private set; }

        public Dictionary<string, Zalmetro.Ei.Types.IEiType> Variables { get; private set; }
        

        public SceneState(Zalmetro.Ei.Scene scene)
        {
            Variables = new Dictionary<string, Zalmetro.Ei.Types.IEiType>();
            Scene = scene;
            Log = LogManager.GetCurrentClassLogger("Scene '" + scene.Name + "'");
        }

        public void ChangeState(string propertyName, Zalmetro.Ei.Types.IEiType propertyValue)
        {
            // The indexer adds a new name or overwrites an existing one.
            Variables[propertyName] = propertyValue;
            Log.Info("Changed variable '{0}' to '{1}'", propertyName, propertyValue);
        }

        public ActionResult CreateScene(EiAgentState state, Zalmetro.Ei.PsArc.AgentConjunction arc)
        {
            ActionResult result = state.Agent.MoveToScene(arc, this, state);

            if(result.IsOk)
            {
                // Id is set only when the move succeeds, so a failed move leaves the previous Id
                // in place.
                Id = state.PsPosition;

                Log.Info("Scene manager '{0}' created by '{1}'", Scene, state.Agent.Name);
            }

            return result;
        }        
    }
}
