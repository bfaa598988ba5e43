// Stand-in for the AIMLbot library's Request and Result: the user's input and the bot's reply.
namespace AIMLbot
{
    public class Request
    {
        public string rawInput { get; private set; }
        public User user { get; private set; }

        public Request(string rawInput, User user, Bot bot)
        {
            this.rawInput = rawInput;
            this.user = user;
        }
    }

    public class Result
    {
        public string Output { get; private set; }

        public Result(string output)
        {
            Output = output;
        }
    }
}
