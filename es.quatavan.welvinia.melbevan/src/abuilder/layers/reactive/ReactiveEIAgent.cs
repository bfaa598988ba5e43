using System;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.scene;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive
{


	/// <summary>
	/// Reactive agent that builds its property list from the configuration and enters the
	/// institution with the configured initial role and task when init runs.
	/// </summary>
	public class ReactiveEIAgent : EIAgent
	{
		public readonly string AGENT_NAME = "agentName";

		public readonly string LAST_ERROR = "lastError";

		protected internal ReactiveAgentConfig config;

		/// <summary>
		/// Properties </summary>
		protected internal java.util.List properties;

		/// <summary>
		/// Initialize the reactive agent.
		/// </summary>

		public override void init()
		{

			// Initialize the properties list
			if (properties != null)
			{
				// On a repeated init the existing list is emptied in place, so any holder of the
				// reference returned by getProperties sees the reset rather than a stale copy.
				properties.clear();
			}
			else
			{
				// Wrapped in a synchronized list because other threads may read it; iteration
				// still needs an explicit lock on the list, as getProperty does.
				properties = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
			}

			// Agent's name
			this.addAgentProperty(AGENT_NAME, AgentTypeImpl.getInstance(), getName());

			// Add the agent's properties.
			java.util.Iterator it = config.getAgentProperties().iterator();
			while (it.hasNext())
			{
				// The configured Property is passed as both the type and the source of the default
				// value, so each agent starts from the configured defaults.
				Property p = (Property) it.next();
				this.addAgentProperty(p.getName(), p, p.getDefaultValue());
			}

			// Create the task to enter in the eInstitution.
			ReactiveTask task = new ReactiveTask(config.getInitTaskName());

			// Enter in the eInstitution.
			if (!this.enterEInstitution(config.getInitRole(), task))
			{
				// A failed entry is only reported, never thrown; init returns normally and the
				// agent stays outside the institution.
				if (isMonitoring())
				{
					this.informToMonitor(LAST_ERROR, "The agent " + getName() + ":" + config.getInitRole() + " can't enter in the eInstitution.");
				}
				else
				{
					Console.Error.WriteLine("The reactive agent " + getName() + " can't enter in the eInstitution" + " with initRole:'" + config.getInitRole() + "' and initTask:'" + config.getInitTaskName() + "'.");
				}
			}

		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		public ReactiveEIAgent(string name, EInstitutionHelper helper, ReactiveAgentConfig config) : base(name, helper)
		{

			this.config = config;
		}

		/// <summary>
		/// Adds an agent's property to the property list.
		/// </summary>
		protected internal virtual void addAgentProperty(string name, es.quatavan.welvinia.melbevan.common.model.Type type, object value)
		{
			// Duplicate names are not checked; a second property with the same name is appended,
			// and getProperty returns the first one added.
			OneValueVariable property = new OneValueVariable(name, type);
			property.setValue(value);
			properties.add(property);

			if (isMonitoring())
			{
				// The empty-string prefix forces a string result, and String.valueOf turns a null
				// value into the text "null" rather than failing.
				this.informToMonitor(name, "" + java.lang.String.valueOf(value));
			}
		}


		/// <summary>
		/// Gets a property of the agent.
		/// @return The property with name 'name' or null if the property doesn't exist.
		/// </summary>
		protected internal virtual OneValueVariable getProperty(string name)
		{
			// Checked before taking the lock because properties is null until init runs, and
			// locking on null would throw.
			if (properties == null || properties.isEmpty())
			{
				return null;
			}
			// Locks the same list object the synchronized wrapper uses, so the size read and the
			// indexed reads see one consistent state.
			lock (properties)
			{
				int size = properties.size();
				for (int i = 0; i < size; i++)
				{
					OneValueVariable property = (OneValueVariable) properties.get(i);
					string pName = property.getName();
					// Reference equality first lets a null name match a property whose name is
					// also null.
					if (object.ReferenceEquals(name, pName) || (name != null && name.Equals(pName)))
					{
						return property;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the performative structure associated to the specified
		/// conversation attribute. If this scene attribute hasn't performative
		/// structure then the electronic institution hasn't it to.
		/// </summary>
		/// <param name="ps"> Scene attribute
		/// </param>
		/// <returns> The performative structure associated to this scene attribute.
		///  If the scene attribute hasn't performative structure and the
		///  eInstitution hasn't it to, then returns null.
		/// </returns>
		public virtual PerformativeStructure getPerformativeStructure(ConversationAttribute ps)
		{

			// With no configuration, no attribute or no institution this returns null instead of
			// the main structure.
			if (config != null && ps != null)
			{
				ElectronicInstitution eInstitution = config.getEInstitution();
				if (eInstitution != null)
				{
					ConversationAttribute psAttribute = ps.getPerformativeStructure();
					// An attribute with no performative structure of its own falls back to the
					// institution's main one, which may itself be null.
					if (psAttribute == null)
					{
						return eInstitution.getMainPerformativeStructure();
					}
					else
					{
						string psName = psAttribute.getType();
						java.util.List ps2 = eInstitution.getPerformativeStructures();
						int size = ps2.size();
						for (int i = 0; i < size; i++)
						{
							PerformativeStructure eips = (PerformativeStructure) ps2.get(i);
							// Matched by exact, case-sensitive name; when several share a name,
							// the first in the institution's list wins.
							if (eips.getName().Equals(psName))
							{
								return eips;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		public ReactiveEIAgent(ReactiveAgentConfig config) : base()
		{
			this.config = config;
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		protected internal ReactiveEIAgent(string name, ReactiveAgentConfig config) : base(name)
		{
			this.config = config;
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		public ReactiveEIAgent(string name, FederationHelper helper, ReactiveAgentConfig config) : base(name, helper)
		{
			this.config = config;
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		public ReactiveEIAgent(string name, PlatformHelper helper, ReactiveAgentConfig config) : base(name, helper)
		{

			this.config = config;
		}

		/// <summary>
		/// Gets the properties of the specified task. The task is identified by
		/// its name.
		/// </summary>
		/// <param name="name"> Task's name.
		/// </param>
		/// <returns> The properties of the specified task or an empty list if the
		///  task doesn't have properties. </returns>
		public virtual java.util.List getTaskProperties(string name)
		{

			// Looks the task up by name in the configuration map; a missing entry gives a fresh
			// empty list, so callers can iterate without a null check.
			object o = config.getTaskProperties().get(name);
			if (o == null)
			{
				return new java.util.ArrayList(0);
			}
			// A non-null entry is cast, so a map holding anything other than a List throws here.
			return (java.util.List) o;
		}

		/// <summary>
		/// Gets the actions of the specified task. The task is identified by
		/// its name.
		/// </summary>
		/// <param name="name"> Task's name.
		/// </param>
		/// <returns> The actions of the specified task or an empty list if the
		///  task doesn't have actions. </returns>
		public virtual java.util.List getTaskActions(string name)
		{

			object o = config.getTaskActions().get(name);
			if (o == null)
			{
				return new java.util.ArrayList();
			}
			return (java.util.List) o;
		}

		/// <summary>
		/// Gets the properties of the specified scene. The scene is identified by
		/// its name.
		/// </summary>
		/// <param name="name"> Scene's name.
		/// </param>
		/// <returns> The properties of the specified scene. </returns>
		public virtual java.util.List getSceneProperties(string name)
		{
			object o = config.getSceneProperties().get(name);
			if (o == null)
			{
				return new java.util.ArrayList();
			}
			return (java.util.List) o;
		}

		/// <summary>
		/// Gets the flowchart of the scene's actions.
		/// </summary>
		/// <param name="name"> Scene's name.
		/// </param>
		/// <returns> The flowchart of the actions of the specified scene or
		///  null if the scene has no actions. </returns>
		public virtual SceneActionsFlowChart getSceneActions(string name)
		{
			// Unlike the list getters, a scene with no actions gives null, so callers must check
			// before use.
			object o = config.getSceneActions().get(name);
			if (o == null)
			{
				return null;
			}
			return ((SceneActionsFlowChart) o);
		}

		/// <summary>
		/// Gets the scene scheme for the given scene type. A scene scheme contains
		/// the scene type attributes, results and the scene responses. These elements
		/// together define the scheme of a scene.
		/// </summary>
		/// <param name="sceneType"> Scene type.
		/// </param>
		/// <returns>  Scene scheme for the given scene type or a new empty scheme
		/// if the specified scene type has no scheme. </returns>
		public virtual SceneType getSceneScheme(string sceneType)
		{

			object o = config.getSceneSchemes().get(sceneType);
			if (o == null)
			{
				// The empty scheme is built anew on each call and is not stored back into the
				// configuration.
				return new SceneTypeImpl(sceneType);
			}
			return (SceneType) o;
		}

		/// <summary>
		/// Gets the value of the specified property.
		/// </summary>
		/// <param name="name"> Property's name.
		/// </param>
		/// <returns> The value of the specified property or null if the property
		///  doesn't exist. </returns>
		public virtual object getPropertyValue(string name)
		{

			OneValueVariable property = getProperty(name);
			if (property != null)
			{
				// A null return is ambiguous: the property may be missing or its value may be
				// null.
				return property.getValue();
			}
			return null;
		}

		/// <summary>
		/// Gets the agent's properties.
		/// </summary>
		/// <returns> The list of the agent's properties.
		/// </returns>
		public virtual java.util.List getProperties()
		{
			// Returns the live shared list, not a copy; it is null before init, and callers must
			// lock on it to iterate.
			return this.properties;
		}

		/// <summary>
		/// Gets the performative structure ontology associated to the specified
		/// conversation attribute. If this conversation attribute hasn't
		/// performative structure then the performative structure associated
		/// to the eInstitution could be associated to the conversation attribute.
		/// </summary>
		/// <param name="conversation"> Conversation attribute
		/// </param>
		/// <returns> The performative structure associated to this conversation
		///  attribute. </returns>
		public virtual Ontology getPerformativeStructureOntology(ConversationAttribute conversation)
		{
			PerformativeStructure performativeStructure = getPerformativeStructure(conversation);

			if (performativeStructure != null)
			{
				DialogicalFramework dialogicalFramework = performativeStructure.getDialogicalFramework();
				if (dialogicalFramework != null)
				{
					return dialogicalFramework.getOntology();
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the type of the specified scene. The type is stored in conversation attribute
		/// 'type' and it is organized following the performative structure doc.
		/// If the conversation attribute hasn't a performative structure then
		/// the eInstitution performative structure is used.
		/// </summary>
		/// <param name="scene"> Conversation attribute speaking about a scene
		/// </param>
		/// <returns> The scene type or null if this scene doesn't exist into the
		/// performative structure or the conversation attribute isn't
		/// associated to a performative structure.
		///  </returns>
		public virtual SceneType getSceneType(ConversationAttribute scene)
		{
			// As in getPerformativeStructure, a null scene gives null.
			PerformativeStructure performativeStructure = getPerformativeStructure(scene);

			if (performativeStructure != null)
			{
				PerformativeStructureNode node = performativeStructure.getNode(scene.getName());
				// Only multiple-protocol nodes are searched; any other node kind, or a missing
				// node, gives null.
				if (node is MultipleProtocolNode)
				{
					ProtocolNodeType type = ((MultipleProtocolNode) node).getNodeType(scene.getType());
					if (type is SceneType)
					{
						return (SceneType) type;
					}
				}
			}
			return null;
		}
	}

}
