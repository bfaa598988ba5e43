/*
 * Sends each sender's messages to that sender's own Conversation, which is created on the sender's
 * first message and kept for the manager's lifetime. The query methods return null or false for
 * senders with no conversation. Otherwise they pass through the Conversation's reset-on-read
 * getters, so asking the same question twice yields the value only once.
 */
using System.Collections.Generic;

namespace Conversational
{
    public class ConversationManager {
        private Dictionary<string, Conversation> _conversations;
        private string _recipient;
        public ConversationManager(string recipient) {
            this._recipient = recipient;
            this._conversations = new Dictionary<string, Conversation>();
        }

        public string GetMethod(string sender) {
            if (this._conversations.ContainsKey(sender)) {
                Conversation conversation = _conversations[sender];
                
                return conversation.Method;
            }

            return null;
        }

        public string[] GetParametres(string sender)
        {
            if (this._conversations.ContainsKey(sender))
            {
                Conversation conversation = _conversations[sender];

                return conversation.Parametres;
            }

            return null;
        }

        public bool IsFinal(string sender) {
            if (this._conversations.ContainsKey(sender)) {
                Conversation conversation = _conversations[sender];

                return conversation.IsFinal;
            }

            return false;
        }

        public string GenerateResponse(string sender, string message) {
            Conversation conv;
            if (!this._conversations.ContainsKey(sender)) {
                // Creating a Conversation loads the bot's settings and AIML files, so each new
                // sender's first message pays that loading cost.
                conv = new Conversation(sender);

                this._conversations.Add(sender, conv);
            }
            else {
                conv = this._conversations[sender];
            }

            // Call IsFinal, GetMethod and GetParametres after this to read the state the reply
            // produced.
            return conv.GenerateResponse(message);
        }
    }
}
