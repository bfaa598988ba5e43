/*
 * Holds addressee agents, norm names, a context conversation and a long timestamp, each through a
 * getter and setter. It is Cloneable, with clone returning object. Whether a clone shares the
 * arrays is up to implementations.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	
	
	[Implements(new string[] { "java.lang.Cloneable" })]
	public interface NormativePosition : global::java.lang.Cloneable.__Interface
	{
		global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getAddressees();

		string[] getNormNames();

		void setNormNames(string[] strarr);

		global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getContext();

		void setContext(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca);

		void setAddressees(global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] aaarr);

		long getTimeStamp();

		void setTimeStamp(long l);

		object clone();
	}
}
