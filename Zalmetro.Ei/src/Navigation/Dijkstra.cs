/*
 * Runs Dijkstra's shortest-path search over a square adjacency matrix, entirely inside the
 * constructor, and leaves per-vertex distances in dist and predecessors in path. Each round picks
 * the nearest vertex still in the queue by linear scan and relaxes its edges to the other queued
 * vertices.
 */
using System;
using System.Collections.Generic;

namespace Zalmetro.Ei.Navigation
{
    public class Dijkstra
    {
        public double[] dist { get; private set; }

        public int[] path { get; private set; }

        private List<int> queue = new List<int>();

        /// <summary>
        /// G[u, i] &gt; 0 is an edge of that weight; zero or negative entries mean no edge. s is
        /// the source index and f the target index.
        /// </summary>
        public Dijkstra(double[,] G, int s, int f)
        {
            if (G.GetLength(0) < 1 || G.GetLength(0) != G.GetLength(1))
            {
                throw new ArgumentException("Graph error, wrong format or no nodes to compute");
            }
            var len = G.GetLength(0);
            this.Initialize(s, len);

            while (this.queue.Count > 0)
            {
                int u = GetNextVertex();
                this.queue.Remove(u);
                // Stopping once f is removed makes dist[f] final, but vertices still queued may
                // hold distances that are not yet minimal.
                if (u == f) break;
                // Once the nearest queued vertex is unreachable, every remaining one is too.
                if (dist[u] == double.PositiveInfinity) break;
                for (int i = 0; i < len; i++)
				{
                    if (!queue.Contains(i)) continue;

                    if (G[u , i] > 0 && dist[i] > dist[u] + G[u , i])
                    {
                        dist[i] = dist[u] + G[u , i];
					    path[i] = u;
                    }
				}

            }
        }

        private void Initialize(int s, int len)
        {
            this.dist = new double[len];
            this.path = new int[len];

            for (int v = 0; v < len; v++)
            {
                this.dist[v] = double.PositiveInfinity;
                this.queue.Add(v);
            }
            dist[s] = 0;
            // A value of -1 ends the predecessor chain; walking path from f back to -1 gives the
            // route in reverse.
            path[s] = -1;
        }

        private int GetNextVertex()
        {
            double minDist = double.PositiveInfinity;
            int toReturn = -1;
            foreach (int i in queue)
            {
                // Using <= lets ties go to the later vertex in queue order and still returns a
                // vertex when every remaining distance is infinite.
                if (this.dist[i] <= minDist)
                {
                    minDist = this.dist[i];
                    toReturn = i;
                }
            }
            return toReturn;
        }
    }
}
