/*
 * Runs the active project. LoadConfiguration picks the agent launcher from the configuration's
 * server. LaunchInstitution, LaunchViewer and LaunchWebServer start external processes. Start
 * validates the configuration; from Stopped it spawns a thread that creates a TimeKeeper, creates
 * one controller per configured agent through AgentLauncher, and starts each controller on its own
 * thread with that shared clock. Otherwise it restarts the existing clock. Pause, SlowDown,
 * FastForward, SetThinkTime and ChangeTime act on the TimeKeeper and do nothing until it exists.
 * Stop kills the institution process and stops the controllers and the clock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using SLog;
using Zalmetro.Common;
using Zalmetro.ConnectionServer;
using Zalmetro.Controllers;

namespace Zalmetro.Execution
{
    public class LaunchManager
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Volatile because StartSimulation assigns it on its own thread while the control methods
        /// read it from other threads.
        /// </summary>
        private volatile TimeKeeper _timeKeeper;
        private Process _ameliProcess;
        private Process _viewerProcess;
        private Process _webServerProcess;
        private LaunchConfiguration _configuration;

        public LaunchManager()
        {
            RunState = RunStates.Stopped;
            Avatars = new List<AgentController>();
        }

        /// <summary>
        /// Reads the active project on every access, so it follows whichever project is currently
        /// active.
        /// </summary>
        private ZalmetroProject Project { get { return ZalmetroProject.ActiveProject; } }
        public List<AgentController> Avatars { get; private set; }
        public RunStates RunState { get; private set; }
        public IAgentRunner AgentLauncher { get; set; }

        public enum RunStates
        {
            Stopped,
            Running,
            Paused,
        }

        /// <summary>
        /// Always returns true. With a null configuration or an unknown server name, the previous
        /// AgentLauncher is kept.
        /// </summary>
        internal bool LoadConfiguration(LaunchConfiguration configuration)
        {
            _configuration = configuration;
            // The configuration's server picks the launcher: a simulator runs agents without
            // avatars, a virtual world drives the agents' avatars.
            var server = configuration == null ? null : Project.GetServer(configuration.ServerName);
            if (server != null)
                AgentLauncher = server.Type == ServerType.Evt ? new SimulationAgentLauncher(new ControllerProvider()) : new ViAgentLauncher(new ControllerProvider());
            return true;
        }

        /// <summary>
        /// Wraps a process argument in double quotes, escaping inner quotes. For example, a"b
        /// becomes "a\"b", and C:\dir\ becomes "C:\dir\\", so the trailing backslash does not
        /// escape the closing quote. Null or empty gives an empty string, so the argument
        /// disappears.
        /// </summary>
        private static string Quote(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            var escaped = value.Replace("\"", "\\\"");
            if (escaped.EndsWith("\\")) escaped += "\\";
            return "\"" + escaped + "\"";
        }

        public void LaunchInstitution()
        {
            // Warns and returns when there is no active project.
            if (!ZalmetroProject.IsLoaded || ZalmetroProject.ActiveProject.FileName == null)
            {
                Log.Warn("Please load some project!");
                return;
            }
            if (_configuration == null)
            {
                Log.Info("Please select a runtime configuration!");
            }

            var args = ZalmetroProject.ActiveProject.AmeliRunFile;
            var agentLauncherFile = ZalmetroProject.ActiveProject.AgentLauncherConfig;
            try
            {
                if (!string.IsNullOrEmpty(agentLauncherFile))
                {
                    if (!File.Exists(agentLauncherFile))
                    {
                        Log.Error("Agent launcher file '{0}' does not exist!", agentLauncherFile);
                    }
                    else
                    {
                        var doc = new XmlDocument();
                        doc.Load(agentLauncherFile);
                        var os = System.Environment.OSVersion;
                        var platform = os.Platform;
                        var classPathNode = doc.SelectSingleNode("//class-path");
                        if (classPathNode != null)
                        {
                            // The class-path separator is ';' on Windows platforms and ':'
                            // elsewhere.
                            args += platform.Equals(PlatformID.Win32NT) || platform.Equals(PlatformID.Win32Windows) ? ";" : ":";
                            args += classPathNode.InnerText.Trim();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException(ex, "Error creating classpath!: " + ex.Message);
            }

            // AmeliRunFile is the runtime's launcher exe (es.quatavan.welvinia.melbevan.exe), run under Mono.
            var amProcessInfo = new ProcessStartInfo("mono");
            amProcessInfo.Arguments = string.Format("{0} ameli -log4j log4j.properties {1} -event", Quote(ZalmetroProject.ActiveProject.AmeliRunFile), Quote(ZalmetroProject.ActiveProject.AmeliPlatformFile));
            // log4j.properties ships beside the runtime's sample platform, under its launcher's folder.
            amProcessInfo.WorkingDirectory = Path.Combine(Path.GetDirectoryName(ZalmetroProject.ActiveProject.AmeliRunFile), "resources", "samples");
            try
            {
                // On failure the error is logged and _ameliProcess keeps its previous value.
                _ameliProcess = Process.Start(amProcessInfo);
                Log.Info("Institution has been succesfully launched ...");
            }
            catch (Exception ex)
            {
                Log.FatalException(ex, ex.Message);
            }
        }

        public void LaunchViewer(string proxyUri = null)
        {
            if (!ZalmetroProject.IsLoaded || ZalmetroProject.ActiveProject.FileName == null)
            {
                Log.Error("Please load some project!");
                return;
            }
            var project = ZalmetroProject.ActiveProject;
            if (string.IsNullOrEmpty(project.ViewerPath))
            {
                Log.Warn("Cannot launch viewer, please specify path to the viewer!");
                return;
            }
            // An explicit proxyUri takes precedence. Otherwise the URL of the active launch
            // configuration's server is used, provided it is set and the server is not of type
            // Evt.
            var viewerUri = proxyUri;
            if (string.IsNullOrEmpty(proxyUri))
            {
                if (project.ActiveLaunchConfiguration == null)
                {
                    Log.Warn("Please specify active launch configuration!");
                    return;
                }
                var slServer = project.GetServer(project.ActiveLaunchConfiguration.ServerName);
                if (slServer == null || string.IsNullOrEmpty(slServer.Url) || slServer.Type == ServerType.Evt)
                {
                    Log.Warn("Active launch configuration need to specify path to SL server!");
                    return;
                }
                viewerUri = slServer.Url;
            }
            Log.Info("Launching viewer at URL '{0}'", viewerUri);
            var vwProcessInfo = new ProcessStartInfo(project.ViewerPath);
            if (!string.IsNullOrEmpty(viewerUri))
            {
                vwProcessInfo.Arguments = string.Format("--loginuri {0}", Quote(viewerUri));
            }
            try
            {
                _viewerProcess = Process.Start(vwProcessInfo);
                Log.Info("Viewer started ...");
            }
            catch (Exception ex)
            {
                Log.FatalException(ex, ex.Message);
            }
        }

        public void LaunchWebServer()
        {
            if (string.IsNullOrEmpty(ZalmetroProject.ActiveProject.WebPath))
            {
                Log.Error("Please specify a path to the web server!");
                return;
            }
            // Starts xsp with no arguments, in the project's web folder.
            var wsProcessInfo = new ProcessStartInfo("xsp");
            wsProcessInfo.WorkingDirectory = ZalmetroProject.ActiveProject.WebPath;
            try
            {
                _webServerProcess = Process.Start(wsProcessInfo);
                Log.Info("Web Server Started in '{0}'", wsProcessInfo.WorkingDirectory);
            }
            catch (Exception ex)
            {
                Log.ErrorException(ex, ex.Message);
            }
        }

        /// <summary>
        /// Checks run in order: launcher, configuration, configuration validity, environment
        /// validity, then server existence. Returns true as soon as the work is handed off, so
        /// agent launch failures later appear only in the log.
        /// </summary>
        public bool Start()
        {
            if (AgentLauncher == null)
            {
                Log.Error("Please select some agent launcher!");
                return false;
            }
            if (_configuration == null)
            {
                Log.Error("Please activate some run configuration!");
                return false;
            }
            if (!_configuration.Validate())
            {
                Log.Error("Configuration is not valid!");
                return false;
            }
            if (!_configuration.GetEnvironment().Validate())
            {
                Log.Error("Environment definition is not valid!");
                return false;
            }
            if (!Project.Servers.Any(server => server.Name == _configuration.ServerName))
            {
                Log.Error("Launch server '{0}' not found!", _configuration.ServerName);
                return false;
            }
            // Only a Stopped run creates a new simulation. From Paused or Running, the existing
            // TimeKeeper is started again.
            if (RunState == RunStates.Stopped)
            {
                var startThread = new Thread(StartSimulation);
                startThread.Start();
            }
            else
            {
                _timeKeeper.Start();
            }
            RunState = RunStates.Running;
            return true;
        }

        /// <summary>
        /// Runs on its own thread. Agents for which the launcher returns null are skipped with a
        /// warning. Each controller's Start result is discarded, and the clock starts without
        /// waiting for the controllers' threads.
        /// </summary>
        private void StartSimulation()
        {
            //Start Avatars
            Avatars.Clear();
            _timeKeeper = new TimeKeeper(_configuration.FromHour, _configuration.FromMinute);
            var environment = ZalmetroProject.ActiveProject.GetEnvironment(_configuration.Environment);
            foreach (var agent in _configuration.Agents)
            {
                var avatar = AgentLauncher.CreateRunAgent(agent.Agent, agent.Avatar);
                if (avatar == null)
                {
                    Log.Warn("Agent '{0}' was not launched!", agent.Agent.Name);
                    continue;
                }
                Avatars.Add(avatar);
                var roles =  agent.GetRoles();
                var t = new Thread(() => avatar.Start(environment, roles, _timeKeeper));
                t.Start();
            }
            _timeKeeper.Start();
        }

        /// <summary>
        /// The institution is killed and awaited first. If no clock was ever created, the method
        /// returns there and RunState is left unchanged.
        /// </summary>
        public void Stop(bool absolute = false)
        {

            if (_ameliProcess != null && !_ameliProcess.HasExited)
            {
                _ameliProcess.Kill();
                _ameliProcess.WaitForExit();
            }
            if (_timeKeeper == null)
            {
                return;
            }
            // Controllers are stopped before the clock, since TimeKeeper.Stop clears the events
            // their handlers are attached to.
            if (_configuration != null)
            {
                foreach (var avatar in Avatars)
                {
                    avatar.Stop();
                }
            }
            _timeKeeper.Stop();
            RunState = RunStates.Stopped;
        }

        public void SlowDown()
        {
            if (_timeKeeper != null)
            {
                _timeKeeper.SlowDown();
            }
        }

        public void Pause()
        {
            if (_timeKeeper != null)
            {
                _timeKeeper.Pause();
                RunState = RunStates.Paused;
            }
        }

        public void FastForward()
        {
            if (_timeKeeper != null)
            {
                _timeKeeper.FastForward();
            }
        }
        /// <summary>
        /// Takes seconds; for example, 2 becomes a 2000 ms interval.
        /// </summary>
        public void SetThinkTime(int thinkTime)
        {
            if (_timeKeeper != null)
            {
                _timeKeeper.ThinkTime = (thinkTime*1000);
            }
            
        }
        /// <summary>
        /// Resets the simulated date to 1 January 1900 as well as the time of day.
        /// </summary>
        public void ChangeTime(int hours, int minutes)
        {
            if (_timeKeeper != null)
            {
                _timeKeeper.SetTime(hours, minutes);
            }
        }

        /// <summary>
        /// Kills the institution without waiting for it to exit. Close only releases this object's
        /// handles to the viewer and web server processes and does not end them. Agents, clock and
        /// RunState are left as they are.
        /// </summary>
        public void Abort()
        {
            if (_ameliProcess != null) _ameliProcess.Kill();
            if (_viewerProcess != null) _viewerProcess.Close();
            if (_webServerProcess != null) _webServerProcess.Close();
        }
    }
}
