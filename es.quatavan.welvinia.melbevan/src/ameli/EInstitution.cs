/*
 * Provides the shared base for an electronic institution element: it tracks the enclosing
 * federation, the institution model and a profile, and manages attached services and monitors
 * inherited from DefaultElement. Services receive the profile through setUp when added and lose it
 * on removal or reset. The lifecycle hooks informStarted, informEntered, informExited and
 * informFinished tell every EInstitutionMonitor about the main performative structure, which is
 * reached through the node returned by getInitialNode, and its initial and final scenes. Each
 * broadcast holds the monitors lock and stamps all monitors with one shared time stamp.
 * buildAndSetNormEngine combines the engines of all norm services into the one engine handed to
 * the manager.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.norms;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.ameli
{

	/// <summary>
	/// Subclasses supply the conversation graph, agent entry and player queries; the base class
	/// handles naming, services, monitors and norm engine assembly.
	/// </summary>
	public abstract class EInstitution : DefaultElement
	{
		/// <summary>
		/// Stays null until setFederation is called; naming, toString and the platform and
		/// federation name getters fall back to null or "null" text while it is unset.
		/// </summary>
		protected internal Federation federation;
		/// <summary>
		/// Created in the constructor with this instance as owner, and handed to each added
		/// EInstitutionService through setUp.
		/// </summary>
		protected internal DefaultEInstitutionProfile profile;
		protected internal ElectronicInstitution model;

		/// <summary>
		/// The monitor broadcasts call getPerformativeStructure on this result without a null
		/// check, so it must be non-null by the time those hooks run.
		/// </summary>
		public abstract ConversationAttribute getInitialNode();

		public abstract EInstitutionInterface enter(AgentInterface ai, AgentAttribute aa);

		public abstract bool isClosing();

		public abstract bool isPlaying(string str);

		/// <summary>
		/// Used only by the start and finish broadcasts, which report it as the second scene
		/// created or destroyed.
		/// </summary>
		public abstract ConversationAttribute getFinalNode();

		public abstract string[] getPlayers();

		public virtual DefaultEInstitutionProfile getProfile()
		{
			return profile;
		}

		[LineNumberTable(new byte[] { 160, 135, 131, 162, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool remove(EInstitutionService service)
		{
			// A null service is refused with false rather than an exception.
			if (service == null)
			{
				return false;
			}
			// Detaches the profile before the element drops the service, mirroring the
			// setUp(profile) call in add.
			service.setUp(null);
			return base.remove(service);
		}

		[LineNumberTable(new byte[] { 160, 98, 179, 194, 108, 104, 144, 103, 194 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool add(EInstitutionService service)
		{
			// Norm services are refused while the institution runs, because buildAndSetNormEngine
			// reads them only when it is called and a late one would not reach the engine.
			if (service == null || ((service is EInstitutionNormService) && isRunning()))
			{
				return false;
			}
			// The profile must be set before the pair is started, so a service that starts
			// immediately already sees it.
			service.setUp(profile);
			ServicePair servicePair = new ServicePair(this, service);
			// When the institution is already running the new pair is started at once; if start
			// fails, the setUp is undone and the service is not listed.
			if (isRunning() && !servicePair.start())
			{
				service.setUp(null);
				return false;
			}
			// The result of the list add is returned as is, so the caller learns whether the pair
			// was stored.
			return services.add(servicePair);
		}

		public virtual Federation getFederation()
		{
			return federation;
		}

		public virtual ElectronicInstitution getModel()
		{
			return model;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 162, 68, 136, 199 })]
		public virtual string getFullName()
		{
			// Without a federation the bare name is the full name.
			if (federation == null)
			{
				return name;
			}
			// The federation's own full name is prefixed, so a federation whose full name is "P.F"
			// and an institution named "E" give "P.F.E".
			return new java.lang.StringBuilder().append(federation.getFullName()).append(".").append(name).toString();
		}

		[LineNumberTable(new byte[] { 162, 92, 141, 103, 108, 150, 115, 140, 169, 109, 191, 55, 250, 74, 252, 56, 130, 114, 255, 32, 47, 244, 91, 149 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informWorldPropertyChanged(string name, object value)
		{
			// Holding the monitors lock keeps the list stable while it is walked by index with a
			// size read once.
			lock (monitors)
			{
				// All monitors get the same time stamp, so a single change is reported with one
				// time across every listener.
				long timeStamp = getTimeStamp();
				int count = monitors.size();
				int i = 0;
				while (i < count)
				{
					object element = monitors.get(i);
					// Entries that are not EInstitutionMonitor are skipped silently.
					if (element is EInstitutionMonitor)
					{
						EInstitutionMonitor eInstitutionMonitor = (EInstitutionMonitor)element;
						try
						{
							if (logger.isDebugEnabled())
							{
								logger.debug(new java.lang.StringBuilder().append(eInstitutionMonitor).append(".changedWorldPropertyValue(").append(name).append(",")
									.append(value)
									.append(",")
									.append(timeStamp)
									.append(")")
									.toString());
							}
							eInstitutionMonitor.changedWorldPropertyValue(name, value, timeStamp);
						}
						catch (Exception exception)
						{
							// A failing monitor is logged at WARN and the loop goes on, so one bad
							// monitor cannot block the others.
							Exception ex = ByteCodeHelper.MapException<Exception>(exception, ByteCodeHelper.MapFlags.None);
							if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
							{
								logger.warn(new java.lang.StringBuilder().append("The monitor '").append(eInstitutionMonitor).append("' can't be informed that a world property has changed.")
									.toString(), ex);
							}
						}
					}
					i++;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 40, 136, 103, 140 })]
		public EInstitution()
		{
			federation = null;
			// Each institution owns a fresh profile that refers back to it.
			profile = new DefaultEInstitutionProfile(this);
		}

		public virtual void setFederation(Federation federation)
		{
			this.federation = federation;
		}

		[LineNumberTable(new byte[] { 77, 136, 194 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual string getPlatformName()
		{
			// Returns null while the institution is not attached to a federation, rather than
			// throwing.
			if (federation == null)
			{
				return null;
			}
			return federation.getPlatformName();
		}

		[LineNumberTable(new byte[] { 93, 136, 194 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual string getFederationName()
		{
			if (federation == null)
			{
				return null;
			}
			return federation.getName();
		}

		public virtual void setModel(ElectronicInstitution model)
		{
			this.model = model;
		}

		[LineNumberTable(270)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool add(EInstitutionMonitor monitor)
		{
			// Typed overload so monitors are registered through the same base list that the inform
			// methods walk.
			return base.add(monitor);
		}

		[LineNumberTable(284)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool remove(EInstitutionMonitor monitor)
		{
			return base.remove(monitor);
		}

		[LineNumberTable(new byte[] { 160, 225, 141, 108, 134, 114, 109, 241, 60, 230, 73, 175, 166, 139 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void reset()
		{
			// Every EInstitutionService is detached from the profile under the services lock
			// before the base and profile resets run.
			lock (services)
			{
				int count = services.size();
				int i = 0;
				while (i < count)
				{
					ServicePair servicePair = (ServicePair)services.get(i);
					// Only EInstitutionService entries have setUp, so other service kinds in the
					// list are left alone.
					if (servicePair.service is EInstitutionService)
					{
						((EInstitutionService)servicePair.service).setUp(null);
					}
					i++;
				}
			}
			// The base reset runs after the services are detached, and the profile is reset last.
			base.reset();
			profile.reset();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 254, 139, 127, 17, 141, 221, 255, 19, 69 })]
		public override string toString()
		{
			// The text always has three dot-separated parts, platform, federation and name, with
			// "null" in place of a missing part; a federation "F" without a platform and name "E"
			// gives "null.F.E".
			if (federation != null)
			{
				string text = new java.lang.StringBuilder().append(federation.getName()).append(".").append(name).toString();
				if (federation.getPlatform() == null)
				{
					return new java.lang.StringBuilder().append("null.").append(text).toString();
				}
				return new java.lang.StringBuilder().append(federation.getPlatform().getName()).append(".").append(text).toString();
			}
			// With no federation both prefixes are "null", so "E" becomes "null.null.E".
			return new java.lang.StringBuilder().append("null.null.").append(name).toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 26, 140, 141, 103, 103, 103, 109, 150, 116, 137, 169, 250, 75, 255, 0, 56, 98, 114, 255, 64, 51, 246, 88, 149 })]
		public virtual void informEntered(AgentAttribute agent)
		{
			// The base element records the entry by name before the monitors are told, the reverse
			// of informExited.
			base.informEntered(agent.getName());
			lock (monitors)
			{
				ConversationAttribute initialNode = getInitialNode();
				// Entry is reported against the main performative structure, reached through the
				// initial node.
				ConversationAttribute performativeStructure = initialNode.getPerformativeStructure();
				long timeStamp = getTimeStamp();
				int count = monitors.size();
				int i = 0;
				while (i < count)
				{
					object element = monitors.get(i);
					if (element is EInstitutionMonitor)
					{
						EInstitutionMonitor eInstitutionMonitor = (EInstitutionMonitor)element;
						try
						{
							// The full AgentAttribute from the caller is passed on unchanged.
							eInstitutionMonitor.enteredPerformativeStructure(performativeStructure, agent, timeStamp);
						}
						catch (Exception exception)
						{
							Exception ex = ByteCodeHelper.MapException<Exception>(exception, ByteCodeHelper.MapFlags.None);
							if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
							{
								logger.warn(new java.lang.StringBuilder().append("Can't inform to the monitor '").append(eInstitutionMonitor).append("' that the agent '").append(agent)
									.append("' has entered to the main performative structure '")
									.append(performativeStructure)
									.append("'.")
									.toString(), ex);
							}
						}
					}
					i++;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 72, 141, 103, 103, 103, 109, 150, 116, 137, 169, 255, 1, 75, 255, 0, 56, 98, 114, 255, 64, 51, 246, 88, 149, 135 })]
		protected internal override void informExited(string agent)
		{
			// Monitors hear about the exit first and the base element is informed last, after the
			// lock is released.
			lock (monitors)
			{
				ConversationAttribute initialNode = getInitialNode();
				ConversationAttribute performativeStructure = initialNode.getPerformativeStructure();
				long timeStamp = getTimeStamp();
				int count = monitors.size();
				int i = 0;
				while (i < count)
				{
					object element = monitors.get(i);
					if (element is EInstitutionMonitor)
					{
						EInstitutionMonitor eInstitutionMonitor = (EInstitutionMonitor)element;
						try
						{
							// Only the agent name is known here, so a new AgentAttribute is built
							// with a null second argument.
							eInstitutionMonitor.exitedPerformativeStructure(performativeStructure, new AgentAttribute(agent, null), timeStamp);
						}
						catch (Exception exception)
						{
							Exception ex = ByteCodeHelper.MapException<Exception>(exception, ByteCodeHelper.MapFlags.None);
							if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
							{
								logger.warn(new java.lang.StringBuilder().append("Can't inform to the monitor '").append(eInstitutionMonitor).append("' that the agent '")
									.append(agent)
									.append("' has exited to the main performative structure '")
									.append(performativeStructure)
									.append("'.")
									.toString(), ex);
							}
						}
					}
					i++;
				}
			}
			base.informExited(agent);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 115, 130, 103, 131, 103, 99, 103, 99, 231, 69 })]
		public virtual Ontology getModelOntology()
		{
			// Any missing link in model, main performative structure or dialogical framework
			// yields null rather than an exception.
			Ontology result = null;
			ElectronicInstitution electronicInstitution = getModel();
			if (electronicInstitution != null)
			{
				PerformativeStructure mainPerformativeStructure = electronicInstitution.getMainPerformativeStructure();
				if (mainPerformativeStructure != null)
				{
					DialogicalFramework dialogicalFramework = mainPerformativeStructure.getDialogicalFramework();
					if (dialogicalFramework != null)
					{
						result = dialogicalFramework.getOntology();
					}
				}
			}
			return result;
		}

		[LineNumberTable(new byte[] { 161, 139, 166, 141, 103, 103, 103, 104, 109, 153, 116, 140, 169, 109, 191, 45, 138, 109, 191, 40, 143, 109, 191, 40, 
			255, 0, 77, 252, 53, 130, 114, 255, 32, 35, 246, 106, 149 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void informStarted()
		{
			// The base start hook runs first, and the monitors hear about the start afterwards.
			base.informStarted();
			lock (monitors)
			{
				// Both scene nodes and the structure are read once before the loop, so all
				// monitors see the same objects.
				ConversationAttribute initialNode = getInitialNode();
				ConversationAttribute finalNode = getFinalNode();
				ConversationAttribute performativeStructure = initialNode.getPerformativeStructure();
				long timeStamp = getTimeStamp();
				int count = monitors.size();
				int i = 0;
				while (i < count)
				{
					object element = monitors.get(i);
					if (element is EInstitutionMonitor)
					{
						EInstitutionMonitor eInstitutionMonitor = (EInstitutionMonitor)element;
						try
						{
							if (logger.isDebugEnabled())
							{
								logger.debug(new java.lang.StringBuilder().append(eInstitutionMonitor).append(".startedPerformativeStructure(").append(name).append(",")
									.append(timeStamp)
									.append(")")
									.toString());
							}
							// Per monitor the order is structure start, then the initial scene,
							// then the final scene, all labelled "W0" and sharing one time stamp.
							eInstitutionMonitor.startedPerformativeStructure(performativeStructure, timeStamp);
							if (logger.isDebugEnabled())
							{
								logger.debug(new java.lang.StringBuilder().append(eInstitutionMonitor).append(".createdScene(").append(initialNode).append(",W0,")
									.append(timeStamp)
									.append(")")
									.toString());
							}
							eInstitutionMonitor.createdScene(initialNode, "W0", timeStamp);
							if (logger.isDebugEnabled())
							{
								logger.debug(new java.lang.StringBuilder().append(eInstitutionMonitor).append(".createdScene(").append(finalNode).append(",W0,")
									.append(timeStamp)
									.append(")")
									.toString());
							}
							eInstitutionMonitor.createdScene(finalNode, "W0", timeStamp);
						}
						catch (Exception exception)
						{
							Exception ex = ByteCodeHelper.MapException<Exception>(exception, ByteCodeHelper.MapFlags.None);
							if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
							{
								logger.warn(new java.lang.StringBuilder().append("The monitor '").append(eInstitutionMonitor).append("' can't be informed of main performative structure starts.")
									.toString(), ex);
							}
						}
					}
					i++;
				}
			}
		}

		[LineNumberTable(new byte[] { 161, 202, 141, 103, 103, 103, 104, 109, 153, 116, 140, 169, 109, 191, 40, 138, 109, 191, 40, 138, 109, 191, 40, 250, 
			77, 252, 53, 130, 114, 255, 32, 35, 246, 106, 149, 134 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void informFinished()
		{
			// Monitors are told before the base finish hook, which runs last outside the lock.
			lock (monitors)
			{
				ConversationAttribute initialNode = getInitialNode();
				ConversationAttribute finalNode = getFinalNode();
				ConversationAttribute performativeStructure = initialNode.getPerformativeStructure();
				long timeStamp = getTimeStamp();
				int count = monitors.size();
				int i = 0;
				while (i < count)
				{
					object element = monitors.get(i);
					if (element is EInstitutionMonitor)
					{
						EInstitutionMonitor eInstitutionMonitor = (EInstitutionMonitor)element;
						try
						{
							if (logger.isDebugEnabled())
							{
								logger.debug(new java.lang.StringBuilder().append(eInstitutionMonitor).append(".destroyedScene(").append(initialNode).append(",")
									.append(timeStamp)
									.append(")")
									.toString());
							}
							// Teardown reverses the start order: initial scene, then final scene,
							// then the structure finish.
							eInstitutionMonitor.destroyedScene(initialNode, timeStamp);
							if (logger.isDebugEnabled())
							{
								logger.debug(new java.lang.StringBuilder().append(eInstitutionMonitor).append(".destroyedScene(").append(finalNode).append(",")
									.append(timeStamp)
									.append(")")
									.toString());
							}
							eInstitutionMonitor.destroyedScene(finalNode, timeStamp);
							if (logger.isDebugEnabled())
							{
								logger.debug(new java.lang.StringBuilder().append(eInstitutionMonitor).append(".finishedPerformativeStructure(").append(performativeStructure)
									.append(",")
									.append(timeStamp)
									.append(")")
									.toString());
							}
							eInstitutionMonitor.finishedPerformativeStructure(performativeStructure, timeStamp);
						}
						catch (Exception exception)
						{
							Exception ex = ByteCodeHelper.MapException<Exception>(exception, ByteCodeHelper.MapFlags.None);
							if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
							{
								logger.warn(new java.lang.StringBuilder().append("The monitor '").append(eInstitutionMonitor).append("' can't be informed of main performative structure starts.")
									.toString(), ex);
							}
						}
					}
					i++;
				}
			}
			base.informFinished();
		}

		[Signature("(Les/quatavan/welvinia/melbevan/ameli/kernel/EInstitutionManager<**>;)V")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			162, 11, 141, 98, 130, 108, 139, 116, 145, 110,
			131, 167, 144, 131, 133, 136, 104, 138, 130, 255,
			4, 40, 235, 95, 131, 189, 143
		})]
		protected internal virtual void buildAndSetNormEngine(EInstitutionManager manager)
		{
			// Holding the services lock keeps the set of norm services fixed while their engines
			// are built.
			lock (services)
			{
				// The listener is fetched from the manager lazily, so it is requested once and
				// only if at least one norm service exists.
				NormListener normListener = null;
				NormEngine normEngine = null;
				int count = services.size();
				int i = 0;
				while (i < count)
				{
					ServicePair servicePair = (ServicePair)services.get(i);
					if (servicePair.service is EInstitutionNormService)
					{
						EInstitutionNormService eInstitutionNormService = (EInstitutionNormService)servicePair.service;
						if (normListener == null)
						{
							normListener = manager.getNormListener();
						}
						// Each norm service builds its own engine against the same model and
						// listener.
						NormEngine item = eInstitutionNormService.buildNormEngine(model, normListener);
						if (normEngine == null)
						{
							// A single norm service's engine is used directly without wrapping.
							normEngine = item;
						}
						else if (normEngine is MultipleNormEngine)
						{
							MultipleNormEngine multipleNormEngine = (MultipleNormEngine)normEngine;
							multipleNormEngine.addNormEngine(item);
						}
						else
						{
							// The second engine triggers wrapping of the first and second into one
							// MultipleNormEngine.
							normEngine = new MultipleNormEngine(normEngine, item);
						}
					}
					i++;
				}
				// With no norm services the manager's norm engine is left unchanged.
				if (normEngine != null)
				{
					manager.setNormEngine(normEngine);
				}
			}
		}
	}
}
