/*
 * Unit test for the basin authority's integer water distribution. Five buyer demands totalling
 * 300000 compete for 100000 units, and the test checks that the integer amounts assigned add up
 * exactly to the amount offered. setUp builds the demands, each with an empty destination right,
 * and testDistributeWaterInteger runs the distribution and sums the results.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.avi.amwater.test.basinauth
{
	public class BasinAuthJapaneseAuctionProtocolScenePerfTest : java.lang.Object
	{
		[Signature("Ljava/util/List<Les/quatavan/welvinia/avi/amwater/performance/TWRDemand;>;")]
		internal java.util.List twrdList;

		[Signature("Ljava/util/List<Ljava/lang/Double;>;")]
		internal java.util.List quantityRequired;

		internal java.lang.Integer quantity;

		[LineNumberTable(16)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasinAuthJapaneseAuctionProtocolScenePerfTest() : base()
		{
		}

		[LineNumberTable(new byte[]
		{
			159,
			165,
			107,
			139,
			122,
			122,
			122,
			122,
			250,
			72,
			144,
			103,
			102,
			123,
			119,
			107,
			109,
			255,
			27,
			58,
			235,
			72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		public virtual void setUp()
		{
			this.twrdList = new java.util.ArrayList();
			this.quantityRequired = new java.util.ArrayList();
			// The required amounts are 80000, 17500 and three times 67500, a total of 300000. That
			// is three times the quantity available, so no split can satisfy every buyer in full.
			this.quantityRequired.add(java.lang.Double.valueOf(80000.0));
			this.quantityRequired.add(java.lang.Double.valueOf(17500.0));
			this.quantityRequired.add(java.lang.Double.valueOf(67500.0));
			this.quantityRequired.add(java.lang.Double.valueOf(67500.0));
			this.quantityRequired.add(java.lang.Double.valueOf(67500.0));
			// Integer amount to share among the buyers; the assertion compares the summed
			// assignments against it.
			this.quantity = java.lang.Integer.valueOf(100000);
			// The bound 5 matches the five quantities added above; index i supplies both the name
			// Buyer_i and that buyer's required amount.
			for (int i = 0; i < 5; i++)
			{
				es.quatavan.welvinia.avi.amwater.performance.TWRDemand tWRDemand = es.quatavan.welvinia.avi.amwater.performance.Ontology.buildTWRDemand();
				tWRDemand.setBuyer(new java.lang.StringBuilder().append("Buyer_").append(i).toString());
				tWRDemand.setQuantity((java.lang.Double)this.quantityRequired.get(i));
				tWRDemand.setRightsDestination(new es.quatavan.welvinia.avi.amwater.performance.WRights());
				this.twrdList.add(tWRDemand);
				java.lang.System.@out.println(new java.lang.StringBuilder().append("Buyer_").append(i).append(" required: ").append(this.quantityRequired.get(i)).toString());
			}
		}

		[LineNumberTable(new byte[]
		{
			2,
			102,
			115,
			103,
			130,
			106,
			110,
			127,
			27,
			153,
			228,
			59,
			236,
			72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void testDistributeWaterInteger()
		{
			es.quatavan.welvinia.avi.amwater.basinauth.BasinAuthJapaneseAuctionProtocolScenePerf basinAuthJapaneseAuctionProtocolScenePerf = new es.quatavan.welvinia.avi.amwater.basinauth.BasinAuthJapaneseAuctionProtocolScenePerf();
			// A fresh scene instance is enough, since the test calls only distributeWaterInteger
			// on it.
			java.util.List list = basinAuthJapaneseAuctionProtocolScenePerf.distributeWaterInteger(this.twrdList, this.quantity);
			java.lang.Integer value = java.lang.Integer.valueOf(0);
			// Printed labels come from the position in the returned list, not from getBuyer, so
			// they match the setUp names only if the list keeps its order.
			int buyerIndex = 0;
			java.util.Iterator iterator = list.iterator();
			while (iterator.hasNext())
			{
				es.quatavan.welvinia.avi.amwater.performance.TWRDemand tWRDemand = (es.quatavan.welvinia.avi.amwater.performance.TWRDemand)iterator.next();
				java.lang.System.@out.println(new java.lang.StringBuilder().append("Buyer_").append(buyerIndex).append(" assigned: ").append(tWRDemand.getAssigned().toString()).toString());
				// Assigned amounts are summed as ints through intValue.
				value = java.lang.Integer.valueOf(value.intValue() + tWRDemand.getAssigned().intValue());
				buyerIndex++;
			}
			// Passes only if the total equals exactly 100000; any shortfall or surplus left by the
			// integer split fails the test.
			org.junit.Assert.assertTrue(new java.lang.StringBuilder().append("Total assigned is not equal to quantity to distribute: ").append(value).append("!=").append(this.quantity).toString(), value.intValue() == this.quantity.intValue());
		}
	}
}
