/*
 * Builds all-pairs hop counts between institution elements for one role. Every arc costs one step,
 * but a PsArc is usable only if the role matches one of its agent-conjunction roles. The
 * constructor overwrites each element's Index with its list position, so GetDistance and GetPath
 * must be given elements from that same list. The path matrix records a split point for each pair,
 * which GetPathRecursive expands into the full route.
 */
using System.Collections.Generic;
using Zalmetro.Ei.Navigation;
using System.Linq;

namespace Zalmetro.Ei.Navigation
{
    public class FloydWarshall
    {
        /// <summary>
        /// int.MaxValue means no route. The diagonal keeps it too, because self-arcs are skipped
        /// and the main loop skips i == j, so an element's distance to itself reads as
        /// int.MaxValue.
        /// </summary>
        private int[,] _distanceMatrix;
        /// <summary>
        /// For a direct arc this holds the destination; for a longer route it holds an intermediate
        /// element k.
        /// </summary>
        private IInstitutionElement[,] _pathMatrix;

        public FloydWarshall(List<IInstitutionElement> elements, Role role)
        {
            var count = elements.Count;
            _distanceMatrix = new int[count,count];
            _pathMatrix = new IInstitutionElement[count,count];
            for (int i = 0; i < elements.Count; i++)
            {
                elements[i].Index = i;
                for (int j = 0; j < elements.Count; j++)
                {
                    _distanceMatrix[i, j] = int.MaxValue;
                }
            }
            foreach (var node in elements)
            {
                foreach (var outputArc in node.OutputArcs)
                {
                    if (node == outputArc.To) continue;

                    // Arcs other than PsArc are open to every role.
                    var valid = !(outputArc is Zalmetro.Ei.PsArc);
                    if (!valid)
                    {
                        foreach (var arcConjunction in ((Zalmetro.Ei.PsArc)outputArc).AgentConjunctions)
                        {
                            if (!role.Is(arcConjunction.Role)) continue;
                            valid = true;
                            break;
                        }
                    }
                    if (!valid) continue;

                    _distanceMatrix[node.Index, outputArc.To.Index] = 1;
                    _pathMatrix[node.Index, outputArc.To.Index] = outputArc.To;
                }
            }

            for (int k = 0; k < count; k++)
            {
                for (int i = 0; i < count; i++)
                {
                    if (k == i) continue;
                    for (int j = 0; j < count; j++)
                    {
                        if (j == k || j == i) continue;
                        // Skipping unreachable legs also keeps the sum from overflowing
                        // int.MaxValue.
                        if (_distanceMatrix[i, k] == int.MaxValue || _distanceMatrix[k, j] == int.MaxValue) continue;
                        if (_distanceMatrix[i, k] + _distanceMatrix[k, j] < _distanceMatrix[i, j])
                        {
                            _distanceMatrix[i, j] = _distanceMatrix[i, k] + _distanceMatrix[k, j];
                            // Only the split point k is stored; the full route is rebuilt later
                            // from the sub-pairs (i, k) and (k, j).
                            _pathMatrix[i, j] = elements[k];
                        }
                    }
                }
            }
        }

        public int GetDistance(IInstitutionElement from, IInstitutionElement to)
        {
            return _distanceMatrix[from.Index, to.Index];
        }

        public List<IInstitutionElement> GetPath(IInstitutionElement from, IInstitutionElement to)
        {
            // A direct arc needs no expansion and returns just [from, to].
            if (_distanceMatrix[from.Index, to.Index] == 1) return new List<IInstitutionElement> { from, to };

            // The result is null when to is unreachable, which includes from == to; otherwise it
            // is from, then the intermediates, then to.
            var path = GetPathRecursive(from, to);
            if (path != null)
            {
                path.Insert(0, from);
                path.Add(to);
            }   
            return path;
        }

        private List<IInstitutionElement> GetPathRecursive(IInstitutionElement i, IInstitutionElement j)
        {
            if (_distanceMatrix[i.Index, j.Index] == int.MaxValue) return null;

            var kNode = _pathMatrix[i.Index, j.Index];
            var path = new List<IInstitutionElement>();

            // A null, i or j entry marks a direct step with no intermediates. For A→B→C, [A, C]
            // holds B and both halves are direct, so the result is [B] and GetPath returns [A, B,
            // C].
            if (kNode == null || kNode == j || kNode == i) return path;

            // Both halves have finite distances whenever (i, j) does, so these recursive calls
            // return lists rather than null.
            path.AddRange(GetPathRecursive(i, kNode));
            path.Add(kNode);
            path.AddRange(GetPathRecursive(kNode, j));

            return path;
        }
    }
}
