/*
 * Acts as an agent's controller for a single federation, passing membership, service lookup and
 * institution entry to a FederationHelper. Entering an institution builds a fresh
 * EInstitutionController and asks the helper to enter with it. Only when the helper returns an
 * interface does the controller get that interface and the initial scene. Joining and leaving the
 * federation report to the inherited monitorController when it is monitoring: they mark the agent
 * model active or inactive and add an event. Federation and institution names always come from the
 * helper, which exposes one current federation name at a time.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using java.util;
using JavaSystem = java.lang.System;

using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.kernel;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	public class FederationController : EIAgentController
	{
		/// <summary>
		/// Source of the platform, federation, institution lists and services; every query in this
		/// controller goes through it.
		/// </summary>
		protected internal FederationHelper helper;
		[LineNumberTable(new byte[]
		{
			53, 169, 135
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public FederationController(EIAgent agent, FederationHelper helper) : base(agent)
		{
			this.helper = helper;
		}
		[LineNumberTable(new byte[]
		{
			160, 222, 103, 143, 131,
			167, 255, 15, 71
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool enterEInstitution(string eInstitutionName, string role, Task main)
		{
			// A new controller is made for each attempt. It reaches the helper before it has an
			// institution, and setEInstitution runs only once the helper has returned one.
			EInstitutionController eInstitutionController = new EInstitutionController(this);
			EInstitutionInterface eInstitutionInterface = helper.enterEInstitution(eInstitutionName, eInstitutionController, role);
			bool result;
			if (eInstitutionInterface != null)
			{
				eInstitutionController.setEInstitution(eInstitutionInterface);
				// The initial scene is looked up by institution name at entry time. Whatever
				// enteredEInstitution returns becomes this method's result.
				result = eInstitutionController.enteredEInstitution(helper.getPlatform(), helper.getFederation(), eInstitutionName, helper.getInitialScene(eInstitutionName), role, main);
			}
			else
			{
				result = false;
			}
			return result;
		}
		[LineNumberTable(new byte[]
		{
			72, 108, 134, 108, 108,
			99, 135, 144, 100, 238,
			59, 230, 76, 109, 211
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override ServiceProfile[] getAllServices()
		{
			// Null federation services make the whole result null, even if institutions offer
			// services. Otherwise federation services come first, then each institution's in the
			// helper's order, and null lists are skipped. For example, 2 federation services plus
			// institutions with 3 and null services give 5.
			ServiceProfile[] federationServices = helper.getFederationServices();
			ServiceProfile[] result;
			if (federationServices != null)
			{
				ArrayList arrayList = new ArrayList(Arrays.asList(federationServices));
				string[] eInstitutions = helper.getEInstitutions();
				if (eInstitutions != null)
				{
					for (int i = 0; i < eInstitutions.Length; i++)
					{
						ServiceProfile[] eInstitutionServices = helper.getEInstitutionServices(eInstitutions[i]);
						if (eInstitutionServices != null)
						{
							arrayList.addAll(Arrays.asList(eInstitutionServices));
						}
					}
				}
				// Because the array is presized to the list size, toArray fills it and returns it.
				ServiceProfile[] array = new ServiceProfile[arrayList.size()];
				result = (ServiceProfile[])arrayList.toArray(array);
			}
			else
			{
				result = null;
			}
			return result;
		}
		[LineNumberTable(153), MethodImpl(MethodImplOptions.NoInlining)]
		public override string getPlatformName()
		{
			return helper.getPlatform();
		}
		[LineNumberTable(new byte[]
		{
			113, 119, 112, 113, 255,
			23, 70, 139
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool enter()
		{
			// The agent joins under its own name. The event and the active flag are set only when
			// joining succeeds and only while monitoring is on.
			int entered = helper.enterFederation(agent.getName()) ? 1 : 0;
			if (entered != 0)
			{
				if (monitorController.isMonitoring)
				{
					monitorController.model.setActive(true);
					monitorController.addEvent(new es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentFederationEvent(JavaSystem.currentTimeMillis(), helper.getPlatform(), helper.getFederation(), agent.getName()));
					monitorController.informChanged();
				}
			}
			return entered != 0;
		}
		[LineNumberTable(new byte[]
		{
			160, 72, 108, 108, 108,
			112, 113, 255, 3, 69,
			139
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool exit()
		{
			// Platform and federation are read before exitFederation is called, so the event
			// carries the values as they stood before leaving.
			string platform = helper.getPlatform();
			string federation = helper.getFederation();
			int exited = helper.exitFederation() ? 1 : 0;
			if (exited != 0)
			{
				if (monitorController.isMonitoring)
				{
					monitorController.model.setActive(false);
					monitorController.addEvent(new es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentFederationEvent(JavaSystem.currentTimeMillis(), platform, federation, agent.getName()));
					monitorController.informChanged();
				}
			}
			return exited != 0;
		}
		[LineNumberTable(new byte[]
		{
			160, 95, 108, 131, 203
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override string[] getFederationNames()
		{
			// The single current federation is wrapped in a one-element array; with no federation
			// the result is null, not an empty array.
			string federation = helper.getFederation();
			string[] result;
			if (federation != null)
			{
				result = new string[]
				{
					federation
				};
			}
			else
			{
				result = null;
			}
			return result;
		}
		public override bool enter(string federationName)
		{
			// Returns false without contacting the helper; joining goes through enter() with no
			// arguments.
			return false;
		}
		public override bool exit(string federationName)
		{
			return false;
		}
		[LineNumberTable(249), MethodImpl(MethodImplOptions.NoInlining)]
		public override string[] getEInstitutionNames()
		{
			return helper.getEInstitutions();
		}
		[LineNumberTable(new byte[]
		{
			160, 150, 108, 140, 206
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override string[] getEInstitutionNames(string federationName)
		{
			string federation = helper.getFederation();
			string[] result;
			// Names only the current federation's institutions, compared with Java's
			// case-sensitive equals; any other name or no federation gives null.
			if (federation != null && java.lang.String.instancehelper_equals(federation, federationName))
			{
				result = helper.getEInstitutions();
			}
			else
			{
				result = null;
			}
			return result;
		}
		[LineNumberTable(new byte[]
		{
			160, 180, 108, 135, 135,
			141, 226, 60, 230, 75,
			194
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool enterEInstitution(string role, Task main)
		{
			// Tries institutions in the helper's order and stops at the first that accepts; each
			// failed try leaves its own controller unused. A null or empty list gives false.
			string[] eInstitutions = helper.getEInstitutions();
			bool result;
			if (eInstitutions != null && eInstitutions.Length != 0)
			{
				for (int i = 0; i < eInstitutions.Length; i++)
				{
					if (enterEInstitution(eInstitutions[i], role, main))
					{
						result = true;
						return result;
					}
				}
				result = false;
			}
			else
			{
				result = false;
			}
			return result;
		}
		public override bool enterEInstitution(string federation, string eInstitution, string role, Task main)
		{
			// Returns false without contacting the helper.
			return false;
		}
	}
}
