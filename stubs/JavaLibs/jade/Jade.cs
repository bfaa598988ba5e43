// Stand-in for the JADE agent platform names 002 calls (jade.core.Agent/AID/Profile/ProfileImpl/Runtime, jade.wrapper.AgentContainer/AgentController): a plain in-process one, containers and their agents live in this process, no network platform.
using G = System.Collections.Generic;

namespace jade.core
{
    public class Agent : java.lang.Object
    {
    }

    // An agent identifier, here by the name it is given (a local name: ISLOCALNAME).
    public class AID : java.lang.Object
    {
        public const bool ISLOCALNAME = false;
        private readonly string name;
        public AID(string name, bool isGUID) { this.name = name; }
        public override string toString() => "( agent-identifier :name " + name + " )";
    }

    public abstract class Profile : java.lang.Object
    {
        protected Profile() { }
        public abstract string getParameter(string key, string aDefault);
        public abstract void setParameter(string key, string value);
    }

    // Parameters in memory; the path constructor reads them from a .properties file.
    public class ProfileImpl : Profile
    {
        private readonly G.Dictionary<string, string> parameters = new G.Dictionary<string, string>();
        public ProfileImpl() { }
        public ProfileImpl(string fileName)
        {
            string text;
            try { text = System.IO.File.ReadAllText(fileName, System.Text.Encoding.GetEncoding("ISO-8859-1")); }
            catch (System.Exception e) { throw new ProfileException("cannot read profile " + fileName + ": " + e.Message); }
            foreach (var kv in org.apache.log4j.PropertyConfigurator.parse(text)) parameters[kv.Key] = kv.Value;
        }
        public override string getParameter(string key, string aDefault) => key != null && parameters.TryGetValue(key, out var v) ? v : aDefault;
        public override void setParameter(string key, string value) { parameters[key] = value; }
    }

    [System.Serializable]
    public class ProfileException : java.lang.Exception
    {
        public ProfileException(string message) : base(message) { }
    }

    public class Runtime : java.lang.Object
    {
        private static readonly Runtime theInstance = new Runtime();
        private int containers;
        private Runtime() { }
        public static Runtime instance() => theInstance;
        public virtual wrapper.AgentContainer createAgentContainer(Profile p)
        {
            string name = p.getParameter("container-name", null) ?? "Container-" + System.Threading.Interlocked.Increment(ref containers);
            return new wrapper.AgentContainer(name);
        }
    }
}

namespace jade.wrapper
{
    [System.Serializable]
    public class StaleProxyException : java.lang.Exception
    {
        public StaleProxyException(string message) : base(message) { }
    }

    public class AgentContainer : java.lang.Object
    {
        private readonly string name;
        private readonly G.Dictionary<string, AgentController> agents = new G.Dictionary<string, AgentController>();
        private bool killed;
        internal AgentContainer(string name) { this.name = name; }
        public virtual string getContainerName() { check(); return name; }
        public virtual AgentController acceptNewAgent(string nickname, core.Agent agent)
        {
            check();
            lock (agents)
            {
                if (agents.ContainsKey(nickname)) throw new StaleProxyException("container " + name + " has an agent " + nickname + " already");
                return agents[nickname] = new AgentController();
            }
        }
        public virtual AgentController getAgent(string localName)
        {
            check();
            lock (agents) return agents.TryGetValue(localName, out var c) ? c : throw new ControllerException("container " + name + " has no agent " + localName);
        }
        public virtual void kill()
        {
            check();
            killed = true;
            lock (agents) { foreach (var c in agents.Values) c.kill(); agents.Clear(); }
        }
        private void check() { if (killed) throw new StaleProxyException("container " + name + " is gone"); }
    }

    [System.Serializable]
    public class ControllerException : java.lang.Exception
    {
        public ControllerException(string message) : base(message) { }
    }

    public class AgentController : java.lang.Object
    {
        internal AgentController() { }
        public virtual void start() { }
        public virtual void kill() { }
    }
}
