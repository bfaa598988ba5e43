/*
 * Exercises MultipleLinearRegression on six observations with three columns, the first fixed at
 * 1.0 so that beta(0) acts as the intercept. After printing the three coefficients and R², it
 * recomputes each row's prediction by hand. It then asserts that the prediction falls between y[i]
 * − R2 and y[i] + R2, so the allowed band has the width of the R² value itself.
 */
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
					namespace test
					{
						namespace tools
						{
							using System;
							using MethodImplAttribute = System.Runtime.CompilerServices.MethodImplAttribute;
							
							public class MultipleLinearRegressionTest : java.lang.Object
							{
								[MethodImpl(MethodImplOptions.NoInlining)]
								[IKVM.Attributes.LineNumberTable(8)]
								public MultipleLinearRegressionTest():base()
								{
								}
								
								[IKVM.Attributes.Throws(new string[]{ "java.lang.Exception" })]
								public virtual void  setUp()
								{
								}
								
								[MethodImpl(MethodImplOptions.NoInlining)]
								[IKVM.Attributes.LineNumberTable(new byte[]{ 159, 158, 127, 18, 127, 10, 127, 10, 127, 10, 127, 10, 255, 8, 59, 225, 70, 127, 48, 136, 114, 63, 26, 230, 71, 103, 103, 103, 127, 1, 127, 85, 159, 43 })]
								public virtual void  test()
								{
									// Each row is {1.0, income, balance}, and with six rows and
									// three unknowns Jama's solve returns a least-squares fit.
									double[][] x = new double[][]{ new double[]{1.0, 10.0, 20.0}, new double[]{1.0, 20.0, 40.0}, new double[]{1.0, 40.0, 15.0}, new double[]{1.0, 80.0, 100.0}, new double[]{1.0, 160.0, 23.0}, new double[]{1.0, 200.0, 18.0}};
									// There is one observed output per row of x, and the lengths
									// must match or the constructor throws.
									double[] y = new double[]{243.0, 483.0, 508.0, 1503.0, 1764.0, 2129.0};
									
									// All fitting, including the SSE and SST sums behind R2,
									// happens in this constructor.
									es.quatavan.welvinia.avi.assistance.tools.MultipleLinearRegression regression = new es.quatavan.welvinia.avi.assistance.tools.MultipleLinearRegression(x, y);
									
									// print results
									java.io.PrintStream tmpPrintStream;
									tmpPrintStream = java.lang.System.@out;
									System.String tmpString;
									tmpString = "%.2f + %.2f beta1 + %.2f beta2  (R^2 = %.2f)\n";
									System.Object[] tmpArray;
									// The values are boxed as java.lang.Double so printf can
									// format them with %.2f.
									tmpArray = new System.Object[]{ java.lang.Double.valueOf(regression.beta(0)), java.lang.Double.valueOf(regression.beta(1)), java.lang.Double.valueOf(regression.beta(2)), java.lang.Double.valueOf(regression.R2()) };
									tmpPrintStream.printf(tmpString, tmpArray);
									
									for (int i = 0; i < x.Length; i++)
									{
										double income = x[i][1];
										double BankBalance = x[i][2];
										
										// This is the same linear combination the constructor uses
										// for its fitted values, written out for three columns.
										double prediction = regression.beta(0) + (income) * regression.beta(1) + (BankBalance) * regression.beta(2);
										
										java.io.PrintStream tmpPrintStream2;
										tmpPrintStream2 = java.lang.System.@out;
										System.String tmpString2;
										// The line shows both inputs, the prediction, and the two
										// ends of the band checked below.
										tmpString2 = new java.lang.StringBuilder().append("Prediction: ").append(new java.lang.Double(income)).append(new System.Char[]{ ' ' }).append(new java.lang.Double(BankBalance)).append(" = ").append(new java.lang.Double(prediction)).append(new System.Char[]{ ' ' }).append(new java.lang.Double(y[i] - regression.R2())).append("-").append(new java.lang.Double(y[i] + regression.R2())).toString();
										tmpPrintStream2.println(tmpString2);
										
										System.String message = "Prediction out of predicted range!!! " + java.lang.Double.toString(y[i]);
										
										System.Boolean assertCondition;
										// For row 0, y is 243, so the prediction must lie between
										// 243 − R2 and 243 + R2, both ends inclusive.
										if (y[i] - regression.R2() <= prediction && prediction <= y[i] + regression.R2())
											assertCondition = true;
										else
											assertCondition = false;

										// A row outside the band fails the test, with a message
										// carrying that row's observed y.
										org.junit.Assert.assertTrue(message, assertCondition);
										
									}
									
								}
							}
						}
					}
				}
			}
		}
	}
}
