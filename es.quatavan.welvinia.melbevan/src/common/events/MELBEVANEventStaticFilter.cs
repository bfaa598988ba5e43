/*
 * A fixed filter that returns its stored constant whatever the event is. The constant can be
 * changed later through setConstant.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.events
{
	public class MELBEVANEventStaticFilter
		: java.lang.Object, MELBEVANEventFilter
	{
		protected internal bool constant;

		public MELBEVANEventStaticFilter(bool constant)
		{
			this.constant = constant;
		}

		public virtual bool getConstant()
		{
			return this.constant;
		}

		public virtual void setConstant(bool constant)
		{
			this.constant = constant;
		}

		public static MELBEVANEventStaticFilter buildTrueFilter()
		{
			return new MELBEVANEventStaticFilter(true);
		}

		public static MELBEVANEventStaticFilter buildFalseFilter()
		{
			return new MELBEVANEventStaticFilter(false);
		}

		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj is MELBEVANEventStaticFilter)
			{
				MELBEVANEventStaticFilter melbeVanEventStaticFilter = (MELBEVANEventStaticFilter)obj;
				// Two static filters are equal exactly when their constants match.
				return this.constant == melbeVanEventStaticFilter.getConstant();
			}
			return false;
		}

		public override int hashCode()
		{
			int hash = 31;
			// Java's Boolean hash is 1231 for true and 1237 for false, so the results are 1262 and
			// 1268.
			return hash + new java.lang.Boolean(this.constant).hashCode();
		}

		public override string toString()
		{
			return new java.lang.StringBuilder().append("MELBEVANEventStaticFilter(constant: ").append(this.constant)
				.append(")")
				.toString();
		}

		public virtual bool apply(MELBEVANEvent @event)
		{
			// The event is never read, so even null gets the constant.
			return this.constant;
		}
	}
}
