using System;
using System.Collections.Generic;

namespace Zalmetro.Ei
{
    /// <summary>
    /// Explicit values keep the numbering fixed if members are reordered or new ones are added.
    /// </summary>
    public enum InstitutionElementType { 
        Activity  = 0, 
        Transition = 1,
        SceneNode = 2
    };
    /// <summary>
    /// A vertex of the institution graph, linked to other vertices through input and output edges.
    /// </summary>
    public interface IInstitutionElement
    {
        /// <summary>
        /// Index in the vector graph.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        int Index { get; set; }

        /// <summary>
        /// Gets the input arcs.
        /// </summary>
        /// <value>
        /// The input arcs.
        /// </value>
        List<IEdge> InputArcs { get; }

        /// <summary>
        /// Gets the output arcs.
        /// </summary>
        /// <value>
        /// The output arcs.
        /// </value>
        List<IEdge> OutputArcs { get; }

        /// <summary>
        /// Type of the institution element.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        InstitutionElementType PositionType { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        string Name { get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        string Type { get; }
    }
}
