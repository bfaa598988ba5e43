using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.services
{
	/// <summary>
	/// A service whose base list makes it an EInstitutionService, a PlatformService and a
	/// FederationService. It registers a TimerListener under a string with either one or two long
	/// values. cancelTask drops one string for a listener and returns a bool, while unregister
	/// removes the listener and returns nothing.
	/// </summary>
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.EInstitutionService", "es.quatavan.welvinia.melbevan.ameli.PlatformService", "es.quatavan.welvinia.melbevan.ameli.FederationService" })]
	public interface TimerService : global::es.quatavan.welvinia.melbevan.ameli.EInstitutionService, global::es.quatavan.welvinia.melbevan.ameli.Service, global::es.quatavan.welvinia.melbevan.ameli.PlatformService, global::es.quatavan.welvinia.melbevan.ameli.FederationService
	{
		void register(global::es.quatavan.welvinia.melbevan.ameli.services.TimerListener tl, string str, long l);

		void register(global::es.quatavan.welvinia.melbevan.ameli.services.TimerListener tl, string str, long l1, long l2);

		void unregister(global::es.quatavan.welvinia.melbevan.ameli.services.TimerListener tl);

		bool cancelTask(global::es.quatavan.welvinia.melbevan.ameli.services.TimerListener tl, string str);
	}
}
