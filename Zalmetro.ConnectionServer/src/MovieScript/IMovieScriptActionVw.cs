/*
 * Script action whose Play can replace the passed message through ref.
 */
using Zalmetro.ConnectionServer.AmeliMessages;

namespace Zalmetro.ConnectionServer.MovieScript
{
    public interface IMovieScriptActionVw
    {
        ActionResult Play(ref MessageBase message, ScriptLine line, EiAgentState state);
    }
}
