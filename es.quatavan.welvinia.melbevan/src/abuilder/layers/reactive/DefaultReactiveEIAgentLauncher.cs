/*
 * Launches reactive agents for an electronic institution from two specifications. configure parses
 * command-line style arguments, loads the institution model with the XML formatter, merges the
 * agent builder project, and records the agents the arguments request. After setUp supplies the
 * profile, start shows or hides the editor frame and enters each recorded agent. Entering an agent
 * finds the generator whose initial role matches, rebuilds a ReactiveAgentConfig from its main
 * task, launched subtasks and scenes, swaps in the caller's property values, and runs the agent's
 * init on its own thread.
 */
using System;
using org.apache.log4j;
using org.jdom.input;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive
{
  /// <summary>
  /// Expected call order is configure, then setUp, then start, because entering an agent reads the
  /// loaded project, the institution model and the profile's helper.
  /// </summary>
  public class DefaultReactiveEIAgentLauncher : java.lang.Object, EInstitutionService, Configurable
  {
    /// <summary>
    /// Each flag is matched with StartsWith, and its value is read from one character past the
    /// flag, so "-ei inst.xml" yields "inst.xml".
    /// </summary>
    public const string EI = "-ei";
    
    public const string PROJECT = "-project";
    
    public const string GUI = "-gui";
    
    public const string AGENT = "-agent";
    
    /// <summary>
    /// Set by setUp and cleared by reset; start does nothing while it is null.
    /// </summary>
    protected internal EInstitutionProfile profile = null;
    
    protected internal Logger logger;
    
    /// <summary>
    /// Agent name mapped to a two-element array of initial role and monitoring text, filled by
    /// configure and read by start; a repeated name keeps only its last entry.
    /// </summary>
    protected internal java.util.Hashtable agents = new java.util.Hashtable();
    
    protected internal bool gui = false;
    
    /// <summary>
    /// Created lazily by start when gui is set, and hidden and dropped by start without gui, stop
    /// and reset.
    /// </summary>
    protected internal javax.swing.JFrame launcherGui = null;
    
    protected internal es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eInstitution = null;
    
    /// <summary>
    /// Merged project whose agent generators are searched by initial role in
    /// getReactiveEIAgentConfig and listed by getReactiveRoles.
    /// </summary>
    protected internal ProjectGenerator abuilderProject = null;
    
    public virtual Exception enterAgent(string agentName, string agentRole, bool monitoring)
    {
      return this.enterAgent(agentName, agentRole, monitoring, null);
    }
    
    /// <summary>
    /// Edited properties, when given, are used as they are; otherwise the role's configured
    /// defaults are copied in, so the agent always starts from some property set when the role
    /// exists.
    /// </summary>
    public virtual Exception enterAgent(string agentName, string agentRole, bool monitoring, java.util.List editedProperties)
    {
      ReactiveEIAgentProperties agentProperties = new ReactiveEIAgentProperties(agentName, agentRole, monitoring);
      if (editedProperties != null)
      {
        agentProperties.getProperties().addAll(editedProperties);
      }
      else
      {
        java.util.List roleProperties = this.getAgentProperties(agentRole);
        if (roleProperties != null)
          agentProperties.getProperties().addAll(roleProperties);
      }
      return this.enterAgent(agentProperties);
    }
    
    /// <summary>
    /// Returns fresh PropertyImpl copies of the role's configured properties, so callers can edit
    /// them without touching the config; null when no generator has this initial role.
    /// </summary>
    public virtual java.util.List getAgentProperties(string agentRole)
    {
      ReactiveAgentConfig eiAgentConfig = this.getReactiveEIAgentConfig(agentRole);
      if (eiAgentConfig == null)
        return null;
      java.util.List agentProperties = eiAgentConfig.getAgentProperties();
      java.util.ArrayList bufferList = new java.util.ArrayList();
      for (int index = 0; index < agentProperties.size(); ++index)
      {
        Property property = (Property) agentProperties.get(index);
        ((java.util.List) bufferList).add(new PropertyImpl(property));
      }
      return bufferList;
    }
    
    /// <summary>
    /// Returns null both on success and when the role is unknown (only logged); an exception is
    /// returned only when the launch thread fails to start. Failures inside the agent's init happen
    /// later on that thread and are only logged.
    /// </summary>
    public virtual Exception enterAgent(ReactiveEIAgentProperties agentProperties)
    {
      if (this.logger.isDebugEnabled())
        this.logger.debug("Launching agent: " + agentProperties);
      string initialRoleName = agentProperties.getInitialRoleName();
      ReactiveAgentConfig eiAgentConfig = this.getReactiveEIAgentConfig(initialRoleName);
      if (eiAgentConfig != null)
      {
        java.util.List properties = agentProperties.getProperties();
        // When the request carries no property list, the role defaults are taken, so the
        // replacement below has values for every configured name.
        if (properties == null)
          properties = this.getAgentProperties(initialRoleName);
        if (properties != null)
        {
          // For each supplied property, every config property with the same name is removed and
          // the supplied one inserted at the iterator's position, so it keeps its place in the
          // list; supplied names the config lacks are ignored.
          for (int index = 0; index < properties.size(); ++index)
          {
            Property property = (Property) properties.get(index);
            java.util.List agentProperties1 = eiAgentConfig.getAgentProperties();
            java.util.ListIterator iterator = agentProperties1.listIterator();
            while (iterator.hasNext())
            {
              Property configProperty = (Property) iterator.next();
              if (property.getName().Equals((object) configProperty.getName()))
              {
                iterator.remove();
                iterator.add(property);
              }
            }
          }
        }
        // Requires setUp to have supplied the profile, since its helper is passed to the agent.
        ReactiveEIAgent reactiveEiAgent = new ReactiveEIAgent(agentProperties.getName(), this.profile.buildHelper(), eiAgentConfig);
        reactiveEiAgent.setMonitoring(agentProperties.isMonitoring());
        try
        {
          // The agent's init runs on a separate thread, so this method returns without waiting for
          // the agent to come up.
          new DefaultReactiveEIAgentLauncher.AgentLaunchThread(this, reactiveEiAgent).start();
        }
        catch (Exception ex)
        {
          return ex;
        }
        return null;
      }
      if (this.logger.isEnabledFor(Level.ERROR))
        this.logger.error("Agent role " + initialRoleName + " not found.");
      return null;
    }
    
    /// <summary>
    /// Each call builds a new config from the first generator whose initial role equals the
    /// argument; a null role or no match gives null, as does a scene that buildReactiveAgentConfig
    /// cannot resolve.
    /// </summary>
    public virtual ReactiveAgentConfig getReactiveEIAgentConfig(string role)
    {
      if (role != null)
      {
        for (int index = 0; index < this.abuilderProject.getAgents().size(); ++index)
        {
          EIAgentGenerator agent = (EIAgentGenerator) this.abuilderProject.getAgents().get(index);
          if (role.Equals((object) agent.getInitRole()))
            return this.buildReactiveAgentConfig(agent);
        }
      }
      return null;
    }
    
    /// <summary>
    /// Builds five tables keyed by class name: task properties, task modelled actions, scene
    /// properties, scene flow charts and scene types. A later task or scene with the same class
    /// name overwrites the earlier entry. java.util.Hashtable rejects null keys and values, so a
    /// null class name or flow chart throws here.
    /// </summary>
    protected internal virtual ReactiveAgentConfig buildReactiveAgentConfig(EIAgentGenerator aGenerator)
    {
      string initRole = aGenerator.getInitRole();
      java.util.List properties1 = this.buildCopyOfProperties(aGenerator.getCustomProperties());
      TaskGenerator mainTask = aGenerator.getMainTask();
      string className1 = mainTask.getClassName();
      java.util.Hashtable hashtable1 = new java.util.Hashtable();
      java.util.Hashtable hashtable2 = new java.util.Hashtable();
      java.util.Iterator iterator1 = this.getAgentTasks(mainTask).iterator();
      while (iterator1.hasNext())
      {
        TaskGenerator taskGenerator = (TaskGenerator) iterator1.next();
        string className2 = taskGenerator.getClassName();
        java.util.List properties2 = this.buildCopyOfProperties(taskGenerator.getCustomProperties());
        ((java.util.Map) hashtable1).put(className2, properties2);
        java.util.ArrayList arrayList = new java.util.ArrayList(0);
        java.util.Iterator iterator2 = taskGenerator.getTaskActions().iterator();
        while (iterator2.hasNext())
        {
          TaskActionGenerator taskActionGenerator = (TaskActionGenerator) iterator2.next();
          es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.TaskAction modelledAction = taskActionGenerator.getModelledAction();
          // Actions without a modelled action are left out, so a task's action list may be shorter
          // than its generator's.
          if (modelledAction != null)
            ((java.util.List) arrayList).add(modelledAction);
        }
        ((java.util.Map) hashtable2).put(className2, arrayList);
      }
      java.util.Hashtable hashtable3 = new java.util.Hashtable();
      java.util.Hashtable hashtable4 = new java.util.Hashtable();
      java.util.Hashtable hashtable5 = new java.util.Hashtable();
      java.util.Iterator iterator3 = this.getAgentScenes(mainTask).iterator();
      while (iterator3.hasNext())
      {
        SceneGenerator sceneGenerator = (SceneGenerator) iterator3.next();
        string className2 = sceneGenerator.getClassName();
        java.util.List properties2 = this.buildCopyOfProperties(sceneGenerator.getCustomProperties());
        ((java.util.Map) hashtable3).put(className2, properties2);
        SceneActionsFlowChart flowChart = sceneGenerator.getFlowChart();
        ((java.util.Map) hashtable4).put(className2, flowChart);
        string name = sceneGenerator.getName();
        SceneType sceneType = this.eInstitution.getSceneType(name);
        // Scene types are looked up by scene name in the loaded institution; one unresolvable
        // scene makes the whole config null, and enterAgent then reports the role as not found.
        if (name != null && sceneType != null)
        {
          ((java.util.Map) hashtable5).put(className2, sceneType);
        }
        else
        {
          if (this.logger.isEnabledFor(Level.ERROR))
            this.logger.error("It can't obtain the agent '" + aGenerator + "' because the scene type '" + name + "' isn't present in the eInstitution '" + this.eInstitution.getName() + "'.");
          return null;
        }
      }
      return new ReactiveAgentConfig(initRole, properties1, className1, this.eInstitution, hashtable1, hashtable2, hashtable3, hashtable4, hashtable5);
    }
    
    /// <summary>
    /// Copies each property into a new PropertyImpl while holding the list's monitor, so code that
    /// also synchronizes on the list cannot change it during the copy. Null or empty input gives a
    /// new empty list, e.g. three properties give a new list of three copies.
    /// </summary>
    public virtual java.util.List buildCopyOfProperties(java.util.List properties)
    {
      if (properties != null && !properties.isEmpty())
      {
        lock (properties)
        {
          int size = properties.size();
          java.util.ArrayList arrayList = new java.util.ArrayList(size);
          for (int index = 0; index < size; ++index)
          {
            Property property = (Property) properties.get(index);
            ((java.util.List) arrayList).add(new PropertyImpl(property));
          }
          return arrayList;
        }
      }
      else
        return new java.util.ArrayList(0);
    }
    
    /// <summary>
    /// The main task plus every task it launches directly or indirectly; the set holds each task
    /// once.
    /// </summary>
    protected internal virtual java.util.HashSet getAgentTasks(TaskGenerator mainTask)
    {
      java.util.HashSet hashSet = new java.util.HashSet(1);
      ((java.util.Set) hashSet).add(mainTask);
      java.util.Iterator iterator = this.getSubTasks(mainTask).iterator();
      while (iterator.hasNext())
        ((java.util.Set) hashSet).add(iterator.next());
      return hashSet;
    }
    
    /// <summary>
    /// Collects scene generators launched by this task's LaunchScenePerfAction actions, then adds
    /// those of every subtask; the set removes scenes reached through several tasks.
    /// </summary>
    protected internal virtual java.util.HashSet getAgentScenes(TaskGenerator task)
    {
      java.util.HashSet hashSet = new java.util.HashSet(0);
      java.util.Iterator iterator = task.getTaskActions().iterator();
      while (iterator.hasNext())
      {
        TaskActionGenerator taskActionGenerator = (TaskActionGenerator) iterator.next();
        if (taskActionGenerator.getAction() is LaunchScenePerfAction)
        {
          LaunchScenePerfAction action = (LaunchScenePerfAction) taskActionGenerator.getAction();
          ((java.util.Set) hashSet).add(action.getGenerator());
        }
      }
      java.util.Iterator iterator1 = this.getSubTasks(task).iterator();
      while (iterator1.hasNext())
      {
        java.util.Iterator iterator2 = this.getAgentScenes((TaskGenerator) iterator1.next()).iterator();
        while (iterator2.hasNext())
          ((java.util.Set) hashSet).add(iterator2.next());
      }
      return hashSet;
    }
    
    /// <summary>
    /// Follows LaunchTaskAction actions recursively, so the result holds every task reachable from
    /// this one, not only direct children.
    /// </summary>
    protected internal virtual java.util.HashSet getSubTasks(TaskGenerator task)
    {
      java.util.HashSet hashSet = new java.util.HashSet(0);
      java.util.Iterator iterator = task.getTaskActions().iterator();
      while (iterator.hasNext())
      {
        TaskActionGenerator taskActionGenerator = (TaskActionGenerator) iterator.next();
        if (taskActionGenerator.getAction() is es.quatavan.welvinia.melbevan.abuilder.generators.performance.LaunchTaskAction)
        {
          TaskGenerator generator = ((es.quatavan.welvinia.melbevan.abuilder.generators.performance.LaunchTaskAction) taskActionGenerator.getAction()).getGenerator();
          ((java.util.Set) hashSet).add(generator);
          java.util.Iterator iterator1 = this.getSubTasks(generator).iterator();
          while (iterator1.hasNext())
            ((java.util.Set) hashSet).add(iterator1.next());
        }
      }
      return hashSet;
    }
    
    public DefaultReactiveEIAgentLauncher()
    {
      // start later replaces this logger with one looked up by class name.
      this.logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
    }
    
    /// <summary>
    /// Returns true only when both "-ei" and "-project" are present and both files load; each
    /// missing or failed part is logged as fatal. Null, blank and unknown arguments are skipped,
    /// and a repeated flag keeps its last value.
    /// </summary>
    public virtual bool configure(string[] args)
    {
      string _eInstitution = null;
      string _project = null;
      if (args == null)
        return false;
      for (int index1 = 0; index1 < args.Length; ++index1)
      {
        if (args[index1] != null)
        {
          args[index1] = args[index1].Trim();
          if (!args[index1].Equals(""))
          {
            if (args[index1].StartsWith(DefaultReactiveEIAgentLauncher.EI, StringComparison.Ordinal))
            {
              int index2 = DefaultReactiveEIAgentLauncher.EI.Length + 1;
              _eInstitution = args[index1].Substring(index2).Trim();
            }
            else if (args[index1].StartsWith(DefaultReactiveEIAgentLauncher.PROJECT, StringComparison.Ordinal))
            {
              int index2 = DefaultReactiveEIAgentLauncher.PROJECT.Length + 1;
              _project = args[index1].Substring(index2).Trim();
            }
            else if (args[index1].StartsWith(DefaultReactiveEIAgentLauncher.GUI, StringComparison.Ordinal))
              this.gui = true;
            else if (args[index1].StartsWith(DefaultReactiveEIAgentLauncher.AGENT, StringComparison.Ordinal))
            {
              // Expects "-agent name role [monitoring]": the fields are separated by blanks and
              // monitoring defaults to "false".
              string[] fields = java.lang.String.instancehelper_split(args[index1].Substring(DefaultReactiveEIAgentLauncher.AGENT.Length).Trim(), "\\s+");
              // For "-agent bob buyer true" the fields are bob, buyer and true; "-agent bob buyer"
              // stores monitoring as "false", and a missing role is stored as null.
              string key = fields[0];
              string initialRole = fields.Length > 1 ? fields[1] : null;
              string monitoringText = fields.Length > 2 ? fields[2] : "false";
              string[] strArray = new string[2]{ initialRole, monitoringText };
              ((java.util.Map) this.agents).put(key, strArray);
            }
          }
        }
      }
      if (_eInstitution != null)
      {
        if (_project != null)
        {
          XMLEInstitutionFormatter eInstitutionFormatter = new XMLEInstitutionFormatter(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
          // A null result means the institution file could not be read or parsed, and
          // configuration stops before the project is touched.
          this.eInstitution = eInstitutionFormatter.load(_eInstitution);
          if (this.eInstitution == null)
          {
            if (this.logger.isEnabledFor(Level.FATAL))
              this.logger.fatal("Can't load the EInstitution specification");
            return false;
          }
          try
          {
            SAXBuilder saxBuilder = new SAXBuilder();
            org.jdom.Document document = saxBuilder.build(new java.io.File(_project));
            org.jdom.Element rootElement = document.getRootElement();
            // The root is converted only when its tag is the project tag; otherwise null is passed
            // and the child loop below supplies the project.
            this.abuilderProject = ProjectGeneratorXML.toProjectGenerator(rootElement.getName().Equals(ProjectGeneratorXML.PROJECT_TAG) ? rootElement : null);
            // A project the agent builder saved holds the generator project of each agent type.
            java.util.Iterator agentTypes = rootElement.getChildren().iterator();
            while (agentTypes.hasNext())
            {
              // The first converted child becomes the project if none exists yet; later children's
              // agent generators are appended to it, so roles from every agent type can be found.
              ProjectGenerator typeProject = ProjectGeneratorXML.toProjectGenerator(((org.jdom.Element) agentTypes.next()).getChild(ProjectGeneratorXML.PROJECT_TAG));
              if (this.abuilderProject == null)
                this.abuilderProject = typeProject;
              else if (typeProject != null)
                this.abuilderProject.getAgents().addAll(typeProject.getAgents());
            }
          }
          catch (Exception ex)
          {
            // Any failure while parsing or converting the project file lands here and makes
            // configure return false.
            if (this.logger.isEnabledFor(Level.FATAL))
              this.logger.fatal("Can't load the agent builder project specification", ex);
            return false;
          }
          return true;
        }
      }
      if (this.logger.isEnabledFor(Level.FATAL))
        this.logger.fatal("This launcher needs an EInstitution specification AND an agent builder project to start.\n eInstitution = '" + _eInstitution + "' project = '" + _project + "'.");
      return false;
    }
    
    /// <summary>
    /// Stores the profile that start and enterAgent depend on; nothing is launched here.
    /// </summary>
    public virtual void setUp(EInstitutionProfile profile)
    {
      this.profile = profile;
    }
    
    /// <summary>
    /// Always returns null. Without a profile nothing happens, so calling start before setUp
    /// launches no agents.
    /// </summary>
    public virtual ServiceProfile start()
    {
      if (this.profile != null)
      {
        this.logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this).getName());
        if (this.logger.isDebugEnabled())
          this.logger.debug("Launch the default ReactiveEIAgent Launcher.");
        // The frame is created once and reused on later starts; starting without gui hides and
        // drops an existing frame.
        if (this.gui)
        {
          if (this.launcherGui == null)
            this.launcherGui = ReactiveAgentsEditorPanel.toFrame(this);
          this.launcherGui.pack();
          this.launcherGui.setVisible(true);
        }
        else if (this.launcherGui != null)
        {
          this.launcherGui.setVisible(false);
          this.launcherGui = null;
        }
        java.util.Iterator iterator = this.agents.keySet().iterator();
        while (iterator.hasNext())
        {
          string agentName = (string) iterator.next();
          string[] strArray = (string[]) this.agents.get(agentName);
          string initialRoleName = strArray[0];
          string monitoringText = strArray[1];
          // java.lang.Boolean treats only "true", in any letter case, as true, so any other
          // monitoring text means no monitoring.
          bool monitoring = new java.lang.Boolean(monitoringText).booleanValue();
          // Agents that cannot start are logged and skipped, so one failure does not stop the
          // remaining agents.
          Exception result = this.enterAgent(agentName, initialRoleName, monitoring);
          if (result != null && this.logger.isEnabledFor(Level.FATAL))
            this.logger.fatal(("Can't start the agent: " + agentName), result);
        }
      }
      return null;
    }
    
    public virtual ElectronicInstitution getEInstitutionScheme()
    {
      return this.eInstitution;
    }
    
    /// <summary>
    /// Clears the profile and requested agents and hides the frame, but keeps the loaded
    /// institution and project, so setUp and start can run again without reconfiguring.
    /// </summary>
    public virtual void reset()
    {
      this.profile = null;
      ((java.util.Map) this.agents).clear();
      if (this.launcherGui == null)
        return;
      this.launcherGui.setVisible(false);
      this.launcherGui = null;
    }
    
    /// <summary>
    /// Only hides and drops the frame; agents already running on their threads are not touched.
    /// </summary>
    public virtual void stop()
    {
      if (this.launcherGui == null)
        return;
      this.launcherGui.setVisible(false);
      this.launcherGui = null;
    }
    
    /// <summary>
    /// Sorted, duplicate-free initial roles of all agent generators, read while holding the agents
    /// list's monitor; empty when no project is loaded.
    /// </summary>
    public virtual java.util.TreeSet getReactiveRoles()
    {
      java.util.TreeSet treeSet = new java.util.TreeSet();
      if (this.abuilderProject != null)
      {
        java.util.List agents = this.abuilderProject.getAgents();
        if (agents != null && !agents.isEmpty())
        {
          lock (agents)
          {
            int size = agents.size();
            for (int index = 0; index < size; ++index)
            {
              EIAgentGenerator eiAgentGenerator = (EIAgentGenerator) agents.get(index);
              ((java.util.Set) treeSet).add(eiAgentGenerator.getInitRole());
            }
          }
        }
      }
      return treeSet;
    }
    
    /// <summary>
    /// Runs one agent's init away from the caller's thread and logs, through the launcher's logger,
    /// any exception it throws.
    /// </summary>
    internal sealed class AgentLaunchThread : java.lang.Thread
    {
      internal ReactiveEIAgent agent;
      internal DefaultReactiveEIAgentLauncher launcher;
      
      internal AgentLaunchThread(DefaultReactiveEIAgentLauncher launcher, ReactiveEIAgent agent)
      {
        this.launcher = launcher;
        this.agent = agent;
      }
      
      public override void run()
      {
        try
        {
          this.agent.init();
        }
        catch (Exception ex)
        {
          // When error logging is off, the failure is dropped silently.
          if (!this.launcher.logger.isEnabledFor(Level.ERROR))
            return;
          this.launcher.logger.error("Can't launch the agent '" + this.agent.getName() + "'.", ex);
        }
      }
    }
  }
}
