/*
 * Extends an institution role with its own Goals and gathers the goals of its ancestor roles.
 * InheritedGoals and AllGoals build new collections on each read, so changes made to them do not
 * reach any role.
 */
namespace Zalmetro.ViAgents
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Xml.Serialization;

    using SLog;

    using Zalmetro.ConnectionServer;
    using Zalmetro.ViAgents.Goals;

    #endregion

    [XmlRoot]
    public class ViAgentRole : EiAgentRole
    {
        #region Constructors and Destructors

        public ViAgentRole()
        {
            Goals = new ObservableCollection<Goal>();
        }

        #endregion

        #region Public Properties

        [XmlAttribute("id")]
        public string                       Id { get; set; }

        [XmlArray]
        public ObservableCollection<Goal>   Goals { get; set; }

        [XmlIgnore]
        public ObservableCollection<Goal>   InheritedGoals
        {
            get
            {
                var goals = new ObservableCollection<Goal>();

                // Walks up the Parent chain, nearest parent first; every ancestor must be a
                // ViAgentRole or the cast throws.
                for ( var parent = Parent; parent != null; parent = parent.Parent )
                {
                    foreach ( var goal in ( (ViAgentRole)parent ).Goals )
                    {
                        goals.Add( goal );
                    }
                }

                return goals;
            }
        }

        [XmlIgnore]
        public List<Goal>                   AllGoals
        {
            get
            {
                var goals = new List<Goal>();

                // Own goals come before inherited ones, and a goal present in several roles
                // appears once per role.
                goals.AddRange( Goals );
                goals.AddRange( InheritedGoals );

                return goals;
            }
        }

        #endregion

        #region Public Methods and Operators

        public void AddGoal() {
            // New goals are OneTime with priority 5 and a 00:00-00:00 window, which Goal.CheckTime
            // matches only during the minute 00:00.
            var goal = new Goal()
                       {
                           GoalType = Goal.GoalTypes.OneTime,
                           Priority = 5
                       };
            
            Goals.Add(goal);
        }

        public void RemoveGoal(Goal goal) {
            Goals.Remove(goal);
        }

        #endregion
    }
}
