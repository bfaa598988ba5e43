/*
 * Extends EnteredAgentsEvent and adds protocol properties held in a java.util.List, so one event
 * carries state, players, timestamp and the property list.
 */
using IKVM.Attributes;
using java.util;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredAgentsEvent" })]
	public interface ExitedSubPerformativeStructureEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredAgentsEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionEvent
	{
		// The Signature attribute gives Java callers a List of Property, but C# sees a raw
		// java.util.List. Its element type is not checked at compile time, so callers must cast
		// each element they read.
		[Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/common/model/Property;>;")]
		global::java.util.List getProtocolProperties();

		[Signature("(Ljava/util/List<Les/quatavan/welvinia/melbevan/common/model/Property;>;)V")]
		void setProtocolProperties(global::java.util.List l);
	}
}
