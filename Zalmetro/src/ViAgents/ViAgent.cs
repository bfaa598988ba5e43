/*
 * Describes a serializable agent with a Chromosome, an outfit, and links to a father and a mother
 * agent. XML stores only the parent ids. The Father and Mother setters keep the id, the object
 * reference and the chromosome's parent in step, and they raise PropertyChanged.
 */
namespace Zalmetro.ViAgents {
    #region Using Directives

    using System.Collections.Generic;
    using System.Xml.Serialization;

    using SLog;

    using Zalmetro.ConnectionServer;
    using Zalmetro.Genetics;
    using Zalmetro.ViAgents.Goals;
    using Zalmetro.ViAgents.Plans;

    #endregion

    [XmlRoot( "Agent" )]
    public class ViAgent : EiAgent
    {
        #region Fields

        /// <summary>
        ///     Logger
        /// </summary>
        private readonly Logger Log = LogManager.GetCurrentClassLogger();
        private ViAgentPlan         _currentPlan;
        private string              _name;
        private ViAgent             _father;
        private ViAgent             _mother;
        private string              _originalName;

        #endregion

        #region Constructors and Destructors

        public ViAgent() {
            // -1 marks an unset parent or avatar id.
            MotherId        = -1;
            FatherId        = -1;
            AvatarId        = -1;
            Chromosome      = new Chromosome();

            if ( Mother != null ) {
                Chromosome.Mother = Mother.Chromosome;
            }

            if ( Father != null ) {
                Chromosome.Father = Father.Chromosome;
            }
        }

        #endregion

        #region Public Properties

        [XmlElement]
        public int      FatherId { get; set; }

        [XmlElement]
        public int      MotherId { get; set; }

        [XmlElement]
        public Chromosome   Chromosome { get; set; }

        [XmlArray]
        [XmlArrayItem( "Item" )]
        public List<AppearanceItem> Outfit { get; set; }

        /// <summary>
        /// The value is derived from the chromosome, so Chromosome must be set before this is read.
        /// </summary>
        [XmlIgnore]
        public bool     Male { get { return Chromosome.Gender == Sex.Male; } }

        [XmlIgnore]
        public ViAgent  Father {
            get { return _father; }
            // value must not be null, since its Id and Chromosome are read. Setting it also makes
            // its chromosome the father side of this agent's chromosome.
            set {
                _father               = value;
                FatherId        = value.Id;
                Chromosome.Father = value.Chromosome;
                OnPropertyChanged( "Father" );
            }
        }

        [XmlIgnore]
        public ViAgent  Mother {
            get { return _mother; }
            set {
                // Works the same way as Father, for the mother side. After XML loading only
                // MotherId is set, and this reference stays null until it is assigned.
                _mother               = value;
                MotherId        = value.Id;
                Chromosome.Mother = value.Chromosome;
                OnPropertyChanged( "Mother" );
            }
        }

        [XmlIgnore]
        public string   FileName { get; set; }

        #endregion
    }
}
