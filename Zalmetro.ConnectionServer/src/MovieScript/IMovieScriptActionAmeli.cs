/*
 * Movie-script action for an AmeliEvent: Init prepares it, Play returns an ActionResult.
 */
using Zalmetro.ConnectionServer.AmeliEvents;

namespace Zalmetro.ConnectionServer.MovieScript
{
    public interface IMovieScriptActionAmeli
    {
        bool IsAsync { get; }

        void Init(AmeliEvent ameliEvent);

        ActionResult Play(AmeliEvent ameliEvent);
    }
}
