/*
 * Links an agent to one electronic institution and one role. For XML serialization it stores only
 * the institution id and the role name. The navigation properties look both up again in
 * CausalConnectionServer on every read.
 */
using System.Linq;
using Zalmetro.Ei;
using System.Xml.Serialization;

namespace Zalmetro.ConnectionServer
{
    [XmlRoot]
    public class EiAgentRole
    {
        private int _eiId;
        private string _roleId;

        public EiAgentRole()
        {
        }

        [XmlIgnore]
        public ElectronicInstitution ElectronicInstitution
        {
            // First throws when no loaded institution has this id.
            get { return CausalConnectionServer.Eis.First(w => w.Id == ElectronicInstitutionId); }
            set { ElectronicInstitutionId = value.Id; }
        }

        [XmlAttribute("eid")]
        public int ElectronicInstitutionId { get; set; }

        [XmlIgnore]
        public Role Role
        {
            // Find yields null when the institution has no role of this name.
            get { return ElectronicInstitution.Roles.Find(w => w.Name == RoleId); }
            set
            {
                // Assigning null leaves the previous RoleId in place.
                if (value == null) return;
                RoleId = value.Name;
            }
        }

        [XmlAttribute("roleId")]
        public string RoleId { get; set; }

        /// <summary>
        /// Not serialized, so it is null after deserialization.
        /// </summary>
        [XmlIgnore]
        public EiAgentRole Parent { get; set; }
    }
}
