/*
 * Defines an agent type whose agents come from a project generator and run as reactive agents
 * inside an electronic institution. The institution properties feed their specification file path
 * into the project generator. To launch an instance, launchAgentInstance takes the project's first
 * agent generator and walks its main task, every task it launches transitively and every scene
 * those tasks launch. From these it builds a ReactiveAgentConfig, applies the instance's values as
 * property defaults, and starts the agent's init on its own thread. Equality and hashing cover the
 * inherited name data plus the project generator and institution properties.
 */
using System;
using IKVM.Attributes;
using java.io;
using java.util;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.ABuilderAgentType" })]
	public class AutomateAgentType : DefaultNamedAndDescribable, ABuilderAgentType, es.quatavan.welvinia.melbevan.common.model.Named, System.IComparable, es.quatavan.welvinia.melbevan.common.model.Describable
	{
		int System.IComparable.CompareTo(object a)
		{
			return this.compareTo(a);
		}

		// The project generator is created before setEInstitutionProperties is called, because
		// that setter writes the institution path into the generator. A new instance therefore
		// starts with no institution properties and a null path.
		public AutomateAgentType(string name, string description) : base(name, description)
		{
			this.project = new ProjectGenerator();
			this.setEInstitutionProperties(null);
		}

		// Keeps the generator's institution path in step with the properties. It is the
		// specification file's string form when both the properties and the file exist, and null
		// otherwise. Requires project to be non-null.
		public virtual void setEInstitutionProperties(EInstitutionProperties eInstitutionProperties)
		{
			this.eInstitutionProperties = eInstitutionProperties;
			if (this.eInstitutionProperties != null)
			{
				File specificationFile = this.eInstitutionProperties.getSpecificationFile();
				if (specificationFile != null)
				{
					this.project.setEInstitutionPath(specificationFile.toString());
					return;
				}
				this.project.setEInstitutionPath(null);
				return;
			}
			else
			{
				this.project.setEInstitutionPath(null);
			}
		}

		// Used by equals. A null argument never matches. When this generator is null, it matches
		// only a null generator on the other agent; otherwise the comparison goes to the
		// generator's own equals.
		public virtual bool equalsProjectGenerator(AutomateAgentType agent)
		{
			if (agent == null)
			{
				return false;
			}
			if (this.project != null)
			{
				return this.project.equals(agent.getProjectGenerator());
			}
			return agent.getProjectGenerator() == null;
		}

		// Same null handling as equalsProjectGenerator, applied to the institution properties.
		public virtual bool equalsEInstitutionProperties(AutomateAgentType agent)
		{
			if (agent == null)
			{
				return false;
			}
			if (this.eInstitutionProperties != null)
			{
				return this.eInstitutionProperties.equals(agent.getEInstitutionProperties());
			}
			return agent.getEInstitutionProperties() == null;
		}

		public virtual ProjectGenerator getProjectGenerator()
		{
			return this.project;
		}

		public virtual EInstitutionProperties getEInstitutionProperties()
		{
			return this.eInstitutionProperties;
		}

		// Returns null as soon as any launched scene has a null name or no scene type of that name
		// in the institution, so one unresolved scene aborts the whole config. All maps are keyed
		// by class name, so two tasks or scenes sharing a class name keep only the entries of the
		// last one iterated.
		protected internal virtual ReactiveAgentConfig buildReactiveAgentConfig(EIAgentGenerator aGenerator, EInstitutionHelper eInstitutionHelper)
		{
			string initRole = aGenerator.getInitRole();
			// The config gets new PropertyImpl objects built from the generator's properties
			// rather than the generator's own Property objects.
			List agentProperties = this.buildCopyOfProperties(aGenerator.getCustomProperties());
			TaskGenerator mainTask = aGenerator.getMainTask();
			string className = mainTask.getClassName();
			Hashtable taskProperties = new Hashtable();
			Hashtable taskActions = new Hashtable();
			Iterator taskIterator = this.getAgentTasks(mainTask).iterator();
			while (taskIterator.hasNext())
			{
				TaskGenerator taskGenerator = (TaskGenerator)taskIterator.next();
				string taskClassName = taskGenerator.getClassName();
				List properties = this.buildCopyOfProperties(taskGenerator.getCustomProperties());
				taskProperties.put(taskClassName, properties);
				ArrayList actions = new ArrayList(0);
				Iterator actionIterator = taskGenerator.getTaskActions().iterator();
				while (actionIterator.hasNext())
				{
					TaskActionGenerator taskActionGenerator = (TaskActionGenerator)actionIterator.next();
					es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.TaskAction modelledTaskAction = taskActionGenerator.getModelledAction();
					// Actions with no modelled counterpart are skipped; a task with none still
					// gets an empty list under its class name.
					if (modelledTaskAction != null)
					{
						actions.add(modelledTaskAction);
					}
				}
				taskActions.put(taskClassName, actions);
			}
			Hashtable sceneProperties = new Hashtable();
			Hashtable sceneFlowCharts = new Hashtable();
			Hashtable sceneTypes = new Hashtable();
			Iterator sceneIterator = this.getAgentScenes(mainTask).iterator();
			while (sceneIterator.hasNext())
			{
				SceneGenerator sceneGenerator = (SceneGenerator)sceneIterator.next();
				string sceneClassName = sceneGenerator.getClassName();
				List customProperties = this.buildCopyOfProperties(sceneGenerator.getCustomProperties());
				sceneProperties.put(sceneClassName, customProperties);
				es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SceneActionsFlowChart flowChart = sceneGenerator.getFlowChart();
				sceneFlowCharts.put(sceneClassName, flowChart);
				string name = sceneGenerator.getName();
				SceneType sceneType = eInstitutionHelper.getElectronicInstitution().getSceneType(name);
				if (name != null && sceneType != null)
				{
					sceneTypes.put(sceneClassName, sceneType);
				}
				else
				{
					return null;
				}
			}
			return new ReactiveAgentConfig(initRole, agentProperties, className, eInstitutionHelper.getElectronicInstitution(), taskProperties, taskActions, sceneProperties, sceneFlowCharts, sceneTypes);
		}

		// Returns right after starting the thread. The agent's init runs asynchronously, so
		// anything it throws does not reach this caller.
		public virtual void startAgent(AgentInstanceConfiguration agent, ReactiveAgentConfig config, EInstitutionHelper eInstitutionHelper)
		{
			es.quatavan.welvinia.melbevan.abuilder.layers.reactive.ReactiveEIAgent reactiveAgent = new es.quatavan.welvinia.melbevan.abuilder.layers.reactive.ReactiveEIAgent(agent.getAgentName(), eInstitutionHelper, config);
			reactiveAgent.setMonitoring(agent.hasToMonitoring());
			AgentThread agentThread = new AgentThread(reactiveAgent);
			agentThread.start();
		}

		// Always returns a new list: an empty ArrayList for null or empty input, otherwise one
		// PropertyImpl per element, in order. The source list's monitor is held during the copy,
		// so code that synchronizes on the same list cannot change it midway.
		public virtual List buildCopyOfProperties(List properties)
		{
			if (properties != null && !properties.isEmpty())
			{
				List lockObject;
				System.Threading.Monitor.Enter(lockObject = properties);

				List result;
				try
				{
					int count = properties.size();
					ArrayList arrayList = new ArrayList(count);
					for (int i = 0; i < count; i++)
					{
						Property property = (Property)properties.get(i);
						arrayList.add(new PropertyImpl(property));
					}
					result = arrayList;
				}
				finally
				{
					System.Threading.Monitor.Exit(lockObject);
				}
				return result;
			}
			return new ArrayList(0);
		}

		// Holds the main task plus every task reachable through LaunchTaskAction chains; the set
		// drops duplicates.
		protected internal virtual HashSet getAgentTasks(TaskGenerator mainTask)
		{
			HashSet hashSet = new HashSet(1);
			hashSet.add(mainTask);
			Iterator iterator = this.getSubTasks(mainTask).iterator();
			while (iterator.hasNext())
			{
				hashSet.add(iterator.next());
			}
			return hashSet;
		}

		// Collects the scene generators launched by LaunchScenePerfAction in this task, then
		// recurses into every transitive subtask. A scene reached along several paths appears only
		// once.
		protected internal virtual HashSet getAgentScenes(TaskGenerator task)
		{
			HashSet hashSet = new HashSet(0);
			Iterator actionIterator = task.getTaskActions().iterator();
			while (actionIterator.hasNext())
			{
				TaskActionGenerator taskActionGenerator = (TaskActionGenerator)actionIterator.next();
				if (taskActionGenerator.getAction() is LaunchScenePerfAction)
				{
					LaunchScenePerfAction launchScenePerfAction = (LaunchScenePerfAction)taskActionGenerator.getAction();
					hashSet.add(launchScenePerfAction.getGenerator());
				}
			}
			Iterator subTaskIterator = this.getSubTasks(task).iterator();
			while (subTaskIterator.hasNext())
			{
				Iterator sceneIterator = this.getAgentScenes((TaskGenerator)subTaskIterator.next()).iterator();
				while (sceneIterator.hasNext())
				{
					hashSet.add(sceneIterator.next());
				}
			}
			return hashSet;
		}

		// Depth-first walk: each launched task is added, followed by the tasks it launches, giving
		// every task reachable below the given one.
		protected internal virtual HashSet getSubTasks(TaskGenerator task)
		{
			HashSet hashSet = new HashSet(0);
			Iterator actionIterator = task.getTaskActions().iterator();
			while (actionIterator.hasNext())
			{
				TaskActionGenerator taskActionGenerator = (TaskActionGenerator)actionIterator.next();
				if (taskActionGenerator.getAction() is es.quatavan.welvinia.melbevan.abuilder.generators.performance.LaunchTaskAction)
				{
					es.quatavan.welvinia.melbevan.abuilder.generators.performance.LaunchTaskAction launchTaskAction = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.LaunchTaskAction)taskActionGenerator.getAction();
					TaskGenerator generator = launchTaskAction.getGenerator();
					hashSet.add(generator);
					Iterator subTaskIterator = this.getSubTasks(generator).iterator();
					while (subTaskIterator.hasNext())
					{
						hashSet.add(subTaskIterator.next());
					}
				}
			}
			return hashSet;
		}

		public AutomateAgentType() : this(null, null)
		{
		}

		public AutomateAgentType(string name) : this(name, null)
		{
		}

		public virtual void setProjectGenerator(ProjectGenerator project)
		{
			this.project = project;
		}

		public virtual ElectronicInstitution getEInstitution()
		{
			return this.project.getEInstitution();
		}

		// Requires a runtime AutomateAgentType and equal inherited name data before comparing the
		// generator and the institution properties. Keep hashCode built from these same fields.
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is AutomateAgentType && base.equals(@object))
			{
				AutomateAgentType agent = (AutomateAgentType)@object;
				return this.equalsProjectGenerator(agent) && this.equalsEInstitutionProperties(agent);
			}
			return false;
		}

		// Combines as (base * 31 + propertiesHash) * 31 + projectHash, with a null field adding 0.
		// For example, base 2, properties 5 and no project give (62 + 5) * 31 = 2077.
		public override int hashCode()
		{
			int hash = base.hashCode();
			hash *= 31;
			if (this.eInstitutionProperties != null)
			{
				hash += this.eInstitutionProperties.hashCode();
			}
			hash *= 31;
			if (this.project != null)
			{
				hash += this.project.hashCode();
			}
			return hash;
		}

		// Uses only the first agent generator of the project, and returns false when the project
		// has none or the config cannot be built. Each key of the instance configuration that
		// names a config property overwrites that property's default value; other keys are
		// ignored. Expects project to be set.
		public virtual bool launchAgentInstance(AgentInstanceConfiguration agent, EInstitutionHelper eInstitutionHelper)
		{
			if (!this.project.getAgents().isEmpty())
			{
				EIAgentGenerator eiagentGenerator = (EIAgentGenerator)this.project.getAgents().get(0);
				ReactiveAgentConfig reactiveAgentConfig = this.buildReactiveAgentConfig(eiagentGenerator, eInstitutionHelper);
				if (reactiveAgentConfig == null)
				{
					return false;
				}
				Iterator it = agent.keySet().iterator();
				while (it.hasNext())
				{
					string key = (string)it.next();
					Property property = reactiveAgentConfig.getProperty(key);
					if (property != null)
					{
						property.setDefaultValue(agent.get(key));
					}
				}
				this.startAgent(agent, reactiveAgentConfig, eInstitutionHelper);
				return true;
			}
			return false;
		}

		protected internal ProjectGenerator project;

		protected internal EInstitutionProperties eInstitutionProperties;

		// Thread whose only work is the reactive agent's init, which lets startAgent return at
		// once.
		private sealed class AgentThread : java.lang.Thread
		{
			public AgentThread(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.ReactiveEIAgent reactiveAgent)
			{
				this.reactiveAgent = reactiveAgent;
			}

			public override void run()
			{
				this.reactiveAgent.init();
			}

			private readonly es.quatavan.welvinia.melbevan.abuilder.layers.reactive.ReactiveEIAgent reactiveAgent;
		}
	}
}
