/*
 * Checks that when an asynchronous movie-script action throws from Play, the director's Play still
 * reports success and the exception's message reaches the log. The static constructor adds one
 * in-memory log target before any test runs, and every test in the class shares it. The test then
 * polls the collected messages until the expected line appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SLog;
using Xunit;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.ConnectionServer.MovieScript;

namespace Zalmetro.ConnectionServer.Tests
{
    public class MovieScriptTests
    {
        /// <summary>
        /// Filled by the memory target's event handler, which adds each formatted message under a
        /// lock on this list.
        /// </summary>
        private static readonly List<string> Logged = new List<string>();

        static MovieScriptTests()
        {
            var target = new MemoryTarget();
            target.Logged += e => { lock (Logged) Logged.Add(e.FormattedMessage); };
            LogManager.Targets.Add(target);
        }

        private class FailingAsyncAction : IMovieScriptActionAmeli
        {
            public bool IsAsync { get { return true; } }
            public void Init(AmeliEvent ameliEvent) { }
            public ActionResult Play(AmeliEvent ameliEvent) { throw new InvalidOperationException("no such agent"); }
        }

        [Fact]
        public void AsynchronousActionThatThrowsIsLoggedAndTheServerGoesOn()
        {
            var director = new ScriptDirector();
            // The factory's only event is the failing action, registered with the metadata Name
            // "failing", the same name passed to Play below.
            director.EventFactory.Events = new[] { new Lazy<IMovieScriptActionAmeli, IDictionary<string, object>>(() => new FailingAsyncAction(), new Dictionary<string, object> { { "Name", "failing" } }) };

            Assert.True(director.Play("failing", null).IsOk);

            // Polls up to 100 times at 50 ms, about five seconds, because the failure is logged
            // only after Play has already returned.
            for (int i = 0; i < 100 && !Logged.ToArray().Contains("Unable to execute action 'failing': 'no such agent'"); i++)
                Thread.Sleep(50);
            Assert.Contains("Unable to execute action 'failing': 'no such agent'", Logged.ToArray());
        }
    }
}
