/*
 * Resolves one launch-plan entry's agent, avatar and roles from the active project, given their
 * ids. Agent and avatar ids are stored, and their objects are looked up lazily on first read and
 * then cached. Setting an id clears the matching cached object, so the next read looks it up
 * again. Roles are stored as electronic-institution and role id pairs and are only turned into
 * project roles when GetRoles is called.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using SLog;
using Zalmetro.ConnectionServer;
using Zalmetro.ViAgents;

namespace Zalmetro
{
    [XmlRoot]
    public class LaunchAgentConfiguration
    {
        /// <summary>
        /// Cached lookups for AgentId and AvatarId; null means not looked up yet or not found.
        /// </summary>
        private ViAgent _agent;
        private AvatarData _avatar;
        private int _agentId;
        private int _avatarId;

        public LaunchAgentConfiguration()
        {
            // Created here so the role list is never null for code that adds to it, such as
            // CreateAgent.
            AgentRoles = new ObservableCollection<EiAgentRole>();
        }
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        [XmlAttribute("agentId")]
        public int AgentId
        {
            get { return _agentId; }
            set
            {
                _agentId = value;
                // Drops the cached agent so the Agent getter looks up the new id on its next read.
                _agent = null;
            }
        }

        [XmlAttribute("avatarId")]
        public int AvatarId
        {
            get { return _avatarId; }
            set
            {
                _avatarId = value;
                _avatar = null;
            }
        }

        [XmlAttribute("x")]
        public int PositionX { get; set; }

        [XmlAttribute("y")]
        public int PositionY { get; set; }

        [XmlAttribute("z")]
        public int PositionZ { get; set; }

        [XmlArray("AgentRoles")]
        public ObservableCollection<EiAgentRole> AgentRoles { get; set; }

        [XmlIgnore]
        public ViAgent Agent
        {
            get
            {
                // A negative id means unassigned; for example, -1 skips the lookup and returns
                // null.
                if(_agent == null && _agentId > -1)
                {
                    _agent = ZalmetroProject.ActiveProject.Agents.FirstOrDefault(w => w.Id == AgentId);

                    // handle incorrect assignments
                    if (_agent == null)
                    {
                        Log.Warn("Agent with non existent id! '{0}', removing it!", _agentId);
                        _agent = null;
                        // Writes the field directly, so AgentId now reads -1 and later reads skip
                        // the lookup.
                        _agentId = -1;
                    }
                }

                return _agent;
            }
        }

        [XmlIgnore]
        public AvatarData Avatar
        {
            get
            {
                if (_avatar == null && _avatarId > -1)
                {
                    // A miss is not cached, so each later read searches the project's avatars
                    // again.
                    _avatar = ZalmetroProject.ActiveProject.Avatars.FirstOrDefault(w => w.Id == AvatarId);
                }

                return _avatar;
            }
        }

        public System.Collections.Generic.List<Zalmetro.ViAgents.ViAgentRole> GetRoles()
        {

            System.Collections.Generic.List<ViAgentRole> roles = new System.Collections.Generic.List<ViAgentRole>();
            foreach(EiAgentRole agentRole in AgentRoles)
            {
                // First throws InvalidOperationException if no project role matches both ids, so
                // every entry must exist.
                roles.Add(ZalmetroProject.ActiveProject.Roles.First(w => w.ElectronicInstitutionId == agentRole.ElectronicInstitutionId && w.RoleId == agentRole.RoleId));
            }

            return roles;
        }
    }

}
