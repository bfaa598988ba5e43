/*
 * Keeps the runtime state of one institution: its definition plus a list of live scene states, one
 * for each conversation attribute. AddSceneState creates scene states on demand from the scenes of
 * the main performative structure. Lookups find a scene state by comparing its Id with the
 * conversation attribute, and RemoveSceneState drops it from the list. ChangeState sends a
 * property change to a performative structure when the conversation name matches one, and
 * otherwise to the matching scene state.
 */
using System.Collections.Generic;
using System.Linq;
using Zalmetro.Ei;
using Zalmetro.Ei.Types;
using SLog;

namespace Zalmetro.ConnectionServer
{
    /// <summary>
    /// This class maintains current state of the Electronic Institution
    /// </summary>
    public class ElectronicInstitutionState
    {
        private static readonly Logger Log =
            LogManager.GetCurrentClassLogger();

        public Zalmetro.Ei.ElectronicInstitution Ei { get; private set; }

        /// <summary>
        /// Lookups compare Id with ==, so a scene state is found only for a conversation attribute
        /// that compares equal to the one it was stored under.
        /// </summary>
        protected List<SceneState> SceneStates { get; private set; }

        public ElectronicInstitutionState(Zalmetro.Ei.ElectronicInstitution ei)
        {
            Ei = ei;
            SceneStates = new List<SceneState>();
        }


        /// <summary>
        /// Changes the current state of the EI, according message
        /// </summary>
        /// <param name="convId"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public void ChangeState(ConversationAttribute convId, string propertyName, IEiType propertyValue)
        {
            // Performative structure names are checked first, so a scene that shares its name with
            // a performative structure never receives the change here.
            if (Ei.PerformativeStructures.Any(w => w.Name == convId.Name))
            {
                Ei.GetPsByName(convId.Name).ChangeState(propertyName, propertyValue);
                return;
            }

            SceneState sceneState = GetSceneState(convId);
            if(sceneState == null)
            {
                Log.Error("Scene state '{0}' does not exist!", convId == null ? null : convId.Name);
                return;
            }

            sceneState.ChangeState(propertyName, propertyValue);
        }

        /// <summary>
        /// Builds the conversation attribute from its parts, taking the scene type from the named
        /// scene of the main performative structure, then hands off to the other overload; an
        /// unknown scene name is logged and yields null.
        /// </summary>
        public SceneState AddSceneState(int id, string sceneName, string psInstance, short psId, string currentState)
        {
            Scene scene = Ei.MainPs.Scenes.FirstOrDefault(w => w.Name == sceneName);
            if (scene == null)
            {
                Log.Error("Trying to create scene manager for non existing scene '{0}'!", sceneName);
                return null;
            }
            
            return AddSceneState(new ConversationAttribute { Name = sceneName, Id = id, PsInstanceId = psId, PsInstanceName = psInstance, Type = scene.Type}, currentState);
        }

        /// <summary>
        /// Adds a new scene manager for given conversationAttribute, if not already exists
        /// </summary>
        /// <param name="id">Conversation attribute of the scene manager</param>
        /// <param name="currentState">Scene node, where the scene manager should begin</param>
        /// <returns>SceneManager for requested conversation attribute</returns>
        public SceneState AddSceneState(ConversationAttribute id, string currentState)
        {
            // An existing state for the same attribute is returned unchanged and currentState is
            // then ignored, so repeated calls create at most one state per attribute.
            SceneState sceneState = SceneStates.Find(w => w.Id == id);
            if (sceneState == null)
            {
                Scene scene = Ei.MainPs.Scenes.FirstOrDefault(w => w.Name == id.Name);
                if (scene == null)
                {
                    Log.Error("Trying to create scene manager for non existing scene '{0}'!", id.Name);
                    return null;
                }

                sceneState = new SceneState(scene);
                sceneState.Id = id;
                SceneStates.Add(sceneState);

                // With a null currentState the new scene state keeps CurrentState unset.
                if(currentState != null)
                {
                    sceneState.CurrentState = scene.GetState(currentState);
                }

                Log.Info("Starting new scene manager '{0}'", scene.Name);
            }

            return sceneState;
        }

        public SceneState RemoveSceneState(ConversationAttribute convId)
        {
            SceneState sceneState = SceneStates.Find(w => w.Id == convId);
            SceneStates.Remove(sceneState);

            Log.Info("State '{0}' finished", sceneState.Id.Name);
            return sceneState;
        }


        public SceneState GetSceneState(EiAgentState state)
        {
            // No position, an unknown scene or an initial scene all give null without a warning;
            // only a non-initial scene that has no state is logged.
            if (state.PsPosition == null || GetScene(state.PsPosition) == null || GetScene(state.PsPosition).IsInitial) return null;

            SceneState sceneState = GetSceneState(state.PsPosition);

            if (sceneState == null)
            {
                Log.Warn("Trying to obtain non existing scene state for: " + state.PsPosition);
            }

            return sceneState;
        }

        public Scene GetScene(ConversationAttribute convId)
        {
            return Ei.GetScene(convId);
        }

        public SceneState GetSceneState(ConversationAttribute convId)
        {
            return SceneStates.Find(w => w.Id == convId);
        }

        /// <summary>
        /// This and CountStates match by scene definition name, so all conversations of one scene
        /// are taken together.
        /// </summary>
        public List<SceneState> GetSceneStates(string name)
        {
            return SceneStates.FindAll(w => w.Scene.Name == name);
        }

        public int CountStates(string name)
        {
            return SceneStates.Count(w => w.Scene.Name == name);
        }

        public void ClearSceneStates()
        {
            if (SceneStates != null)
                SceneStates.Clear();
        }
    }
}
