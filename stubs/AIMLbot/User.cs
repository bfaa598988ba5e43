// Stand-in for the AIMLbot library's User: one conversation partner of a Bot, remembering the bot's last reply (AIML "that").
namespace AIMLbot
{
    public class User
    {
        internal string LastOutput { get; set; }

        public User(string userID, Bot bot)
        {
        }
    }
}
