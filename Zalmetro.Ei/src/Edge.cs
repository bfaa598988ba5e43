using System.Collections.Generic;

namespace Zalmetro.Ei
{
    /// <summary>
    /// A directed connection between two institution elements that also carries the constrained
    /// edges tied to it.
    /// </summary>
    public interface IEdge
    {

        /// <summary>
        /// Gets the source vertex.
        /// </summary>
        /// <value>
        /// The source vertex.
        /// </value>
        IInstitutionElement From { get; }

        /// <summary>
        /// Gets the destination vertex.
        /// </summary>
        /// <value>
        /// The destination vertex.
        /// </value>
        IInstitutionElement To { get; }
  
        /// <summary>
        /// Gets all the edges that queries this edge.
        /// </summary>
        /// <value>
        /// The edges.
        /// </value>
        List<IConstrainedEdge> Edges { get; }
    }

    /// <summary>
    /// Implements an edge. Used to allow directed graphs.
    /// </summary>
    public interface IConstrainedEdge
    {

        /// <summary>
        /// Gets the source position.
        /// </summary>
        /// <value>
        /// The source position.
        /// </value>
        IInstitutionElement From { get; }

        /// <summary>
        /// Gets the destination position.
        /// </summary>
        /// <value>
        /// The destination position.
        /// </value>
        IInstitutionElement To { get; }

        /// <summary>
        /// Gets the parent vertex.
        /// </summary>
        /// <value>
        /// The parent vertex.
        /// </value>
        IEdge Parent { get; }


        /// <summary>
        /// Gets the constraints.
        /// </summary>
        /// <value>
        /// The constraints.
        /// </value>
        string[] Constraints { get; }

        /// <summary>
        /// Gets the actions.
        /// </summary>
        /// <value>
        /// The actions.
        /// </value>
        string[] Actions { get; }
        
    }
}
