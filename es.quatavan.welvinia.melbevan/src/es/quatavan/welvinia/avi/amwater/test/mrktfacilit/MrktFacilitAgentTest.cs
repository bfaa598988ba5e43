/*
 * Checks that MrktFacilitAgent's ascending and descending price-ordering methods keep the number
 * of registers in its list. setUp builds ten TWRRegister entries and gives them to an agent
 * created with null arguments. Each entry wraps a TWRights priced from a fixed table, and each
 * TWRights wraps a WRights tied to one shared Area. Each test orders the list, prints its size and
 * asserts that ten entries remain.
 */
using System;
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.avi.amwater.test.mrktfacilit
{
	public class MrktFacilitAgentTest : global::java.lang.Object
	{
		/// <summary>
		/// Agent under test. Both tests dereference it, so setUp must run before either of them.
		/// </summary>
		internal global::es.quatavan.welvinia.avi.amwater.mrktfacilit.MrktFacilitAgent mfa;
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(15)]
		public MrktFacilitAgentTest()
			: base() {
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new global::System.Type[] {typeof(global::java.lang.Exception)})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 163, 142, 102, 102, 139, 102, 113, 117, 117, 
		117, 117, 117, 117, 117, 117, 149, 108, 127, 30, 127, 21, 127, 6, 233, 60, 
		251, 71, 108 })]
		public virtual void  setUp()
		{
			// All three constructor arguments are null; the tests use only the register list that
			// is set later.
			mfa = new global::es.quatavan.welvinia.avi.amwater.mrktfacilit.MrktFacilitAgent((string) null, null, null);
			global::java.util.ArrayList twrrList = new global::java.util.ArrayList();
			global::es.quatavan.welvinia.avi.amwater.performance.Area area = new global::es.quatavan.welvinia.avi.amwater.performance.Area();
			area.setId("1");
			// Ten price factors, from 1.0 up to 10.0, read back by index c in the loop below.
			global::java.util.ArrayList randomPrice = new global::java.util.ArrayList();
			((global::java.util.List)randomPrice).add((global::java.lang.Double.valueOf((double)(1.0F))));
			((global::java.util.List)randomPrice).add((global::java.lang.Double.valueOf(2.0)));
			((global::java.util.List)randomPrice).add((global::java.lang.Double.valueOf(3.0)));
			((global::java.util.List)randomPrice).add((global::java.lang.Double.valueOf(4.0)));
			((global::java.util.List)randomPrice).add((global::java.lang.Double.valueOf(5.0)));
			((global::java.util.List)randomPrice).add((global::java.lang.Double.valueOf(6.0)));
			((global::java.util.List)randomPrice).add((global::java.lang.Double.valueOf(7.0)));
			((global::java.util.List)randomPrice).add((global::java.lang.Double.valueOf(8.0)));
			((global::java.util.List)randomPrice).add((global::java.lang.Double.valueOf(9.0)));
			((global::java.util.List)randomPrice).add((global::java.lang.Double.valueOf(10.0)));
			// c takes the values 0 to 9 and adds one register on each pass, so the list reaches
			// the size of 10 that both tests expect.
			for (global::java.lang.Integer c = (global::java.lang.Integer.valueOf(0)); c.intValue() < 10; c = (global::java.lang.Integer.valueOf(c.intValue() + 1)))
			{
				// Every WRights shares the Area with id 1. Its id is c as text, and its label is
				// Seller_Bot_ followed by c, for example Seller_Bot_3.
				global::es.quatavan.welvinia.avi.amwater.performance.WRights wrights = new global::es.quatavan.welvinia.avi.amwater.performance.WRights(c.ToString(), area, (global::java.lang.Long.valueOf(0)), new global::java.lang.Double(100000.0), new global::java.lang.StringBuilder().append("Seller_Bot_").append(c.ToString())
					.ToString());
				// The price is the factor at index c times 1000: c = 3 reads 4.0 and gives 4000.0.
				// Prices therefore rise from 1000.0 to 10000.0 in insertion order, so the list is
				// already ascending before any ordering call.
				global::es.quatavan.welvinia.avi.amwater.performance.TWRights twr = new global::es.quatavan.welvinia.avi.amwater.performance.TWRights(c.ToString(), (global::java.lang.Double.valueOf(((global::java.lang.Double)((global::java.util.List)randomPrice).get(c.intValue())).doubleValue() * 1000.0)), wrights);
				// The second value is c * 10.0, so c = 3 gives 30.0.
				global::es.quatavan.welvinia.avi.amwater.performance.TWRRegister twrr = new global::es.quatavan.welvinia.avi.amwater.performance.TWRRegister(c.ToString(), (global::java.lang.Double.valueOf(c.intValue() * 10.0)), twr);
				((global::java.util.List)twrrList).add(twrr);
			}
			// The list is handed to the agent only after all ten entries are in it.
			mfa.setTwrrList(twrrList);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 1, 107, 159, 15 })]
		public virtual void  testOrderAscendingPriceTWRRegisterList()
		{
			// The size is read back through getTwrrList after ordering, so the check applies to
			// whatever list the agent holds at that point.
			mfa.orderAscendingPriceTWRRegisterList();
			global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("size:\t").append(mfa.getTwrrList().size())
				.ToString());
			// True only if the count is still 10, the number of entries setUp added.
			bool b1 = mfa.getTwrrList().size() == 10;
			org.junit.Assert.assertTrue("Ascending order changed the number of registers", b1);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 17, 107, 159, 15 })]
		public virtual void  testOrderDescendingPriceTWRRegisterList()
		{
			// Same size check as the ascending test, run against the list as setUp inserted it, in
			// ascending price order.
			mfa.orderDescendingPriceTWRRegisterList();
			global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("size:\t").append(mfa.getTwrrList().size())
				.ToString());
			bool b1 = mfa.getTwrrList().size() == 10;
			org.junit.Assert.assertTrue("Descending order changed the number of registers", b1);
		}
	}
}
