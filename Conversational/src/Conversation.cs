/*
 * Runs one sender's chat through an AIMLbot Bot and reads a tag word at the start of each reply to
 * track what comes next. That tag either sets the type the next user input must convert to, or
 * marks a final step that names a method. Inputs that pass the type check are collected as
 * parameters. IsFinal, Method and Parametres reset their state when read, so callers should read
 * them after GenerateResponse, and each value is handed out only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AIMLbot;

namespace Conversational
{
    public class Conversation
    {
        /// <summary>
        /// Each Conversation keeps its own bot and user, so interleaved senders never share state.
        /// </summary>
        Bot myPetBot;
        User myUser;

        private Dictionary<string, string> _formatNames;

        private Boolean isFinalState = false;
        private Type expectedFormat = null;
        private string method = null;
        private System.Collections.ArrayList parametres = new System.Collections.ArrayList();

        private String _sender;

        /// <summary>
        /// Reports true at most once per final reply, because reading it clears the flag.
        /// </summary>
        public Boolean IsFinal {
            get {
                if (this.isFinalState) {
                    this.isFinalState = false;

                    return true;
                }

                return false;
            }
        }
        public string Method {
            get {
                string ret = this.method;

                this.method = null;

                return ret;
            }
        }

        public string[] Parametres
        {
            get
            {
                // A placeholder is put at index 0, so collected inputs start at index 1; the list
                // is then replaced with an empty one.
                this.parametres.Insert(0, "fake entry");
                string[] ret = (string[])this.parametres.ToArray(typeof(String));
                
                this.parametres = new System.Collections.ArrayList();

                return ret;
            }
        }

        public string Sender{
	        get {  return _sender; }
        }

        public Conversation(string sender) {
            this._sender = sender;

            myPetBot = new Bot();
			myPetBot.loadSettings();
			// User input is switched off while the AIML files load and switched back on
			// afterwards.
			myPetBot.isAcceptingUserInput = false;
			myPetBot.loadAIMLFromFiles();
			myPetBot.isAcceptingUserInput = true;
			
			myUser = new User("consoleUser", myPetBot);

            // Keys are Type.Name values of the expected format and feed the invalid-input message
            // below.
            this._formatNames = new Dictionary<string, string>();
            this._formatNames.Add("Int32", "an integer");
            this._formatNames.Add("Single", "a number");
        }

        public string GenerateResponse(string message) {
            if (this.expectedFormat != null)
            {
                try
                {
                    // The converted value is thrown away, so this only checks the input; the raw
                    // string is what gets stored. On failure the bot is not asked and the state
                    // stays the same, so the same format is expected again.
                    Convert.ChangeType(message, this.expectedFormat);
                    this.parametres.Add(message);
                }
                catch
                {
                    return "You have not entered a valid format, note that you should enter " + _formatNames[this.expectedFormat.Name] + ".";
                }
            }

            Request request = new Request(message, myUser, myPetBot);
            string botText = myPetBot.Chat(request).Output;

            // Takes the first space-separated word of the reply; for example, "n|int How old?"
            // gives ["n","int"].
            string[] tags = botText.Split(' ')[0].Split('|');
            this.UpdateState(tags);

            // Drops that first word even if it carries no tag, keeping the leading space: " How
            // old?".
            return botText.Substring(botText.Split(' ')[0].Length);
        }

        private void UpdateState(string[] tags)
        {
            // Only two-part tags change state. "n" sets the type the next input must have, and an
            // unknown type leaves the previous one in place. Any other first part ends the flow;
            // for example, "f|Book" makes Book the method and clears the expected format.
            if (tags.Length == 2)
            {
                if (tags[0] == "n")
                {
                    this.isFinalState = false;

                    if (tags[1] == "int")
                    {
                        expectedFormat = typeof(int);
                    }
                    else if (tags[1] == "float")
                    {
                        expectedFormat = typeof(float);
                    }
                    else if (tags[1] == "string")
                    {
                        expectedFormat = typeof(string);
                    }
                }
                else
                {
                    this.isFinalState = true;
                    this.method = tags[1];
                    expectedFormat = null;
                }
            }
        }
    }
}
