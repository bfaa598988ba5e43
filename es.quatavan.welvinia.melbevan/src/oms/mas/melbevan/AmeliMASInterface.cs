/*
 * Connects an OMS system to a multi-agent platform that is built from a configuration file.
 * initialize loads platform properties from the configuration path and has an OMSEventConfigurator
 * build the platform against this object and its world service. The first step call on a platform
 * that is not running starts it; later calls step every registered Stepable in list order. The
 * queue publish service and the timers all share the stepables list, through their build and add
 * methods. setProperty records each value in worldProperties and notifies the world service only
 * when the value for a key actually changes.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;

namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan
{
	public class AmeliMASInterface : AbstractOMSInterface
	{
		/// <summary>
		/// When this is null, initialize returns false without building anything.
		/// </summary>
		protected internal string ameliConfigurationPath;

		protected internal Platform platform;

		protected internal OMSEventEInstitution omsEventEInstitution;

		protected internal OMSQueuePublishService omsQueuePublishService;

		/// <summary>
		/// Holds every object stepped in step(); the build and add methods fill it, and initialize
		/// clears it.
		/// </summary>
		[SignatureAttribute("Ljava/util/List<Les/quatavan/welvinia/melbevan/oms/mas/melbevan/Stepable;>;")]
		protected internal global::java.util.List stepables;

		protected internal OMSWorldService omsWorldService;

		/// <summary>
		/// Keeps the last value set for each key, so that setProperty can tell whether a new value
		/// is a change.
		/// </summary>
		[SignatureAttribute("Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		protected internal global::java.util.Map worldProperties;

		public virtual Platform getPlatform()
		{
			return platform;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			152,
			149,
			111,
			162
		})]
		public override bool shutdown()
		{
			// Fails when no platform was ever built or when stop() reports failure; either way the
			// message goes to the error stream.
			if (platform == null || !platform.stop())
			{
				global::java.lang.System.err.println("The platform can't be stopped.");
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			46,
			136,
			103,
			103,
			107,
			103,
			113,
			144
		})]
		public AmeliMASInterface(string ameliConfigurationPath)
		{
			this.ameliConfigurationPath = ameliConfigurationPath;
			this.platform = null;
			this.omsWorldService = new OMSWorldService();
			this.omsQueuePublishService = null;
			// Both collections are synchronized wrappers; step still locks the list itself,
			// because iterating a synchronized list needs the caller to hold its lock.
			this.stepables = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(0));
			this.worldProperties = global::java.util.Collections.synchronizedMap(new global::java.util.HashMap());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			66,
			136,
			146,
			107,
			114,
			113
		})]
		public virtual OMSQueuePublishService buildOMSQueuePublishService()
		{
			// Unregisters the previous service so that only one publish service is stepped and the
			// world service points at the current one.
			if (omsQueuePublishService != null)
			{
				stepables.remove(omsQueuePublishService);
			}
			omsQueuePublishService = new OMSQueuePublishService();
			stepables.add(omsQueuePublishService);
			omsWorldService.setOMSQueuePublishService(omsQueuePublishService);
			return omsQueuePublishService;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			90,
			103,
			113,
			177
		})]
		public override void setOMSSystem(OMSSystem omsSystem)
		{
			// omsSystem must be non-null, because its event and properties controllers are passed
			// on to the world service.
			base.setOMSSystem(omsSystem);
			omsWorldService.setEventController(omsSystem.getEventController());
			omsWorldService.setPropertiesController(omsSystem.getPropertiesController());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			111,
			137,
			142,
			131,
			186,
			118,
			194,
			162,
			144,
			109,
			109,
			132,
			109,
			194,
			162,
			176,
			109,
			194
		})]
		public override object setProperty(string key, object value)
		{
			// Returns the previous value when a change is signalled, and otherwise the new value.
			// For example, old 3 and new null signals 0.0 and returns 3, while old Integer 5 and
			// new Double 5.0 signals nothing and returns 5.0.
			base.setProperty(key, value);
			object @object = worldProperties.put(key, value);
			object result;
			if (value == null)
			{
				if (@object is global::java.lang.Number)
				{
					global::java.lang.Number number = (global::java.lang.Number)@object;
					double previous = number.doubleValue();
					// Clearing a key whose old value is numeric zero, or whose old value is not a
					// Number, sends no notification.
					if (previous != 0f)
					{
						omsWorldService.propertyValueChanged(key, new global::java.lang.Double(0f));
						return @object;
					}
				}
				result = value;
			}
			else
			{
				// Numbers are compared through doubleValue, so Integer 2 and Long 2 count as
				// equal.
				if (value is global::java.lang.Number && @object is global::java.lang.Number)
				{
					double previous = ((global::java.lang.Number)@object).doubleValue();
					double current = ((global::java.lang.Number)value).doubleValue();
					if (previous != current)
					{
						omsWorldService.propertyValueChanged(key, value);
						return @object;
					}
				}
				else
				{
					// A reference check comes first, then equals; a null old value with a non-null
					// new value always signals a change.
					if (@object != value)
					{
						if (@object == null || !global::java.lang.Object.instancehelper_equals(@object, value))
						{
							omsWorldService.propertyValueChanged(key, value);
							return @object;
						}
					}
				}
				result = value;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(217)]
		public override object getProperty(string key)
		{
			// Reads through the world service rather than the local worldProperties map.
			return omsWorldService.getProperty(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			116,
			136,
			139,
			134,
			142,
			141,
			141,
			136,
			201,
			226,
			70
		})]
		public override bool initialize()
		{
			bool result;
			if (ameliConfigurationPath != null)
			{
				// Dropping the earlier stepables means timers from a previous run are not stepped
				// by the new platform.
				stepables.clear();
				PlatformProperties platformProperties = new PlatformProperties();
				if (platformProperties.load(ameliConfigurationPath))
				{
					OMSEventConfigurator oMSEventConfigurator = new OMSEventConfigurator(this, omsWorldService);
					platform = oMSEventConfigurator.build(platformProperties);
					// A failed build still calls shutdown, which prints the error message, before
					// initialize reports false.
					if (platform == null)
					{
						shutdown();
						result = false;
					}
					else
					{
						result = true;
					}
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			168,
			102,
			135
		})]
		public override void reset()
		{
			// Initial properties are reapplied before the platform is stopped; the stepables list
			// is left as it is.
			base.applyInitialProperties();
			shutdown();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			179,
			139,
			141,
			209,
			141,
			108,
			102,
			114,
			6,
			198,
			207
		})]
		public override void step()
		{
			// Before a successful initialize, step does nothing.
			if (platform != null)
			{
				if (!platform.isRunning())
				{
					// A call that starts the platform steps no stepables; they first run on the
					// next call.
					platform.start();
				}
				else
				{
					global::java.util.List list = stepables;
					lock (list)
					{
						int size = stepables.size();
						int i = 0;
						while (i < size)
						{
							Stepable stepable = (Stepable)stepables.get(i);
							stepable.step();
							i++;
						}
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			213,
			103
		})]
		public virtual OMSSceneTimeoutTimer buildSceneTimeoutTimer()
		{
			// The timer is not registered here; callers must pass it to addSceneTimer for it to be
			// stepped.
			return new OMSSceneTimeoutTimer(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			226,
			141
		})]
		public virtual void addSceneTimer(OMSSceneTimeoutTimer timeoutTimer)
		{
			stepables.add(timeoutTimer);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			238,
			141
		})]
		public virtual void removeSceneTimer(OMSSceneTimeoutTimer timeoutTimer)
		{
			stepables.remove(timeoutTimer);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			253,
			104,
			109
		})]
		public virtual OMSEInstitutionTimer buildEInstitutionTimer(OMSEInstitutionManager manager)
		{
			OMSEInstitutionTimer oMSEInstitutionTimer = new OMSEInstitutionTimer(this, manager);
			// Registered at once, so the timer is stepped from the next step call.
			stepables.add(oMSEInstitutionTimer);
			return oMSEInstitutionTimer;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			12,
			103,
			109
		})]
		public virtual OMSTimerService buildTimerService()
		{
			OMSTimerService oMSTimerService = new OMSTimerService(this);
			// Registered at once, like the institution timer.
			stepables.add(oMSTimerService);
			return oMSTimerService;
		}

		public virtual OMSWorldService getOMSWorldService()
		{
			return omsWorldService;
		}
	}
}
