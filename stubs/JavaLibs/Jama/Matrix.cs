// Stand-in for Jama.Matrix (JAMA linear algebra): dense real matrices, solve by LU (square) or least squares by Householder QR, written for 002's calls.
namespace Jama
{
    [System.Serializable]
    public class Matrix : java.lang.Object
    {
        private readonly double[][] A;
        private readonly int m, n;

        public Matrix(int m, int n) : this(m, n, 0.0) { }
        public Matrix(int m, int n, double s)
        {
            this.m = m; this.n = n;
            A = new double[m][];
            for (int i = 0; i < m; i++) { A[i] = new double[n]; if (s != 0.0) for (int j = 0; j < n; j++) A[i][j] = s; }
        }
        public Matrix(double[][] A)
        {
            m = A.Length; n = m == 0 ? 0 : A[0].Length;
            foreach (var row in A) if (row.Length != n) throw new java.lang.IllegalArgumentException("All rows must have the same length.");
            this.A = A;
        }
        public Matrix(double[][] A, int m, int n) { this.A = A; this.m = m; this.n = n; }
        // vals is packed by columns: vals[i + j*m] is element (i, j).
        public Matrix(double[] vals, int m)
        {
            this.m = m; n = m != 0 ? vals.Length / m : 0;
            if (m * n != vals.Length) throw new java.lang.IllegalArgumentException("Array length must be a multiple of m.");
            A = new double[m][];
            for (int i = 0; i < m; i++) { A[i] = new double[n]; for (int j = 0; j < n; j++) A[i][j] = vals[i + j * m]; }
        }

        public virtual double get(int i, int j) => A[i][j];

        public virtual Matrix solve(Matrix B) => m == n ? solveLU(B) : solveQR(B);

        private double[][] copy()
        {
            var C = new double[m][];
            for (int i = 0; i < m; i++) C[i] = (double[])A[i].Clone();
            return C;
        }

        // LU decomposition with partial pivoting (Doolittle, as JAMA's LUDecomposition).
        private Matrix solveLU(Matrix B)
        {
            if (B.m != m) throw new java.lang.IllegalArgumentException("Matrix row dimensions must agree.");
            var LU = copy();
            var piv = new int[m];
            for (int i = 0; i < m; i++) piv[i] = i;
            var col = new double[m];
            for (int j = 0; j < n; j++)
            {
                for (int i = 0; i < m; i++) col[i] = LU[i][j];
                for (int i = 0; i < m; i++)
                {
                    int kmax = System.Math.Min(i, j);
                    double s = 0.0;
                    for (int k = 0; k < kmax; k++) s += LU[i][k] * col[k];
                    LU[i][j] = col[i] -= s;
                }
                int p = j;
                for (int i = j + 1; i < m; i++) if (System.Math.Abs(col[i]) > System.Math.Abs(col[p])) p = i;
                if (p != j)
                {
                    var t = LU[p]; LU[p] = LU[j]; LU[j] = t;
                    int k = piv[p]; piv[p] = piv[j]; piv[j] = k;
                }
                if (j < m && LU[j][j] != 0.0) for (int i = j + 1; i < m; i++) LU[i][j] /= LU[j][j];
            }
            for (int j = 0; j < n; j++) if (LU[j][j] == 0) throw new java.lang.RuntimeException("Matrix is singular.");
            int nx = B.n;
            var X = new double[m][];
            for (int i = 0; i < m; i++) X[i] = (double[])B.A[piv[i]].Clone();
            for (int k = 0; k < n; k++)
                for (int i = k + 1; i < n; i++)
                    for (int j = 0; j < nx; j++) X[i][j] -= X[k][j] * LU[i][k];
            for (int k = n - 1; k >= 0; k--)
            {
                for (int j = 0; j < nx; j++) X[k][j] /= LU[k][k];
                for (int i = 0; i < k; i++)
                    for (int j = 0; j < nx; j++) X[i][j] -= X[k][j] * LU[i][k];
            }
            return new Matrix(X, m, nx);
        }

        // Householder QR; least squares solution of A*X = B for m >= n and full rank.
        private Matrix solveQR(Matrix B)
        {
            if (B.m != m) throw new java.lang.IllegalArgumentException("Matrix row dimensions must agree.");
            if (m < n) throw new java.lang.RuntimeException("Matrix is rank deficient.");
            var QR = copy();
            var Rdiag = new double[n];
            for (int k = 0; k < n; k++)
            {
                double nrm = 0;
                for (int i = k; i < m; i++) nrm = hypot(nrm, QR[i][k]);
                if (nrm != 0.0)
                {
                    if (QR[k][k] < 0) nrm = -nrm;
                    for (int i = k; i < m; i++) QR[i][k] /= nrm;
                    QR[k][k] += 1.0;
                    for (int j = k + 1; j < n; j++)
                    {
                        double s = 0.0;
                        for (int i = k; i < m; i++) s += QR[i][k] * QR[i][j];
                        s = -s / QR[k][k];
                        for (int i = k; i < m; i++) QR[i][j] += s * QR[i][k];
                    }
                }
                Rdiag[k] = -nrm;
            }
            for (int j = 0; j < n; j++) if (Rdiag[j] == 0) throw new java.lang.RuntimeException("Matrix is rank deficient.");
            int nx = B.n;
            var X = new double[m][];
            for (int i = 0; i < m; i++) X[i] = (double[])B.A[i].Clone();
            for (int k = 0; k < n; k++)
                for (int j = 0; j < nx; j++)
                {
                    double s = 0.0;
                    for (int i = k; i < m; i++) s += QR[i][k] * X[i][j];
                    s = -s / QR[k][k];
                    for (int i = k; i < m; i++) X[i][j] += s * QR[i][k];
                }
            for (int k = n - 1; k >= 0; k--)
            {
                for (int j = 0; j < nx; j++) X[k][j] /= Rdiag[k];
                for (int i = 0; i < k; i++)
                    for (int j = 0; j < nx; j++) X[i][j] -= X[k][j] * QR[i][k];
            }
            var R = new double[n][];
            for (int i = 0; i < n; i++) R[i] = (double[])X[i].Clone();
            return new Matrix(R, n, nx);
        }

        private static double hypot(double a, double b)
        {
            if (System.Math.Abs(a) > System.Math.Abs(b)) { double r = b / a; return System.Math.Abs(a) * System.Math.Sqrt(1 + r * r); }
            if (b != 0) { double r = a / b; return System.Math.Abs(b) * System.Math.Sqrt(1 + r * r); }
            return 0.0;
        }
    }
}
