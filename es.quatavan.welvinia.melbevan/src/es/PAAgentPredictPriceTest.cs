/*
 * Builds a PAAgent with null arguments, points its trace folder at a relative experiments path and
 * loads its price model. It then prints the predicted price for five input pairs.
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
						namespace pa
						{
							using PAAgent = es.quatavan.welvinia.avi.assistance.pa.PAAgent;
							using System;
							using MethodImplAttribute = System.Runtime.CompilerServices.MethodImplAttribute;
							
							public class PAAgentPredictPriceTest:java.lang.Object
							{
								[MethodImpl(MethodImplOptions.NoInlining)]
								[IKVM.Attributes.LineNumberTable(8)]
								public PAAgentPredictPriceTest()
								{
								}

                                internal PAAgent pa;

								[MethodImpl(MethodImplOptions.NoInlining)]
								[IKVM.Attributes.Throws(new string[]{ "java.lang.Exception" })]
								[IKVM.Attributes.LineNumberTable(new byte[]{ 159, 155, 110, 106, 101 })]
								public virtual void  setUp()
								{
									// The agent is built with all three arguments null, and the
									// test only calls predictPrice on it.
									this.pa = new PAAgent((string) null, null, null);
									// This static setting is given before the model is loaded in
									// the next call, and the path is relative to the working
									// directory.
									PAAgent.setTraceFolder("..//amWaterExperiments//test//ini//");
									PAAgent.createPredictorPrice(); //Loads the model
								}
								
								[MethodImpl(MethodImplOptions.NoInlining)]
								[IKVM.Attributes.LineNumberTable(new byte[]{ 159, 162, 127, 8, 127, 8, 127, 8, 127, 8, 159, 8 })]
								public virtual void  test()
								{
									// There are no assertions, since results are only printed, so
									// the test fails only if a call throws. The first value grows
									// from 150000 to 550000, while the second stays at 12.2 for
									// two calls and then 11.4.
									java.lang.System.@out.println(this.pa.predictPrice(150000.0, 12.2));
									java.lang.System.@out.println(this.pa.predictPrice(250000.0, 12.2));
									java.lang.System.@out.println(this.pa.predictPrice(300000.0, 11.4));
									java.lang.System.@out.println(this.pa.predictPrice(450000.0, 11.4));
									java.lang.System.@out.println(this.pa.predictPrice(550000.0, 11.4));
								}
							}
						}
					}
				}
			}
		}
	}
}
