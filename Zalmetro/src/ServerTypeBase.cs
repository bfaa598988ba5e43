/*
 * Provides the abstract base that plug-in server types derive from, plus a static registry of the
 * loaded ones. A subclass supplies its name, agent type, id and controller creation. The base
 * keeps a controller list that callers add to and remove from. The name lookups find an agent or
 * avatar in the active project and pass it to the subclass's GetController. ServerManager builds a
 * ServerFactory once, in its static constructor, and copies each export's value into an observable
 * collection.
 */
using SLog;
using System;
using System.Linq;
using System.Collections.Generic;

using System.ComponentModel;

using Zalmetro.ConnectionServer;
using System.Runtime.CompilerServices;

namespace Zalmetro {
	public abstract class ServerTypeBase : INotifyPropertyChanged {

		public abstract string Name {get;}
		public abstract Type AgentType {get;}

		public abstract AgentControllerBase GetController(AvatarData avatar);

		public abstract AgentControllerBase GetController(EiAgent agent);

		public abstract string UniqueId {get;}

		protected List<AgentControllerBase> Controllers {get;private set;}

		Logger Log = LogManager.GetCurrentClassLogger();

		public ServerTypeBase() {
			Controllers = new List<AgentControllerBase>();
		}

		public void AddController(AgentControllerBase controller) {
			Controllers.Add(controller);
		}

		public void RemoveController(AgentControllerBase controller) {
			Controllers.Remove(controller);
		}

		public AgentControllerBase GetAvatarControllerByAgentName(string agentName) {
			// Takes the first agent whose Name equals agentName exactly, so when names repeat only
			// the earliest is used.
			var agent = ZalmetroProject.ActiveProject.Agents.FirstOrDefault(w => w.Name.Equals(agentName));
			if (agent == null) {
				Log.Warn("Could not get controller for non existing agent '{0}'", agentName);
				return null;
			}

			return this.GetController(agent);
		}
		public AgentControllerBase GetAvatarControllerByAvatarName(string avatarName) {
			var avatar = ZalmetroProject.ActiveProject.Avatars.FirstOrDefault(w => w.UserName.Equals(avatarName));
			if (avatar == null) {
				Log.Warn("Could not get controller for non existing avatar '{0}'", avatarName);
				return null;
			}

			return this.GetController(avatar);
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged(string propertyName) {

			if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	public static class ServerManager {

		static ServerManager() {
			// The server types exported by the plug-ins in the working directory, found once.
			foreach (var server in new Zalmetro.ConnectionServer.Plugins.ServerFactory().Servers) {
				Servers.Add(server.Value);
			}
		}

		public static ServerTypeBase DefaultServer {get {
				// With no server types loaded this indexer throws ArgumentOutOfRangeException;
				// otherwise the factory's first export is returned.
				return Servers[0];
			}
		}
		/// <summary>
		/// Static field initializers run before the static constructor body, so this collection
		/// exists when the loading loop adds to it.
		/// </summary>
		public static readonly System.Collections.ObjectModel.ObservableCollection<ServerTypeBase> Servers = new System.Collections.ObjectModel.ObservableCollection<ServerTypeBase>();

		public static ServerTypeBase GetServer(Type agentType) {
			// The match is on the exact Type, not on subclasses, and First throws
			// InvalidOperationException when nothing matches.
			return Servers.First(w => w.AgentType == agentType);
		}
	}

}
