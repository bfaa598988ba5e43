/*
 * Connects an agent to a platform through a shared helper. It covers entering and leaving the
 * platform, federations and e-institutions, and looking up services and names. Every call goes
 * through the helper field given at construction. Entering or leaving the platform or a federation
 * also reports an event to the inherited monitor controller while it is monitoring. Entering an
 * e-institution builds a fresh EInstitutionController tied to this object and hands it to the
 * helper; only if the helper returns an interface is that interface attached and entry signalled.
 * The two shorter enterEInstitution overloads search federations and institutions in order and
 * stop at the first successful entry.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	using System.Runtime.CompilerServices;

	using IKVM.Attributes;
	using ikvm.lang;

	public class PlatformController : EIAgentController
	{
		/// <summary>
		/// Source of all platform data and actions; set once in the constructor and dereferenced by
		/// every method, so it must not be null.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.PlatformHelper helper;

		[LineNumberTable(new byte[] { 55, 169, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PlatformController(EIAgent agent, es.quatavan.welvinia.melbevan.ameli.PlatformHelper helper)
			: base(agent)
		{
			this.helper = helper;
		}

		/// <summary>
		/// The controller is created before the helper call because the helper takes it as a
		/// parameter, so a new one is built for every attempt, even a failed one. On a null
		/// interface the method returns false without calling enteredEInstitution, and the
		/// controller is left without an institution.
		/// </summary>
		[LineNumberTable(new byte[] { 161, 72, 103, 144, 131, 167, byte.MaxValue, 7, 71 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool enterEInstitution(string federation, string eInstitutionName, string role, Task main)
		{
			EInstitutionController eInstitutionController = new EInstitutionController(this);
			es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface eInstitutionInterface = helper.enterEInstitution(federation, eInstitutionName, eInstitutionController, role);
			if (eInstitutionInterface != null)
			{
				eInstitutionController.setEInstitution(eInstitutionInterface);
				return eInstitutionController.enteredEInstitution(helper.getPlatform(), federation, eInstitutionName, helper.getInitialScene(federation, eInstitutionName), role, main);
			}
			return false;
		}

		/// <summary>
		/// Returns null when the platform has no service list, even if federations have services.
		/// Otherwise the platform services come first, then each federation's services followed by
		/// those of each of its e-institutions. An institution's services are skipped when its
		/// federation returned null. Example: 2 platform services, plus federation A with 1 service
		/// and two institutions with 1 service each, gives 5 entries. Duplicates are kept.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			74, 108, 134, 108, 108, 109, 106, 144, 135, 110,
			112, 100, 138, 213, 100, 238, 57, 232, 56, 233,
			90, 109, 211
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override es.quatavan.welvinia.melbevan.ameli.ServiceProfile[] getAllServices()
		{
			es.quatavan.welvinia.melbevan.ameli.ServiceProfile[] platformServices = helper.getPlatformServices();
			if (platformServices != null)
			{
				java.util.ArrayList arrayList = new java.util.ArrayList(java.util.Arrays.asList(platformServices));
				string[] federations = helper.getFederations();
				if (federations != null && federations.Length != 0)
				{
					for (int i = 0; i < federations.Length; i++)
					{
						es.quatavan.welvinia.melbevan.ameli.ServiceProfile[] federationServices = helper.getFederationServices(federations[i]);
						if (federationServices != null)
						{
							arrayList.addAll(java.util.Arrays.asList(federationServices));
							string[] eInstitutions = helper.getEInstitutions(federations[i]);
							if (eInstitutions != null)
							{
								for (int j = 0; j < eInstitutions.Length; j++)
								{
									es.quatavan.welvinia.melbevan.ameli.ServiceProfile[] eInstitutionServices = helper.getEInstitutionServices(federations[i], eInstitutions[j]);
									if (eInstitutionServices != null)
									{
										arrayList.addAll(java.util.Arrays.asList(eInstitutionServices));
									}
								}
							}
						}
					}
				}
				es.quatavan.welvinia.melbevan.ameli.ServiceProfile[] result = new es.quatavan.welvinia.melbevan.ameli.ServiceProfile[arrayList.size()];
				return (es.quatavan.welvinia.melbevan.ameli.ServiceProfile[])arrayList.toArray(result);
			}
			return null;
		}


		[LineNumberTable(169)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getPlatformName()
		{
			return helper.getPlatform();
		}

		/// <summary>
		/// Enters under the agent's name. On success while monitoring, it marks the monitor model
		/// active, records a timestamped entry event and notifies listeners, in that order. A
		/// failed entry reports nothing.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 65, 119, 112, 113, byte.MaxValue, 12, 70, 139 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool enter()
		{
			bool entered = helper.enterPlatform(agent.getName());
			if (entered)
			{
				if (monitorController.isMonitoring)
				{
					monitorController.model.setActive(true);
					monitorController.addEvent(new es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentPlatformEvent(java.lang.System.currentTimeMillis(), helper.getPlatform(), agent.getName()));
					monitorController.informChanged();
				}
			}
			return entered;
		}

		/// <summary>
		/// Mirrors enter(): on success while monitoring, it marks the model inactive and records an
		/// exit event carrying the platform name read from the helper after leaving.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 88, 108, 108, 112, 113, byte.MaxValue, 12, 70, 139 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool exit()
		{
			helper.getPlatform();
			bool exited = helper.exitPlatform();
			if (exited)
			{
				if (monitorController.isMonitoring)
				{
					monitorController.model.setActive(false);
					monitorController.addEvent(new es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentPlatformEvent(java.lang.System.currentTimeMillis(), helper.getPlatform(), agent.getName()));
					monitorController.informChanged();
				}
			}
			return exited;
		}

		[LineNumberTable(221)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string[] getFederationNames()
		{
			return helper.getFederations();
		}

		/// <summary>
		/// Unlike platform entry, federation entry records an event but does not change the monitor
		/// model's active flag.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 119, 109, 112, byte.MaxValue, 13, 70, 139 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool enter(string federationName)
		{
			bool entered = helper.enterFederation(federationName);
			if (entered && monitorController.isMonitoring)
			{
				monitorController.addEvent(new es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentFederationEvent(java.lang.System.currentTimeMillis(), helper.getPlatform(), federationName, agent.getName()));
				monitorController.informChanged();
			}
			return entered;
		}

		[LineNumberTable(new byte[] { 160, 145, 109, 112, byte.MaxValue, 13, 70, 139 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool exit(string federationName)
		{
			bool exited = helper.exitFederation(federationName);
			if (exited && monitorController.isMonitoring)
			{
				monitorController.addEvent(new es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentFederationEvent(java.lang.System.currentTimeMillis(), helper.getPlatform(), federationName, agent.getName()));
				monitorController.informChanged();
			}
			return exited;
		}

		/// <summary>
		/// Returns null only when the helper has no federation list. Federations whose institution
		/// list is null add nothing, so the result may be empty. Names are concatenated in
		/// federation order and not deduplicated, so an institution name used in two federations
		/// appears twice.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 166, 108, 134, 102, 103, 111, 131, 237, 60,
			230, 73, 109, 133, 211, 227, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string[] getEInstitutionNames()
		{
			string[] federations = helper.getFederations();
			if (federations != null)
			{
				java.util.ArrayList arrayList = new java.util.ArrayList();
				for (int i = 0; i < federations.Length; i++)
				{
					string[] eInstitutions = helper.getEInstitutions(federations[i]);
					if (eInstitutions != null)
					{
						arrayList.addAll(java.util.Arrays.asList(eInstitutions));
					}
				}
				string[] array = new string[arrayList.size()];
				if (array.Length != 0)
				{
					return (string[])arrayList.toArray(array);
				}
				return array;
			}
			return null;
		}

		[LineNumberTable(321)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string[] getEInstitutionNames(string federationName)
		{
			return helper.getEInstitutions(federationName);
		}

		/// <summary>
		/// Tries every institution of every federation in order and returns true at the first
		/// successful four-argument entry. Returns false when there are no federations or none
		/// accepts. Each failed attempt still creates its own EInstitutionController.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 231, 108, 109, 106, 111, 135, 103, 240, 69,
			226, 58, 230, 60, 233, 84, 194
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool enterEInstitution(string role, Task main)
		{
			string[] federations = helper.getFederations();
			int i;
			if (federations != null && federations.Length != 0)
			{
				for (i = 0; i < federations.Length; i++)
				{
					string[] eInstitutions = helper.getEInstitutions(federations[i]);
					if (eInstitutions != null && eInstitutions.Length != 0)
					{
						for (int j = 0; j < eInstitutions.Length; j++)
						{
							if (enterEInstitution(federations[i], eInstitutions[j], role, main))
							{
								return true;
							}
						}
					}
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Tries the named institution in each federation in order, stopping at the first success;
		/// returns false for a null or empty federation list.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 29, 108, 103, 135, 142, 226, 60, 230, 74,
			194
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool enterEInstitution(string eInstitution, string role, Task main)
		{
			string[] federations = helper.getFederations();
			if (federations != null && federations.Length != 0)
			{
				for (int i = 0; i < federations.Length; i++)
				{
					if (enterEInstitution(federations[i], eInstitution, role, main))
					{
						return true;
					}
				}
				return false;
			}
			return false;
		}
	}
}
