using System;
using System.Collections.Generic;

namespace Zalmetro.Ei
{
    /// <summary>
    /// Represents an arc in the institution graph. An arc links a scene
    /// of the institution with roles which agents can use to go from the
    /// origin to the destination of the arc.
    /// </summary>
    public abstract class Arc
    {
        /// <summary>
        /// Destination scene of the arc in the institution.
        /// </summary>
        public Scene Name;

        /// <summary>
        /// List of roles that enable movement between two scenes
        /// </summary>
        public List<Role> Roles;

        /// <summary>
        /// Gets or sets the constraint.
        /// </summary>
        /// <value>The constraint.</value>
        public string Constraint { get; set; }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>The action.</value>
        public string Action { get; set; }
    }
}
