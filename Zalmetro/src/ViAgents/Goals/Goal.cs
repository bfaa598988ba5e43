/*
 * Describes one scheduled goal read from XML attributes. It holds a daily window from
 * FromHour:FromMinutes to TillHour:TillMinutes, an action, a priority, a condition, and whether
 * the goal runs once or repeats. GoalManager keeps the goals whose CheckTime accepts the current
 * time and prefers the lowest Priority.
 */
namespace Zalmetro.ViAgents.Goals {
    #region Using Directives

    using System;
    using System.Xml.Serialization;

    #endregion

    [XmlRoot]
    public class Goal {

        #region Fields

        private int _fromHour;

        #endregion
        
        #region Public Properties

        [XmlAttribute( "id" )]
        public int           Id { get; set; }

        [XmlAttribute( "fromHour" )]
        public int           FromHour { get; set; }

        [XmlAttribute( "fromMinutes" )]
        public int           FromMinutes { get; set; }

        [XmlAttribute( "tillHour" )]
        public int           TillHour { get; set; }

        [XmlAttribute( "tillMinutes" )]
        public int           TillMinutes { get; set; }

        [XmlAttribute( "action" )]
        public string        Action { get; set; }

        [XmlAttribute( "priority" )]
        public int           Priority { get; set; }

        [XmlAttribute( "condition" )]
        public string        Condition { get; set; }

        [XmlAttribute( "goalType" )]
        public GoalTypes     GoalType { get; set; }

        #endregion

        #region Public Methods and Operators

        public override string ToString() {
            // Produces text such as "[08:05-17:30] action [5]: condition", where {0,2:00} pads the
            // hours and minutes to two digits.
            return string.Format( "[{0,2:00}:{1,2:00}-{2,2:00}:{3,2:00}] {4} [{5}]: {6}", FromHour, FromMinutes, TillHour, TillMinutes, Action, Priority, Condition );
        }

        public bool CheckTime( DateTime time ) {
            // Both ends of the window are inclusive: for 08:30-17:00, the times 08:30 and 17:00
            // match and 17:01 does not.
            bool notStarted = FromHour > time.Hour || ( FromHour == time.Hour && FromMinutes > time.Minute );
            bool ended      = TillHour < time.Hour || ( TillHour == time.Hour && TillMinutes < time.Minute );

            // For 22:00-06:00 at 23:15, notStarted is false, so the time matches. At 12:00 the
            // goal is both not started and ended, so it does not match.
            if ( FromHour > TillHour ) {

                // time range spans midnight
                return !notStarted || !ended;
            }

            return !notStarted && !ended;
        }

        #endregion

        public enum GoalTypes {

            OneTime,

            Repeat

        }
    }
}
