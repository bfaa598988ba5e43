using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SLog;
using Zalmetro.ConnectionServer;
using Zalmetro.ViAgents;
using Zalmetro.Controllers;

namespace Zalmetro
{
    /// <summary>
    /// Launch setup stored as "&lt;Name&gt;.xml" in the project's config directory. The name
    /// doubles as the file name.
    /// </summary>
    [XmlRoot]
    public class LaunchConfiguration : INotifyPropertyChanged
    {
        private SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();
        private string _environment;
        private string _originalName; //original name, used for deleting the configuration during renaming
        private string _name;

        public LaunchConfiguration()
        {
            Agents = new ObservableCollection<LaunchAgentConfiguration>();
        }

        #region Properties

        /// <summary>
        /// Name of the configuration
        /// </summary>
        [XmlElement]
        public string Name
        {
            get { return _name; }
            set
            {
                // save the original name of the configuration when it is first set
                // this is used when saving the configuration to file and can be used to
                // delete and rename the configuration in the project
                if (_originalName == null)
                    _originalName = value;

                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Server to launch settings on
        /// </summary>
        [XmlElement]
        public string ServerName { get; set; }

        /// <summary>
        /// Name of the environment to load
        /// </summary>
        [XmlElement]
        public string Environment
        {
            get { return _environment; }
            set
            {
                _environment = value;
                OnPropertyChanged("Environment");
            }
        }
        
        /// <summary>
        /// Setting "from" (what time the simulation should start)
        /// </summary>
        [XmlElement]
        public int FromHour { get; set; }

        /// <summary>
        /// Setting "from" (what time the simulation should start)
        /// </summary>
        [XmlElement]
        public int FromMinute { get; set; }

        /// <summary>
        /// List of agents in the configuration
        /// </summary>
        [XmlArray("Agents")]
        [XmlArrayItem("Agent")]
        public ObservableCollection<LaunchAgentConfiguration> Agents { get; set; }

        /// <summary>
        /// Marks the configuration as default
        /// </summary>
        [XmlElement]
        public bool Default { get; set; }

        #endregion

        #region Event handling

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Saves the configuration to disk
        /// </summary>
        public void Save()
        {
            // The new file is written first; only then is the file under the last saved name
            // deleted and the new one put in place. For example, renaming "A" to "B" removes A.xml
            // and writes B.xml, so no stale copy is left; a failed write keeps the saved file.
            var directory = ZalmetroProject.ActiveProject.GetProjectDirectory(ZalmetroProject.ProjectDirectory.Config);

            var fileName = Path.Combine(directory.FullName, Name + ".xml");
            using (var file = new StreamWriter(fileName + ".new"))
            {
                // Serializes every public property except those marked XmlIgnore, including the
                // Agents list with their ids and roles.
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LaunchConfiguration));
                serializer.Serialize(file, this);
                file.Close();
            }

            // delete the file saved under the original name
            if (!string.IsNullOrEmpty(_originalName))
            {
                var originalFile = Path.Combine(directory.FullName, _originalName + ".xml");
                if (File.Exists(originalFile))
                    File.Delete(originalFile);
            }

            File.Copy(fileName + ".new", fileName, true);
            File.Delete(fileName + ".new");

            // the changes have been saved.. reset the name
            _originalName = Name;
        }

        /// <summary>
        /// Deletes the launch configuration xml file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool Delete(string fileName)
        {
            // check if file exists
            if (!File.Exists(fileName))
            {
                Log.Error("Error deleting environment. File '{0}' does not exist.", fileName);
                return false;
            }
            File.Delete(fileName);
            return true;
        }

        /// <summary>
        /// Validates the data correctness
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // check if any agents have no agent file assigned
            if (Agents.Any(w => w.Agent == null))
            {
                Log.Warn("Incorrect configuration: Not all agents are assigned");
                return false;
            }

            // check if all agents have a role
            if (Agents.Any(w => w.AgentRoles.Count == 0))
            {
                // Agent is non-null at this point because the previous check returns on any null
                // agent.
                Log.Warn("Agent '{0}' is missing role assignment", Agents.First(w => w.AgentRoles.Count == 0).Agent.Name);
                return false;
            }

            // check if the environment is set
            if (string.IsNullOrEmpty(Environment))
            {
                Log.Warn("Environment is not set!");
                return false;
            }

            // Avatar rules apply only to servers whose type is not Evt; Evt launches need no
            // avatars.
            var server = ZalmetroProject.ActiveProject.Servers.FirstOrDefault(w => w.Name == ServerName);
            if (server == null)
            {
                Log.Warn("Launch server '{0}' not found!", ServerName);
                return false;
            }
            if (server.Type != ServerType.Evt)
            {

                // check if all agents have an avatar
                if (Agents.Any(w => w.Avatar == null))
                {
                    Log.Warn("Incorrect configuration: Not all avatars are assigned");
                    return false;
                }

                // check that agents do not share avatars
                foreach (var aconf in Agents)
                {
                    // Avatars are compared by reference, and lookups return the project's own
                    // objects, so two slots with the same avatar id match. The first clashing pair
                    // found is reported.
                    var agent = Agents.FirstOrDefault(w => w != aconf && w.Avatar == aconf.Avatar);
                    if (agent != null)
                    {
                        Log.Warn("Agent '{0}' and '{1}' have the same avatar!", agent.Agent, aconf.Agent);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the environment object
        /// </summary>
        /// <returns></returns>
        public Environment GetEnvironment()
        {
            return ZalmetroProject.ActiveProject.Environments.First(w => w.FileName == Environment);
        }

        public LaunchAgentConfiguration CreateAgent()
        {
            // New slots start unassigned (-1) at the origin, with one empty role entry per
            // institution listed in CausalConnectionServer.Eis.
            var conf = new LaunchAgentConfiguration { PositionX = 0, PositionY = 0, PositionZ = 0, AgentId = -1, AvatarId = -1 };
            // initialize the roles
            foreach(var ei in CausalConnectionServer.Eis)
                conf.AgentRoles.Add(new EiAgentRole { ElectronicInstitution = ei });
            Agents.Add(conf);
            return conf;
        }

        public void DeleteAgent(LaunchAgentConfiguration agent)
        {
            Agents.Remove(agent);
        }

        /// <summary>
        /// Raised by Name and Environment only. The other properties change without notifying bound
        /// views.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
