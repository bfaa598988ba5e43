/*
 * Holds a movie script, a list of lines that map event and message attributes to action names and
 * is saved as XML, and dispatches incoming events and messages to those actions. ScriptDirector
 * filters the lines with GetActions, where "*" in a line field matches anything. For several
 * fields, a null input or an empty line field also matches. Each matched line's action is resolved
 * by name from one of two lazily created factories and played, and the results are summed with +=
 * starting from OK. Events go through AmeliMovieScriptActionFactory and may run on new threads.
 * Messages go through VwMovieScriptActionFactory, are passed by ref so actions can replace them,
 * and get an agent state chosen per line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using SLog;
using Zalmetro.Ei;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.ConnectionServer.Plugins;
using Zalmetro.ConnectionServer.AmeliMessages;
using System.Threading;
using System.Collections.ObjectModel;
using System.Xml;

namespace Zalmetro.ConnectionServer.MovieScript
{
    /// <summary>
    /// Only Lines is serialized, and FileName and FileContent are excluded from the XML.
    /// </summary>
    [XmlRoot("MovieScript")]
    public class Script
    {
        [XmlArray("Lines")]
        [XmlArrayItem("Line")]
        public ObservableCollection<ScriptLine> Lines { get; set; }

        [XmlIgnore]
        public String FileName { get; set; }
        [XmlIgnore]
        public String FileContent { get; set; }

        public Script()
        {
            Lines = new ObservableCollection<ScriptLine>();
        }

        /// <summary>
        /// FileName must be set before calling, and any existing file is overwritten with the whole
        /// script.
        /// </summary>
        public void Save()
        {
            using (System.IO.TextWriter writer = new System.IO.StreamWriter(FileName))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Script));
                serializer.Serialize(writer, this);
                writer.Close();
            }
        }

        /// <summary>
        /// All wildcard fields are "*", but Subject is left null. In GetActions a null Subject
        /// matches only when the incoming subject is also null, and Content stays null, so it
        /// imposes no filter.
        /// </summary>
        public void AddLine()
        {
            ScriptLine newLine = new ScriptLine()
            {
                World = "*",
                Role = "*",
                Platform = "*",
                Particle = "*",
                Name = "*",
                Location = "*",
                Institution = "*",
                Federation = "*",
                Agent = "*",
                Action = "*",
                ToAgent = "*",
                ToRole = "*"                
            };
            Lines.Add(newLine);
        }
    }

    public class ScriptDirector
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private const string LogName = "ScriptDirector";

        private AmeliMovieScriptActionFactory _eventFactory;
        private VwMovieScriptActionFactory _messageFactory;
        
        /// <summary>
        /// The factory is created on first access and reused after that. MessageFactory follows the
        /// same pattern.
        /// </summary>
        public AmeliMovieScriptActionFactory EventFactory
        {
            get
            {
                if (_eventFactory == null)
                {
                    _eventFactory = new AmeliMovieScriptActionFactory();
                }
                return _eventFactory;
            }
        }

        public VwMovieScriptActionFactory MessageFactory
        {
            get
            {
                if (_messageFactory == null)
                {
                    _messageFactory = new VwMovieScriptActionFactory();
                }
                return _messageFactory;
            }
        }

        /// <summary>
        /// When set by the constructor, this is the same collection as Script.Lines, so AddLine and
        /// RemoveLine edits appear in both. The parameterless constructor leaves both null, and
        /// GetActions then returns null.
        /// </summary>
        public ObservableCollection<ScriptLine> ScriptLines { get; set; }
        public Script Script { get; set; }

        public ScriptDirector()
        {}

        public ScriptDirector(Script script)
        {
            this.Script = script;
            this.ScriptLines = script.Lines;
        }

        /// <summary>
        /// Matching differs by field. World, Platform, Federation and Agent need "*" or equality.
        /// Subject, Institution and Location also match a null input. Role, ToAgent and ToRole also
        /// match a null input or an empty line field. Name is compared case-insensitively. Every
        /// non-empty Content value must equal the ToString of the input content's value. For
        /// example, a line with Agent "a1" and Role "" matches agent "a1" with role "buyer".
        /// </summary>
        public ScriptLine[] GetActions(string world, string platform, string federation, string institution, string agent, string role, string receiver, string receiverRole, string location,
            string name, string subject, Dictionary<string, object> content)
        {
            if (ScriptLines == null)
                return null;

            // name is lowercased without a null check, so a null name throws. A content filter
            // does not match when content lacks that key.
            var lines = ScriptLines.Where(l =>
                (l.Name == "*" || l.Name.ToLower() == name.ToLower()) &&
                (l.Subject == "*" || l.Subject == subject || subject == null) &&
                (l.World == "*" || l.World == world) &&
                (l.Platform == "*" || l.Platform == platform) &&
                (l.Federation == "*" || l.Federation == federation) &&
                (l.Institution == "*" || l.Institution == institution || institution == null ) &&
                (l.Agent == "*" || l.Agent == agent) &&
                (l.Role == "*" || l.Role == role || role == null || string.IsNullOrEmpty(l.Role)) &&
                (l.ToAgent == "*" || l.ToAgent == receiver || receiver == null || string.IsNullOrEmpty(l.ToAgent)) &&
                (l.ToRole == "*" || l.ToRole == receiverRole || receiverRole == null || string.IsNullOrEmpty(l.ToRole)) &&
                (l.Location == "*" || l.Location == location || location == null) &&
                (l.Content == null || l.Content.Count == 0 || l.Content.All(w => string.IsNullOrEmpty(w.Value) || content.TryGetValue(w.Key, out var v) && w.Value.Equals(v.ToString())))
            );
            // The result is an empty array when no line matches, and null only when ScriptLines is
            // null.
            return lines.ToArray();
        }


        public ActionResult Dispatch(ref MessageBase message, 
                EiAgentState state, EiAgent agent = null)
        {
            // A relative location climbs the environment's parent chain to the root object. For
            // example, "chair" whose parent is "room", which has no parent, becomes "room".
            if (message.Content != null && message.Content.ContainsKey("location") && message.Content["location"].Equals("relative")
                && CausalConnectionServer.Environment != null)
            {
                // A local copy is needed because a ref parameter cannot be captured inside a
                // lambda.
                MessageBase current = message;
                EnvironmentObject elem = CausalConnectionServer.Environment.EnvObjects.Find(w => w.Id == current.Location);
                if (elem != null && elem.ParentId != null)
                {
                    while (elem.ParentId != null)
                    {
                        elem = CausalConnectionServer.Environment.EnvObjects.Find(w => w.Id == elem.ParentId);
                    }
                    message.Location = elem.Id;
                }

            }
            // Receiver, receiver role and subject are passed as null, so the ToAgent, ToRole and
            // Subject filters of every line pass.
            ScriptLine[] actions = GetActions(message.World, message.Platform, message.Federation,
                message.Institution, message.Agent, message.Role, null, null, message.Location, message.Name, null, message.Content);

            if (actions == null || actions.Length == 0)
            {
                return ActionResult.OK;
            }

            ActionResult result = ActionResult.OK;

            foreach (ScriptLine scriptLine in actions)
            {
                // A line naming an institution picks the agent's state for that institution, and
                // Find may give null. Otherwise the current state is kept, or the agent's first
                // state is used when none is set. A state chosen for one line carries over to
                // later lines.
                if (agent != null)
                {
                    if (!string.IsNullOrEmpty(scriptLine.Institution) && scriptLine.Institution != "*")
                        state = agent.States.Find(w => w.ElectronicInstitution.Name == scriptLine.Institution);
                    else
                        if (state == null)
                            state = agent.States[0];
                }
                Log.Debug("Executing action '{0}' for '{1}'", scriptLine.Action, message);
                // The message is passed by ref, so a replacement made by one action is what later
                // lines see.
                result += Play(ref message, scriptLine, state);
            }
            return result;
        }


        /// <summary>
        /// Exceptions thrown while matching or playing are logged, and OK is returned.
        /// </summary>
        public ActionResult Dispatch(AmeliEvent ameliEvent)
        {
            try
            {
                ScriptLine[] actions = GetActions(null, ameliEvent.Platform, ameliEvent.Federation,
                    ameliEvent.Institution, ameliEvent.Sender, ameliEvent.SenderRole, ameliEvent.Receiver, ameliEvent.ReceiverRole, ameliEvent.Location, 
                    ameliEvent.Name, ameliEvent.Subject, ameliEvent.Content);

                // Only null is checked here, and an empty array skips the loop and returns OK.
                if (actions == null)
                {
                    return ActionResult.OK;
                }

                ActionResult result = ActionResult.OK;

                foreach (ScriptLine scriptLine in actions)
                {
                    result += Play(scriptLine.Action, ameliEvent);
                }
                return result;
            }
            catch(Exception e)
            {
                Log.WarnException(e, "Error dispatching '{0}': '{1}'", ameliEvent, e.Message);
            }
            return ActionResult.OK;
        }

        public ActionResult Play(string actionName, AmeliEvent message)
        {
            try
            {
                Log.Info("Executing action " + actionName);
                IMovieScriptActionAmeli mevent = EventFactory.GetEvent(actionName);
                if (mevent == null)
                {
                    throw new Exception("Action not found!");
                }
                // Init runs on the calling thread even for asynchronous actions, before any thread
                // starts.
                mevent.Init(message);
                // Asynchronous actions run on a new thread and report OK at once; their outcome
                // never reaches this result, and their exceptions are logged there.
                if (mevent.IsAsync)
                {
                    new Thread(delegate()
                    {
                        try
                        {
                            mevent.Play(message);
                        }
                        catch (Exception e)
                        {
                            Log.ErrorException(e, "Unable to execute action '{0}': '{1}'", actionName, e.Message);
                        }
                    }).Start();
                    return ActionResult.OK;
                }
                else
                {
                    // A synchronous action's own result is returned unchanged.
                    return mevent.Play(message);
                }
            }
            catch(Exception e)
            {
                Log.ErrorException(e, "Unable to execute action '{0}': '{1}'", actionName, e.Message);
                // Failures to find, initialize or start an action are logged as errors and
                // returned as NotOk.
                return ActionResult.NotOk("Unable to execute action '{0}': '{1}'", actionName, e.Message);
            }
        }

        /// <summary>
        /// The action is looked up by the line's Action name, and any exception, including a
        /// missing action, becomes a NotOkError result.
        /// </summary>
        public ActionResult Play(ref MessageBase message, ScriptLine line, EiAgentState state)
        {
            try
            {
                IMovieScriptActionVw mevent = MessageFactory.GetMessage(line.Action);
                if (mevent == null)
                {
                    throw new Exception("Action not found!");
                }
                return mevent.Play(ref message, line, state);
            }
            catch (Exception e)
            {
                return ActionResult.NotOkError(e, "Unable to execute action '{0}': '{1}'", line.Action, e.Message);
            }

        }

        public void AddLine()
        {
            this.Script.AddLine();
        }

        /// <summary>
        /// The line is removed from the shared collection, so Script.Lines loses it too when
        /// ScriptLines came from the constructor.
        /// </summary>
        public void RemoveLine(ScriptLine line)
        {
            this.ScriptLines.Remove(line);
        }
    }

    /// <summary>
    /// One filter plus an action name, with its filter fields stored as XML attributes of a Line
    /// element.
    /// </summary>
    public class ScriptLine
    {
        [XmlAttribute("action")]
        public string Action { get; set; }

        [XmlAttribute("subject")]
        public String Subject { get; set; }

        [XmlAttribute("world")]
        public String World { get; set; }

        [XmlAttribute("platform")]
        public String Platform { get; set; }

        [XmlAttribute("federation")]
        public String Federation { get; set; }

        [XmlAttribute("institution")]
        public String Institution { get; set; }

        [XmlAttribute("agent")]
        public String Agent { get; set; }

        [XmlAttribute("particle")]
        public String Particle { get; set; }

        [XmlAttribute("location")]
        public String Location { get; set; }

        [XmlAttribute("name")]
        public String Name { get; set; }

        [XmlAttribute("role")]
        public String Role { get; set; }

        [XmlAttribute("toAgent")]
        public string ToAgent { get; set; }

        [XmlAttribute("toRole")]
        public string ToRole { get; set; }

        /// <summary>
        /// XmlElement on the collection writes each parameter as a Content element directly under
        /// Line, with no wrapper element.
        /// </summary>
        [XmlElement("Content")]
        public ObservableCollection<ScriptLineParameter> Content { get; set; }

        [XmlArray("ActionParameters")]
        [XmlArrayItem("Parameter")]
        public String[] ActionParameters { get; set; }

        /// <summary>
        /// With World w, Platform p, Federation f, Institution i, Agent a, Particle x, Location l,
        /// Name n and Action act, the output is "[n, x] [w, p, f, i, l] [a] = ['act']".
        /// </summary>
        public override string ToString()
        {
            return string.Format("[{7}, {5}] [{0}, {1}, {2}, {3}, {6}] [{4}] = ['{8}']",
                this.World, this.Platform, this.Federation, this.Institution,
                this.Agent, this.Particle,
                this.Location, this.Name, this.Action);
        }
    }

    /// <summary>
    /// In GetActions, an empty Value is skipped, and any other Value must equal the ToString of the
    /// content entry under Key.
    /// </summary>
    public class ScriptLineParameter
    {
        [XmlAttribute("key")]
        public string Key { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }
    }
}
