/*
 * A publisher that registers subscribers against an event class, with or without an
 * EInstitutionEventFilter, and returns a bool from every subscribe and unsubscribe call. The class
 * is a java.lang.Class, and the Signature attribute gives Java callers its wildcard generic type.
 * Each subscribe form has an unsubscribe form that takes the same arguments.
 */
using IKVM.Attributes;
using java.lang;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onevents
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventPublisher" })]
	public interface EInstitutionEventService : global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventPublisher
	{
		[Signature("(Ljava/lang/Class<*>;Les/quatavan/welvinia/melbevan/ameli/onevents/EInstitutionEventFilter;Les/quatavan/welvinia/melbevan/ameli/kernel/EInstitutionEventSubscriber;)Z")]
		bool subscribe(global::java.lang.Class c, global::es.quatavan.welvinia.melbevan.ameli.onevents.EInstitutionEventFilter eief, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventSubscriber eies);

		[Signature("(Ljava/lang/Class<*>;Les/quatavan/welvinia/melbevan/ameli/onevents/EInstitutionEventFilter;Les/quatavan/welvinia/melbevan/ameli/kernel/EInstitutionEventSubscriber;)Z")]
		bool unsubscribe(global::java.lang.Class c, global::es.quatavan.welvinia.melbevan.ameli.onevents.EInstitutionEventFilter eief, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventSubscriber eies);

		// This overload takes only the subscriber, with no class or filter, unlike the other two
		// unsubscribe forms.
		bool unsubscribe(global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventSubscriber eies);

		[Signature("(Ljava/lang/Class<*>;Les/quatavan/welvinia/melbevan/ameli/kernel/EInstitutionEventSubscriber;)Z")]
		bool subscribe(global::java.lang.Class c, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventSubscriber eies);

		[Signature("(Ljava/lang/Class<*>;Les/quatavan/welvinia/melbevan/ameli/kernel/EInstitutionEventSubscriber;)Z")]
		bool unsubscribe(global::java.lang.Class c, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventSubscriber eies);
	}
}
