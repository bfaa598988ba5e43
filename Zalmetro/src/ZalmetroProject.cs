/*
 * Keeps one project's settings in a ".exo" XML file and loads the project's other files from
 * folders beside it. Load sets the static project directory, deserializes the project file, then
 * runs Init. Init reads the run configurations, agents and environments from their subfolders,
 * starts the connection server, and links roles and agent parents. Save writes the project XML
 * first, then builds a small XML document and runs an XSLT over it to write "ameli.xml" next to
 * the project file. Setters raise PropertyChanged, and changes on agents and avatars are forwarded
 * with an "Agent." or "Avatar." prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Xml.Xsl;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using SLog;
using Zalmetro.ConnectionServer;
using Zalmetro.Controllers;
using Zalmetro.Execution;
using Zalmetro.Ei;
using Zalmetro.ViAgents;
using Zalmetro.ConnectionServer.MovieScript;
using Zalmetro.Genetics;

namespace Zalmetro
{
    [XmlRoot("ZalmetroProject")]
    public class ZalmetroProject : INotifyPropertyChanged
    {
        /// <summary>
        /// GetProjectDirectory uses each member's name, through ToString, as a subfolder name, so
        /// renaming a member changes which folder is used on disk.
        /// </summary>
        public enum ProjectDirectory
        {
            Agents,
            Config,
            Ei,
            Environments,
            Scripts,
            Web,
            Vwg
        }


        #region Property backing fields
        string _name;
        string _description;
        string _ameliRunFile;
        string _platform;
        string _federation;
        string _vwgPath;
        bool _startDummy;
        string _defaultLaunchConfiguration;
        LaunchConfiguration _activeLaunchConfiguration;
        /// <summary>
        /// The root entry most recently built by ProjectItems; the Name setter copies new names
        /// into it so that node's label follows the project name.
        /// </summary>
        ProjectItemGroup _projectGroup;
        #endregion

        #region Events
        /// <summary>
        /// Raised by the property setters, and by OnProjectPropertyChanged for changes forwarded
        /// from agents and avatars.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged; 
        #endregion

        #region Properties

        /// <summary>
        /// Set by the constructor, so it always refers to the last ZalmetroProject constructed,
        /// including the instance XmlSerializer creates inside Load.
        /// </summary>
        public static ZalmetroProject ActiveProject { get; private set; }

        /// <summary>
        /// Becomes true as soon as any instance has been constructed, and nothing here sets it back
        /// to false.
        /// </summary>
        public static bool IsLoaded { get { return (ActiveProject != null); } }

        [XmlElement]
        public string Name
        {
            get { return _name; }
            set
            {
                // Keeps the tree root's label in step with the project name; it is skipped until
                // ProjectItems has been read at least once.
                _name = value;
                if (_projectGroup != null)
                    _projectGroup.Name = value;
                this.OnPropertyChanged("Name");
            }
        }
        
        [XmlElement]
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                this.OnPropertyChanged("Description");
            }
        }

        [XmlElement]
        public string AmeliRunFile
        {
            get { return _ameliRunFile; }
            set 
            {
                // The change event below is raised on every assignment, even when the new value
                // equals the old one.
                if (_ameliRunFile != value)
                {
                    _ameliRunFile = value;
                }
                this.OnPropertyChanged("AmeliRunFile");
            }
        }

        [XmlElement]
        public string VwgPath
        {
            get { return _vwgPath; }
            set
            {
                _vwgPath = value;
                this.OnPropertyChanged("VwgPath");
            }
        }

        [XmlElement]
        public string Platform
        {
            get { return _platform; }
            set
            {
                _platform = value;
                this.OnPropertyChanged("Platform");
            }
        }

        [XmlElement]
        public string Federation
        {
            get { return _federation; }
            set
            {
                _federation = value;
                this.OnPropertyChanged("Federation");
            }
        }
        
        [XmlElement]
        public bool StartDummy
        {
            get { return _startDummy; }
            set 
            { 
                _startDummy = value;
                this.OnPropertyChanged("StartDummy");
            }
        }

        [XmlIgnore]
        public ObservableCollection<ProjectItemGroup> ProjectItems
        {
            get
            {
                // A new collection and a new root group are built on each read, so _projectGroup
                // tracks only the latest tree. The Entries of the configuration, institution and
                // agent groups hold the collections that are current at the time of the read. Init
                // replaces LaunchConfigurations and Agents, so a tree obtained before Init still
                // points at the old lists.
                var projectItems = new ObservableCollection<ProjectItemGroup>();
                _projectGroup = new ProjectItemGroup
                {
                    Icon = @"Resources\application.png",
                    Name = this.Name,
                    Editor = new EditorParams { EditorName = "Project" },
                };
                projectItems.Add(_projectGroup);
                projectItems.Add(new ProjectItemGroup
                {
                    Icon = @"Resources\folder_go.png",
                    Name = "Run Configurations",
                    Entries = this.LaunchConfigurations
                });
                projectItems.Add( new ProjectItemGroup
                {
                    Icon = @"Resources\plugin.png",
                    Name = "Institutions",
                    Entries = this.ElectronicInstitutions
                });
                projectItems.Add(new ProjectItemGroup
                {
                    Icon = @"Resources\folder_user.png",
                    Name = "Agents",
                    Entries = this.Agents
                });
                // The two movie-script groups use the same editor and differ only in Tag.
                projectItems.Add(new ProjectItemGroup
                {
                    Icon = @"Resources\script.png",
                    Name = "Ameli Movie Script",
                    Editor = new EditorParams { EditorName = "MovieScript", Tag = "Ameli" }
                });
                projectItems.Add(new ProjectItemGroup
                {
                    Icon = @"Resources\script.png",
                    Name = "Vw Movie Script",
                    Editor = new EditorParams { EditorName = "MovieScript", Tag = "Vw" }
                });
                projectItems.Add(new ProjectItemGroup
                {
                    Icon =  @"Resources\controller.png",
                    Name = "Simulator",
                    Editor = new EditorParams { EditorName = "Simulator" }
                });
                return projectItems;
            }
        }

        [XmlElement]
        public string ViewerPath { get; set; }

        [XmlElement]
        public string WebPath { get; set; }
        
        [XmlElement]
        public string TransformationDirectory { get; set; }

        [XmlElement]
        public string ProxyEi { get; set; }

        [XmlElement]
        public string ProxyRole { get; set; }

        [XmlElement]
        public string DefaultLaunchConfiguration
        {
            get { return _defaultLaunchConfiguration; }
            set 
            { 
                _defaultLaunchConfiguration = value;
                OnPropertyChanged("DefaultLaunchConfiguration");
            }
        }

        [XmlElement]
        public UserAccount ChildTestAccount { get; set; }

        [XmlElement]
        public UserAccount MotherTestAccount { get; set; }

        [XmlElement]
        public UserAccount FatherTestAccount { get; set; }

        /// <summary>
        /// Written under the element name "AppearanceManager" in the project file.
        /// </summary>
        [XmlElement("AppearanceManager")]
        public Appearance AppearanceManager { get; set; }

        [XmlElement]
        public string AgentLauncherConfig { get; set; }

        /// <summary>
        /// Serialized into the project file; Init passes these to the connection server and reads
        /// their roles.
        /// </summary>
        [XmlArray]
        public ObservableCollection<ElectronicInstitution> ElectronicInstitutions { get; set; }

        [XmlArray]
        public ObservableCollection<AvatarData> Avatars { get; set; }
        
        [XmlArray]
        public ObservableCollection<ServerData> Servers { get; set; }

        /// <summary>
        /// Not stored in the project file and not created by the constructor. It stays null until
        /// Init has read the Environments folder, so GetEnvironment needs an initialized project.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<Environment> Environments { get; set; }

        /// <summary>
        /// Rebuilt by Init from the *.xml files in the Config folder rather than read from the
        /// project file.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<LaunchConfiguration> LaunchConfigurations { get; set; }

        /// <summary>
        /// The setter hands the new value to LaunchManager. LaunchManager is only created in Init,
        /// so assigning this property requires Init to have run first.
        /// </summary>
        [XmlIgnore]
        public LaunchConfiguration ActiveLaunchConfiguration
        {
            get { return _activeLaunchConfiguration; }
            set 
            { 
                _activeLaunchConfiguration = value;
                LaunchManager.LoadConfiguration(_activeLaunchConfiguration);
                OnPropertyChanged("ActiveLaunchConfiguration");
            }
        }

        [XmlIgnore]
        public LaunchManager LaunchManager { get; set; }

        [XmlIgnore]
        public ObservableCollection<ViAgent> Agents { get; set; }
        
        /// <summary>
        /// Serialized with the project and reconciled against the institutions' roles in Init.
        /// </summary>
        [XmlArray]
        public ObservableCollection<ViAgentRole> Roles { get; set; }

        [XmlIgnore]
        public string FileName { get; set; }
        
        [XmlIgnore]
        public static string ActiveProjectDirectory { get; set; }
        
        /// <summary>
        /// Needs FileName to be set; for a project file "C:\p\demo.exo" it yields "C:\p/ameli.xml".
        /// </summary>
        [XmlIgnore]
        public string AmeliPlatformFile { get { return PlatformFileBeside(FileName); } }

        private static string PlatformFileBeside(string projectFile)
        {
            // Path.GetFullPath resolves a relative project path against the process's current
            // directory before the folder is taken.
            return Path.GetDirectoryName(Path.GetFullPath(projectFile)) + "/ameli.xml";
        }


        /// <summary>
        /// A common logger instance
        /// </summary>
        static readonly Logger Log = LogManager.GetCurrentClassLogger();
        
        #endregion

        #region Constructors

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. Environments are not created here;
        /// Init builds them from the project's folder.
        /// </summary>
        public ZalmetroProject()
        {
            // Every construction replaces the static, so creating a scratch instance also changes
            // ActiveProject.
            ActiveProject = this;
            // Creating every collection and account here means a brand-new project serializes as
            // empty lists. Init can also iterate Avatars, Roles and ElectronicInstitutions without
            // null checks.
            this.Agents = new ObservableCollection<ViAgent>();
            this.Roles = new ObservableCollection<ViAgentRole>();
            this.LaunchConfigurations = new ObservableCollection<LaunchConfiguration>();
            this.ElectronicInstitutions = new ObservableCollection<ElectronicInstitution>();
            this.Avatars = new ObservableCollection<AvatarData>();
            this.Servers = new ObservableCollection<ServerData>();
            this.ChildTestAccount = new UserAccount();
            this.MotherTestAccount = new UserAccount();
            this.FatherTestAccount = new UserAccount();
            this.AppearanceManager = new Appearance();
        }
        #endregion

        /// <summary>
        /// This method loads associalted physical file contents load into memory.
        /// </summary>
        private void Init()
        {
            // Created first because assigning ActiveLaunchConfiguration further down calls into
            // it.
            this.LaunchManager = new LaunchManager();

            // Init connection
            DirectoryInfo scriptsDir = this.GetProjectDirectory(ProjectDirectory.Scripts);
            // The institutions are passed as a ToArray copy, so institutions added to the project
            // later are not part of what the server was given here.
            CausalConnectionServer.Init(Settings.Default.SenderHost, 
                                        Settings.Default.SenderPort,
                                        this.ElectronicInstitutions.ToArray(),
                                        this.Platform,
                                        this.Federation,
                                        Path.Combine(scriptsDir.FullName, "Ameli.xml"),
                                        Path.Combine(scriptsDir.FullName, "Vw.xml"));
            

            // Load LaunchConfigurations
            this.LaunchConfigurations = new ObservableCollection<LaunchConfiguration>();
            DirectoryInfo configsDir = this.GetProjectDirectory(ProjectDirectory.Config);
            // A file that fails to deserialize throws out of Init; Load catches it and returns
            // null.
            foreach (FileInfo file in configsDir.GetFiles("*.xml"))
                this.LaunchConfigurations.Add(this.LoadConfigFile(file.FullName));
            // If no loaded configuration has the stored name, FirstOrDefault gives null and that
            // null is what becomes active.
            if (this.DefaultLaunchConfiguration != null && this.DefaultLaunchConfiguration != string.Empty)
                this.ActiveLaunchConfiguration =
                    this.LaunchConfigurations.FirstOrDefault(w => w.Name == this.DefaultLaunchConfiguration);

            // Load agents
            this.Agents = new ObservableCollection<ViAgent>();
            DirectoryInfo agentsDir = this.GetProjectDirectory(ProjectDirectory.Agents);
            foreach (FileInfo file in agentsDir.GetFiles("*.xml"))
            {
                var agent = this.LoadAgentFile(file.FullName);
                // Forwarded as "Agent.<property>" so listeners on the project can tell agent
                // changes from project changes.
                agent.PropertyChanged += (sender, e) => OnProjectPropertyChanged("Agent", e.PropertyName);

                this.Agents.Add(agent);
            }

            // Load test vVEs
            this.Environments = new ObservableCollection<Environment>();
            DirectoryInfo vveDir = this.GetProjectDirectory(ProjectDirectory.Environments);
            foreach (FileInfo file in vveDir.GetFiles("*.xml"))
            {
                // Environment FileName is the bare file name, not the full path, and
                // GetEnvironment matches on exactly that value.
                using (FileStream inFile = new FileStream(file.FullName, FileMode.Open))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Environment));
                    var environment = (Environment)ser.Deserialize(inFile);
                    environment.FileName = file.Name;
                    inFile.Close();
                    this.Environments.Add(environment);
                }
            }

            // add notify events on avatar
            foreach (var avatar in this.Avatars)
                avatar.PropertyChanged += (sender, e) => OnProjectPropertyChanged("Avatar", e.PropertyName);

            // Update roles
            foreach (var institution in this.ElectronicInstitutions)
                foreach (var eirole in institution.Roles)
                {
                    // Role ids are matched across all institutions, so a role id that appears in a
                    // second institution finds the entry made for the first one.
                    ViAgentRole role = this.Roles.FirstOrDefault(w => w.Id == eirole.Id);
                    if (role == null)
                        this.Roles.Add(new ViAgentRole { Id = eirole.Id, Role = eirole, ElectronicInstitution = institution});
                    else
                    {
                        // For stored roles, the links are rebuilt from the saved institution and
                        // role ids. First throws if either id no longer exists, which aborts Init.
                        role.ElectronicInstitution = this.ElectronicInstitutions.First(w => w.Id == role.ElectronicInstitutionId);
                        role.Role = role.ElectronicInstitution.Roles.First(w => w.Id == role.RoleId);
                    }
                }
            foreach (var role in this.Roles)
            {
                // Parents are matched by reference against the Role objects linked above, so this
                // pass must come after that loop has finished.
                if (role.Role.Parent != null)
                    role.Parent = this.Roles.First(w => w.Role == role.Role.Parent);
            }

            // Update mother / father agents
            foreach (var agent in this.Agents)
            {
                // -1 means no parent. Any other id must belong to a loaded agent, or First throws
                // and Load returns null.
                if (agent.MotherId != -1)
                    agent.Mother = this.Agents.First(w => w.Id == agent.MotherId);
                if (agent.FatherId != -1)
                    agent.Father = this.Agents.First(w => w.Id == agent.FatherId);
            }
        }
        #region Project manipulation methods
        /// <summary>
        /// Writes a blank project and then reloads it, so the returned instance has gone through
        /// Init and has its folders and LaunchManager. If the reload fails, Load returns null and
        /// so does this method.
        /// </summary>
        public static ZalmetroProject Create(string fileName)
        {
            ZalmetroProject project = new ZalmetroProject();

            // paste project extension if missing.
            if (!fileName.EndsWith(".exo"))
                fileName = fileName + ".exo";

            project.FileName = fileName;
            project.Save(fileName);
            return ZalmetroProject.Load(project.FileName);
        }

        /// <summary>
        /// This method loads a zalmetro project file and all of its associated physical items as well.
        /// </summary>
        /// <param name="fileName">Project file name</param>
        /// <returns></returns>
        public static ZalmetroProject Load(string fileName)
        {
            // Every failure, including a missing file, is logged and turned into a null result
            // instead of being thrown.
            try
            {
                if (!File.Exists(fileName))
                    throw new FileNotFoundException(string.Format("Project file '{0}' not found!", fileName), fileName);
                
                // load and deserialize project file.
                ZalmetroProject.ActiveProjectDirectory = Path.GetDirectoryName(fileName);
                ElectronicInstitution.ActiveDirectory = 
                    Path.GetDirectoryName(fileName);
                
                using (FileStream inFile = new FileStream(fileName, FileMode.Open))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(ZalmetroProject));
                    var project = (ZalmetroProject)ser.Deserialize(inFile);
                    project.FileName = fileName;
                    // Init runs while the project file stream is still open; the stream is closed
                    // only after Init returns.
                    project.Init();
                    inFile.Close();
                    return project;
                }
            }
            catch (Exception e)
            {
                // The log entry carries the exception together with the message obtained from
                // MostInnerException.
                ZalmetroProject.Log.ErrorException(e, "Unable to open project: {0}",
                    e.MostInnerException().Message);
            }
            return null;
        }

        /// <summary>
        /// With no argument, the project's current FileName is used. An ArgumentNullException is
        /// thrown only when that is empty too.
        /// </summary>
        public bool Save(string fileName = null)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = this.FileName;
                if (string.IsNullOrEmpty(fileName))
                    throw new ArgumentNullException("fileName", "File name must be specified");
            }

            // paste project extension if missing.
            if (!fileName.EndsWith(".exo"))
                fileName = fileName + ".exo";
            
            
            // Errors while writing the project file propagate to the caller. Only the
            // platform-file step below turns failures into a false result, and by then the .exo
            // file has already been written.
            TextWriter textWriter = new StreamWriter(fileName);
            XmlSerializer ser = new XmlSerializer(typeof(ZalmetroProject));
            ser.Serialize(textWriter, this);
            textWriter.Close();

            // Save ameli platform file as well
            try
            {
                // Builds root/platform, root/federation and one root/institution element holding
                // name and path for each institution. This document is the input to the XSLT.
                XmlDocument doc = new XmlDocument();
                XmlNode root = doc.AppendChild(doc.CreateElement("root"));
                XmlNode node;
                node = root.AppendChild(doc.CreateElement("platform"));
                node.InnerText = this.Platform;
                node = root.AppendChild(doc.CreateElement("federation"));
                node.InnerText = this.Federation;
                foreach (var ei in this.ElectronicInstitutions)
                {
                    XmlNode institution = root.AppendChild(doc.CreateElement("institution"));
                    node = institution.AppendChild(doc.CreateElement("name"));
                    node.InnerText = ei.Name;
                    node = institution.AppendChild(doc.CreateElement("path"));
                    node.InnerText = ei.FullPath;
                }
                // The target is derived from the fileName being saved, not from FileName, so "Save
                // As" writes ameli.xml into the new folder.
                FileInfo file = new FileInfo(PlatformFileBeside(fileName));
                using (var writer = file.CreateText())
                {
                    XslCompiledTransform transform = new XslCompiledTransform();
                    // The stylesheet is looked up beside the running executable, not in the
                    // project folder.
                    transform.Load(this.GetApplicationItem(@"Transformations/AmeliPlatform.xslt"));
                    var argsList = new XsltArgumentList();
                    argsList.AddParam("startDummy", string.Empty, this.StartDummy);
                    // A null launcher setting is passed as an empty string, so the parameter
                    // always has a value.
                    argsList.AddParam("agentLauncher", string.Empty, this.AgentLauncherConfig ?? string.Empty);
                    transform.Transform(doc, argsList, writer);
                    writer.Close();
                }
            }
            catch (Exception)
            {
                return false;
            }

            // Updated only after both files are written, so a save to a new name that returns
            // false leaves FileName unchanged.
            this.FileName = fileName;

            return true;
        }

        /// <summary>
        /// Creates a placeholder avatar with no server assigned (-1). The Id is one above the
        /// current maximum, or 0 when the list is empty; for example, ids 0 and 3 give 4.
        /// </summary>
        public void AddAvatar()
        {
            AvatarData avatar = new AvatarData()
            {
                UserName = "<username>",
                Password = "<password>",
                Server = -1,
                Id = this.Avatars.Count > 0 ? this.Avatars.Max(w => w.Id) + 1 : 0
            };
            AddAvatar(avatar);
        }

        public void AddAvatar(AvatarData avatar)
        {
            this.Avatars.Add(avatar);

            // add notify events on avatar
            avatar.PropertyChanged += (sender, e) => OnProjectPropertyChanged("Avatar", e.PropertyName);
        }

        public void RemoveAvatar(AvatarData avatar)
        {
            this.Avatars.Remove(avatar);
        }

        /// <summary>
        /// Uses the same id rule as avatars: 0 for the first server, and max+1 after that.
        /// </summary>
        public void AddServer()
        {
            ServerData server = new ServerData
            {
                Name = "<new>",
                Type = ServerType.Viewer,
                Id = this.Servers.Count > 0 ? this.Servers.Max(w => w.Id) + 1 : 0
            };
            this.Servers.Add(server);
        }

        public void RemoveServer(ServerData server)
        {
            // Avatars that point at the removed server are reset to -1 first, so no avatar keeps
            // an id that no longer has a server.
            foreach (var avatar in this.Avatars.Where(w => w.Server == server.Id))
            {
                avatar.Server = -1;
            }
            this.Servers.Remove(server);
        }

        /// <summary>
        /// Adds an existing Electronic institution from the specified path to the virtual environment.
        /// </summary>
        /// <param name="path">Existing Electronic Insitution path.</param>
        public ElectronicInstitution AddElectronicInstitution(string path)
        {
            // The institution file is copied into the Ei folder under its original name. File.Copy
            // throws if that name already exists there, which is logged and gives null.
            try
            {
                var dir = this.GetProjectDirectory(ProjectDirectory.Ei);
                string newPath = Path.Combine(dir.FullName, Path.GetFileName(path));
                File.Copy(path, newPath);
                ElectronicInstitution ei = new ElectronicInstitution(newPath);
                this.ElectronicInstitutions.Add(ei);
                // The Id is assigned after Add, so Max also sees the new institution's own current
                // Id. A lone first institution gets 0.
                ei.Id = this.ElectronicInstitutions.Count > 1 ? this.ElectronicInstitutions.Max(w => w.Id) + 1 : 0;
                ZalmetroProject.Log.Info("Electronic Instituion was copied to the project directory");
                return ei;
            }
            catch (Exception e)
            {
                ZalmetroProject.Log.Error("Error adding institution to the solution: " + e.Message);
            }
            return null;
        }

        /// <summary>
        /// This method created a new Virtual Institutional Agent (VIAgent) in the current project.
        /// </summary>
        /// <param name="name">If no parameter is specified a name is generated automatically.</param>
        /// <returns>A new VIAgent object</returns>
        public ViAgent CreateAgent(string name = null)
        {
            // Picks the first free generated name; with agent_0 and agent_1 taken, the loop stops
            // at i=2 and gives "agent_2".
            if (string.IsNullOrEmpty(name))
            {
                int i = 0;
                while (this.Agents.Any(w => w.Name == "agent_" + i))
                    i++;
                name = "agent_" + i;
            }
            ViAgent agent = new ViAgent
            {
                Name = name,
            };
            // Agent ids start at 1, unlike avatar and server ids, which start at 0; otherwise the
            // new id is the current maximum plus one.
            if (this.Agents.Count > 0)
                agent.Id = this.Agents.Max(w => w.Id) + 1;
            else
                agent.Id = 1;
            agent.PropertyChanged += (sender, e) => OnProjectPropertyChanged("Agent", e.PropertyName);
            this.Agents.Add(agent);
            // The new agent is written to the Agents folder right away, so it is loaded again by
            // the next Init.
            agent.Save(this.GetProjectDirectory(ProjectDirectory.Agents).FullName);
            return agent;
        }

        public void DeleteAgent(ViAgent agent)
        {
            // The agent stays in the list unless Delete reports success.
            if (agent.Delete())
                this.Agents.Remove(agent);
        }

        public void CreateLaunchConfiguation(string name = "<new>")
        {
            // Added only in memory; duplicate names, such as several "<new>" entries, are not
            // checked.
            this.LaunchConfigurations.Add(new LaunchConfiguration { Name = name });
        }

        public void DeleteLaunchConfiguration(LaunchConfiguration config)
        {
            // GetProjectItem returns null when the configuration was never saved, so a
            // configuration still held only in memory is just removed from the list.
            var item = this.GetProjectItem(ProjectDirectory.Config, config.Name + ".xml");
            if (item == null || config.Delete(item.FullName))
                this.LaunchConfigurations.Remove(config);
        }
        
        public void LoadAgentMemory()
        {
        }
        #endregion

        #region Event methods
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062",
            Justification = "Caller is required to ensure that the parameter is not null.")]
        [Localizable(false)]
        protected void OnPropertyChanged(string name)
        {
            // Skips raising when nothing has subscribed.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        protected void OnProjectPropertyChanged(string category, string name)
        {
            if (this.PropertyChanged != null)
            {
                // Produces names like "Agent.Name" or "Avatar.Password" from the category and the
                // child's property name.
                this.PropertyChanged(this, new PropertyChangedEventArgs(category + "." + name));
            }
        }
        #endregion
        #region Load, save helper methods
        private Script LoadScriptFile(string filePath)
        {
            // A missing file yields an empty Script that already carries its path, so it can later
            // be saved to that location.
            if (!File.Exists(filePath))
                return new Script { FileName = filePath };

            using (FileStream inFile = new FileStream(filePath, FileMode.Open))
            {
                XmlSerializer ser = new XmlSerializer(typeof(Script));
                var script = (Script)ser.Deserialize(inFile);
                inFile.Close();
                script.FileName = filePath;
                return script;
            }
        }

        private LaunchConfiguration LoadConfigFile(string filePath)
        {
            using (FileStream inFile = new FileStream(filePath, FileMode.Open))
            {
                XmlSerializer ser = new XmlSerializer(typeof(LaunchConfiguration));
                // The configuration does not get a file name; DeleteLaunchConfiguration rebuilds
                // its path from Name plus ".xml".
                var config = (LaunchConfiguration)ser.Deserialize(inFile);
                inFile.Close();
                return config;
            }
        }

        private ViAgent LoadAgentFile(string filePath)
        {
            using (FileStream inFile = new FileStream(filePath, FileMode.Open))
            {
                XmlSerializer ser = new XmlSerializer(typeof(ViAgent));
                var agent = (ViAgent)ser.Deserialize(inFile);
                // Agents keep their full file path, unlike environments, which keep only the file
                // name.
                agent.FileName = filePath;
                inFile.Close();
                return agent;
            }
        }
        #endregion 
        #region Misc
        public DirectoryInfo GetProjectDirectory(ProjectDirectory category)
        {
            // Requires ActiveProjectDirectory, which Load sets. A missing subfolder is created, so
            // callers always receive a directory that exists.
            string fullName = Path.Combine(ZalmetroProject.ActiveProjectDirectory, category.ToString());
            if (!Directory.Exists(fullName))
                Directory.CreateDirectory(fullName);

            return new DirectoryInfo(fullName);
        }

        public FileInfo GetProjectItem(ProjectDirectory category, string fileName)
        {
            DirectoryInfo projectDir = this.GetProjectDirectory(category);
            // The file name is used as a GetFiles search pattern. The result is null when no such
            // file exists in the folder.
            return projectDir.GetFiles(fileName).FirstOrDefault();
        }

        public string GetApplicationItem(string fileName)
        {
            // Resolved against the folder of the running assembly, which is where Save finds its
            // XSLT.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), fileName);
        }


        /// <summary>
        /// This lookup and the ones after it up to GetRole use First, so an unknown key throws
        /// InvalidOperationException.
        /// </summary>
        public Environment GetEnvironment(string path)
        {
            return this.Environments.First(w => w.FileName == path);
        }

        public AvatarData GetAvatar(int id)
        {
            return this.Avatars.First(w => w.Id == id);
        }

        public ViAgent GetAgent(int id)
        {
            return this.Agents.First(w => w.Id == id);
        }
        
        public LaunchConfiguration GetLaunchConfiguration(string name)
        {
            return this.LaunchConfigurations.First(w => w.Name == name);
        }

        public ViAgentRole GetRole(string id)
        {
            return this.Roles.First(w => w.Id == id);
        }

        public ServerData GetServer(string serverName)
        {
            // Unlike the lookups above, an unknown server name gives null instead of throwing.
            return this.Servers.FirstOrDefault(w => w.Name == serverName);
        }

        #endregion

    }
}
