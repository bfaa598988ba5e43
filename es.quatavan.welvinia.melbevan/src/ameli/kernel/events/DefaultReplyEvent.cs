/*
 * Links a reply to the query it answers, adding that query to the base event's equality, hash and
 * text form.
 */
using java.lang;
using java.util;

using es.quatavan.welvinia.melbevan.ameli.content;

using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
	public class DefaultReplyEvent : DefaultEInstitutionEvent, ReplyEvent
	{
		/// <summary>
		/// Compared and hashed through the java.lang.Object helpers rather than by a direct call on
		/// the query.
		/// </summary>
		protected internal QueryEvent query;

		public DefaultReplyEvent()
		{
			query = null;
		}

		public DefaultReplyEvent(QueryEvent query)
			: base()
		{
			this.query = query;
		}

		public DefaultReplyEvent(long timeStamp, QueryEvent query)
			: base(timeStamp)
		{
			this.query = query;
		}

		public virtual QueryEvent getQuery()
		{
			return query;
		}

		public virtual void setQuery(QueryEvent query)
		{
			this.query = query;
		}

		public override bool equals(object @object)
		{
			// Matches any ReplyEvent whose query is also null or equal, once base.equals holds.
			if (!(@object is ReplyEvent) || !base.equals(@object))
			{
				return false;
			}
			QueryEvent otherReply = ((ReplyEvent)@object).getQuery();
			return (query == null && otherReply == null) || (query != null && java.lang.Object.instancehelper_equals(query, otherReply));
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			// The query hash is added before the multiply: base hash 3 and query hash 1 give
			// (3+1)*31 = 124; a null query gives 93.
			if (query != null)
			{
				hash += java.lang.Object.instancehelper_hashCode(query);
			}
			hash *= 31;
			return hash;
		}

		public override string toString()
		{
			return new StringBuilder().append("ReplyEvent(query:").append(query).append(", timeStamp: ").append(timeStamp).append(")").toString();
		}
	}
}
