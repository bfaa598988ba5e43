using System.Xml.XPath;
using System.ComponentModel.Composition;
using System.Collections.Generic;

using Zalmetro.Common;
using Zalmetro.ConnectionServer;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.ConnectionServer.AmeliMessages;
using Zalmetro.ConnectionServer.MovieScript;
using Zalmetro.Controllers.SecondLife;
using Zalmetro.Ei;
using Zalmetro.Ei.Types;

namespace VixeeAssisted
{
    #region Movie Script

    /// <summary>
    /// Movie-script action exported through MEF; it runs when a trader enters the assisted
    /// institution.
    /// </summary>
    [Export(typeof(IMovieScriptActionAmeli))]
    [ExportMetadata("Name", "AgentEnteredAssistedInstitution")]
    public class AgentEnteredAssistedInstitution : IMovieScriptActionAmeli
    {
        /// <summary>
        /// Shared by all instances and keyed by the trader's agent name, so a trader who re-enters
        /// reuses the same assistant. An assistant is stored only if its registration succeeded.
        /// </summary>
        public static Dictionary<string, PersonalAssistant> _personalAssistants = new Dictionary<string, PersonalAssistant>();

        public AgentEnteredAssistedInstitution()
        {
            
        }

        public void Init(AmeliEvent ameliEvent)
        {
        }

        public ActionResult Play(AmeliEvent ameliEvent)
        {
            ActionResult actionResult = ActionResult.OK;

            EnteredAgentEInstitutionEvent ev = (EnteredAgentEInstitutionEvent)ameliEvent;
            // The agent that entered the institution
            EiAgent sender = CausalConnectionServer.Agents[ev.Sender];
            // A new wrapper is made on every entry, but the stored assistant keeps the wrapper
            // from its first entry.
            RuntimeAgent runtimeAgent = new RuntimeAgent(sender);

            PersonalAssistant pA;

            if (_personalAssistants.ContainsKey(sender.Name))
            {
                pA = _personalAssistants[sender.Name];
            }
            else
            {
                pA = new PersonalAssistant(runtimeAgent);
                actionResult = pA.RegisterAndEnterAssistedEI();
                if (actionResult.IsOk)
                    _personalAssistants[sender.Name] = pA;
            }

            // Folders are set on every entry, whether the assistant is new or reused; the settings
            // are relative to the program's folder unless rooted.
            pA.TracCurrentFolder = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, Settings.Default.TracCurrentFolder);
            pA.TracPastFolder = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, Settings.Default.TracPastFolder);
            
            // The trader registers only if not already in the "Assistance" scene; its result is
            // combined with the assistant's.
            if (runtimeAgent.ThisAgent.GetStateByScene("Assistance") == null)
            {
                actionResult += runtimeAgent.Register(pA);
            }

            // The result of StartAssistance is not added to the returned result.
            if (actionResult.IsOk)
                pA.StartAssistance();

            // A host without a project (the console) takes the manager's avatar from the assistant's
            // project file; reading it makes it the active project.
            if (!Zalmetro.ZalmetroProject.IsLoaded)
            {
                using (var file = System.IO.File.OpenRead(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, Settings.Default.ProjectFile)))
                    new System.Xml.Serialization.XmlSerializer(typeof(Zalmetro.ZalmetroProject)).Deserialize(file);
            }

            SlController sc = Zalmetro.ServerManager.DefaultServer.GetAvatarControllerByAvatarName("Assistant Manager") as SlController;
            // The first connect passes false and the second passes true with "v-mWater"; the
            // second is tried only if the first could not be queued (the login itself runs later).
            // An avatar that is connected or connecting is sent home.
            bool connecting = false;
            if (!sc.IsConnected)
                connecting = sc.Connect(null, null, false);
            if (!connecting && !sc.IsConnected)
            {
                sc.Connect(null, "v-mWater", true);
            }
            else
            {
                sc.GoHome();
            }

            return actionResult;
        }

        public bool IsAsync
        { get { return true; } }
    }

    #endregion
}
