using System;
using IKVM;
using System.Runtime.CompilerServices;
namespace es
{
	namespace quatavan
	{
		namespace welvinia
		{
			namespace avi
			{
				namespace assistance
				{
					namespace tools
					{
						using Matrix = Jama.Matrix;
						using MethodImplAttribute = System.Runtime.CompilerServices.MethodImplAttribute;
						
						/// <summary>
						/// Fits y against the columns of x with JAMA; callers must add a column of
						/// ones to x themselves if they want an intercept.
						/// </summary>
						public class MultipleLinearRegression:System.Object
						{
							
							private int N; // number of observations
							
							private Matrix dfu; // mxp matrix that holds the parameter estimates
							private double SSE; // sum of squared errors
							private double SST; // sum of squared total
							
							[IKVM.Attributes.LineNumberTable(63)]
							public virtual double beta(int j)
							{
								// j indexes the columns of x; the solution is an n-by-1 matrix, so
								// column 0 holds every coefficient.
								return this.dfu.get(j, 0);
							}
							
							/// <summary> Linear regression, takes input x - an array of doubles - and y - an array of
							/// one double. It is, however, in gross need of refactoring, because we want to be able
							/// to do multiple regressions with it and its more efficient to do matrix algebra.
							/// </summary>
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(new byte[]{ 159, 171, 104, 118, 168 })]
							public MultipleLinearRegression(double[][] x, double[] y)
							{
                                // Each row of x is one observation, so the number of rows must
                                // equal the number of y values.
                                if (x.Length != y.Length)
								{
									throw new java.lang.RuntimeException("dimensions don\'t agree");
								}
								N = y.Length;
								
                                Matrix matX = new Matrix(x);
								// Turns y into an N-by-1 column matrix.
								dfu = new Matrix(y, N);
								// For a non-square x, JAMA's solve returns the least-squares
								// solution, which is what regression needs; it fails when the
								// columns of x are rank-deficient.
								dfu = matX.solve(dfu);
								// Sums of squares of the fit, for R2.
								double mean = 0.0;
								for (int i = 0; i < N; i++)
								{
									mean += y[i] / N;
								}
								for (int i = 0; i < N; i++)
								{
									double fitted = 0.0;
									for (int j = 0; j < x[i].Length; j++)
									{
										fitted += x[i][j] * beta(j);
									}
									SSE += (y[i] - fitted) * (y[i] - fitted);
									SST += (y[i] - mean) * (y[i] - mean);
								}
							}
							
							public virtual double R2()
							{
								// Computed from SSE and SST as 1 minus their ratio.
								return 1.0-SSE/SST;
							}
						}
					}
				}
			}
		}
	}
}
