// Stand-in for Jama.Matrix (JAMA linear algebra): a dense real matrix that solves A*X = B (exactly when square,
// in the least-squares sense through the normal equations otherwise), written for 002's regression code.
namespace Jama
{
    [System.Serializable]
    public class Matrix : java.lang.Object
    {
        private readonly double[][] A;
        private readonly int m, n;

        public Matrix(double[][] A)
        {
            m = A.Length; n = m == 0 ? 0 : A[0].Length;
            this.A = A;
        }
        // vals is packed by columns: vals[i + j*m] is element (i, j).
        public Matrix(double[] vals, int m)
        {
            this.m = m; n = m != 0 ? vals.Length / m : 0;
            A = new double[m][];
            for (int i = 0; i < m; i++) { A[i] = new double[n]; for (int j = 0; j < n; j++) A[i][j] = vals[i + j * m]; }
        }

        public virtual double get(int i, int j) => A[i][j];

        public virtual Matrix solve(Matrix B)
        {
            if (B.m != m) throw new java.lang.IllegalArgumentException("B has " + B.m + " rows, A has " + m);
            if (m == n) return new Matrix(eliminate(copy(A), copy(B.A)));
            // Least squares: (A'A) X = A'B.
            var AtA = new double[n][];
            var AtB = new double[n][];
            for (int i = 0; i < n; i++)
            {
                AtA[i] = new double[n];
                AtB[i] = new double[B.n];
                for (int k = 0; k < m; k++)
                {
                    for (int j = 0; j < n; j++) AtA[i][j] += A[k][i] * A[k][j];
                    for (int j = 0; j < B.n; j++) AtB[i][j] += A[k][i] * B.A[k][j];
                }
            }
            return new Matrix(eliminate(AtA, AtB));
        }

        private static double[][] copy(double[][] rows)
        {
            var c = new double[rows.Length][];
            for (int i = 0; i < rows.Length; i++) c[i] = (double[])rows[i].Clone();
            return c;
        }

        // Gauss-Jordan elimination with partial pivoting on the square M; X starts as the right-hand side.
        private static double[][] eliminate(double[][] M, double[][] X)
        {
            int size = M.Length;
            for (int c = 0; c < size; c++)
            {
                int p = c;
                for (int r = c + 1; r < size; r++) if (System.Math.Abs(M[r][c]) > System.Math.Abs(M[p][c])) p = r;
                if (M[p][c] == 0.0) throw new java.lang.RuntimeException("the system has no single solution (singular matrix)");
                var t = M[p]; M[p] = M[c]; M[c] = t;
                t = X[p]; X[p] = X[c]; X[c] = t;
                for (int r = 0; r < size; r++)
                {
                    if (r == c || M[r][c] == 0.0) continue;
                    double f = M[r][c] / M[c][c];
                    for (int k = c; k < size; k++) M[r][k] -= f * M[c][k];
                    for (int k = 0; k < X[r].Length; k++) X[r][k] -= f * X[c][k];
                }
            }
            for (int r = 0; r < size; r++)
                for (int k = 0; k < X[r].Length; k++) X[r][k] /= M[r][r];
            return X;
        }
    }
}
