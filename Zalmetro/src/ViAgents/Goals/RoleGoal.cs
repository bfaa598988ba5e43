/*
 * Maps a Role XML element whose role attribute names the role and whose Goals element holds one
 * Goal element per goal. The constructor makes Goals an empty collection before deserialization
 * fills it.
 */
namespace Zalmetro.ViAgents.Goals {
    #region Using Directives

    using System.Collections.ObjectModel;
    using System.Xml.Serialization;

    #endregion

    [XmlRoot( "Role" )]
    public class RoleGoal {

        #region Public Properties

        [XmlAttribute( "role" )]
        public string                       Name { get; set; }

        [XmlArray( "Goals" )]
        [XmlArrayItem( "Goal" )]
        public ObservableCollection<Goal>   Goals { get; set; }

        #endregion

        public RoleGoal() {
            Goals = new ObservableCollection<Goal>();
        }
    }
}
