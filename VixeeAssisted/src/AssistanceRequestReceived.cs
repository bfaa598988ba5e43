using System.ComponentModel.Composition;

using Zalmetro.ConnectionServer;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.ConnectionServer.MovieScript;

namespace VixeeAssisted
{
    /// <summary>
    /// Movie-script action for a request a trader said in the "Assistance" scene (a
    /// SaidMessageEvent, e.g. a line with role "RtAg"): hands it to the trader's personal
    /// assistant, which answers it.
    /// </summary>
    [Export(typeof(IMovieScriptActionAmeli))]
    [ExportMetadata("Name", "AssistanceRequestReceived")]
    public class AssistanceRequestReceived : IMovieScriptActionAmeli
    {
        public void Init(AmeliEvent ameliEvent)
        {
        }

        public ActionResult Play(AmeliEvent ameliEvent)
        {
            SaidMessageEvent ev = (SaidMessageEvent)ameliEvent;
            PersonalAssistant pA;
            if (!AgentEnteredAssistedInstitution._personalAssistants.TryGetValue(ev.Sender, out pA))
                return ActionResult.NotOk("Agent '{0}' has no personal assistant", ev.Sender);

            return pA.RequestSaidMessageReceived(ev);
        }

        public bool IsAsync
        { get { return true; } }
    }
}
