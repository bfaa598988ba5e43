/*
 * Converts an electronic institution into a Prometheus project model. Dialogical framework roles
 * become roles, norms become goals, ontology data types become data and data connections, and
 * performative structures become scenarios whose steps come from their scenes. transform stores
 * the institution and the target project in fields that every build method reads, the project
 * through modelData, so the build methods work only after transform has set them. Roles, goals,
 * data and connections are looked up by name before being created, so running transform again on
 * the same project reuses them. Both public entry points are synchronized on the instance because
 * they share these fields.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.common.model;
using IKVM.Attributes;
using java.util;

namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	public class ElectronicInstitutionToPrometheusProject : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 159, 90, 148, 103, 136, 201, 103, 136, 236, 72, 241, 88 })]
		public virtual void transform(ElectronicInstitution eInstitution, object project)
		{
			// A null institution clears the project and builds nothing, so toProject then returns
			// null.
			this.eInstitution = eInstitution;
			if (this.eInstitution == null)
			{
				this.project = null;
			}
			else
			{
				this.project = project;
				if (this.project == null)
				{
					// When no project is passed in, a new one is created; a project that is passed
					// in must be a PrometheusProject, since modelData casts it.
					this.project = new au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject();
				}
				// The project takes the institution's name and description; then roles, goals
				// (from norms), data (from ontologies) and scenarios (from performative
				// structures) are added.
				au.edu.rmit.cs.prometheus.datamodel.jacob.ProjectData projectData = modelData().getProjectData();
				if (projectData == null)
				{
					projectData = new au.edu.rmit.cs.prometheus.datamodel.jacob.ProjectData();
					modelData().setProjectData(projectData);
				}
				projectData.setName(this.eInstitution.getName());
				projectData.setDescription(this.eInstitution.getTextDescription());
				// The application version is always set to PDT_VERSION, overwriting any value from
				// a project that was passed in.
				projectData.setApplicationVersion(PDT_VERSION);
				// The builders run in this order, each adding to the model lists; roles created
				// here are found by name when scenario steps later ask for them.
				buildRoles();
				buildGoals();
				buildData();
				buildScenarios();
			}
		}

		[LineNumberTable(263)]
		protected internal virtual void buildRoles()
		{
			List dialogicalFrameworks = eInstitution.getDialogicalFrameworks();
			for (int i = 0; i < dialogicalFrameworks.size(); i++)
			{
				// Roles shared by several frameworks are created once, because getOrBuidRole
				// matches on name.
				List roles = ((DialogicalFramework)dialogicalFrameworks.get(i)).getRoles();
				for (int j = 0; j < roles.size(); j++)
				{
					getOrBuidRole((Role)roles.get(j));
				}
			}
		}

		private au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData modelData()
		{
			// Fetched from the project on every call, not cached.
			return ((au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject)project).getModelData();
		}

		// The entity of the list with this name, or null.
		private static au.edu.rmit.cs.prometheus.datamodel.jacob.Entity findByName(List entities, string name)
		{
			// Linear scan; with duplicate names the first entry in list order wins.
			for (int i = 0; i < entities.size(); i++)
			{
				au.edu.rmit.cs.prometheus.datamodel.jacob.Entity entity = (au.edu.rmit.cs.prometheus.datamodel.jacob.Entity)entities.get(i);
				if (java.lang.String.instancehelper_equals(name, entity.getName()))
				{
					return entity;
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 185, 108, 131, 103, 134, 141, 235, 107
		})]
		protected internal virtual void buildScenarios()
		{
			List performativeStructures = eInstitution.getPerformativeStructures();
			// A null list of structures builds no scenarios.
			if (performativeStructures != null)
			{
				int size = performativeStructures.size();
				int i = 0;
				for (; i < size; i++)
				{
					PerformativeStructure performativeStructure = (PerformativeStructure)performativeStructures.get(i);
					// One scenario per performative structure; its steps follow the scenes from
					// the first node on, and scenes no walk reaches start a walk of their own.
					au.edu.rmit.cs.prometheus.datamodel.jacob.Scenario scenario = new au.edu.rmit.cs.prometheus.datamodel.jacob.Scenario();
					scenario.setName(performativeStructure.getName());
					scenario.setDescription(performativeStructure.getTextDescription());
					// Every protocol node starts as unvisited in sources, and buildStepsFrom
					// removes nodes as it visits them.
					List sources = new ArrayList();
					List nodes = performativeStructure.getNodes();
					for (int j = 0; j < nodes.size(); j++)
					{
						if (nodes.get(j) is ProtocolNode)
						{
							sources.add(nodes.get(j));
						}
					}
					// Each pass removes at least the first remaining node, so the loop ends; nodes
					// reached on an earlier walk are not visited again.
					while (!sources.isEmpty())
					{
						buildStepsFrom((ProtocolNode)sources.get(0), performativeStructure, sources, scenario);
					}
					// Scenarios are not matched by name, so each transform call adds a new
					// scenario even if one with the same name exists.
					modelData().getScenarios().add(scenario);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 152, 108, 103, 134, 141, 235, 100
		})]
		protected internal virtual void buildGoals()
		{
			List norms = eInstitution.getNorms();
			int size = norms.size();
			int i = 0;
			for (; i < size; i++)
			{
				Norm norm = (Norm)norms.get(i);
				// A norm becomes a goal whose description carries the norm's language and code.
				au.edu.rmit.cs.prometheus.datamodel.jacob.Goal goal = (au.edu.rmit.cs.prometheus.datamodel.jacob.Goal)findByName(modelData().getGoals(), norm.getName());
				if (goal == null)
				{
					goal = new au.edu.rmit.cs.prometheus.datamodel.jacob.Goal();
					goal.setName(norm.getName());
					modelData().getGoals().add(goal);
				}
				string description = norm.getTextDescription();
				// Description "Must pay", language L and code C give "Must pay", two newlines,
				// "Language:L", two newlines, "Code:C". A null description is treated as empty,
				// and an existing goal with the norm's name has its description replaced, not
				// appended to.
				goal.setDescription((description == null ? "" : description) + LANGUAGE_PREFIX + norm.getLanguage() + CODE_PREFIX + norm.getCode());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			162, 40, 108, 103, 137, 109, 104, 105, 140, 107,
			140, 105, 105, 105, 137, 106, 105, 137, 112, 138,
			132, 239, 57, 232, 52, 235, 59, 233, 100
		})]
		protected internal virtual void buildData()
		{
			List ontologies = eInstitution.getOntologies();
			int size = ontologies.size();
			int i;
			for (i = 0; i < size; i++)
			{
				Ontology ontology = (Ontology)ontologies.get(i);
				List types = ontology.getTypes();
				int typeCount = types.size();
				int j;
				for (j = 0; j < typeCount; j++)
				{
					object type = types.get(j);
					// Types that are not DataType are ignored; every DataType becomes a Data
					// entry, and only types with children also get a DataConnection.
					if (type is DataType)
					{
						DataType dataType = (DataType)type;
						getOrBuidData(dataType);
						List children = dataType.getChildren();
						if (!children.isEmpty())
						{
							getOrBuidDataConnection(dataType);
							int childCount = children.size();
							int k;
							for (k = 0; k < childCount; k++)
							{
								DataType dataType2 = (DataType)children.get(k);
								object orBuidDataConnection = getOrBuidDataConnection(dataType2);
								if (orBuidDataConnection != null)
								{
									// The parent's connection is fetched again by name, so it is
									// the same object created above.
									au.edu.rmit.cs.prometheus.datamodel.jacob.DataConnection parent = (au.edu.rmit.cs.prometheus.datamodel.jacob.DataConnection)getOrBuidDataConnection(dataType);
									au.edu.rmit.cs.prometheus.datamodel.jacob.DataConnection child = (au.edu.rmit.cs.prometheus.datamodel.jacob.DataConnection)orBuidDataConnection;
									// A child that is already linked keeps its first parent, so a
									// type listed under two parents is attached only to the first
									// one reached.
									if (child.getParentConnection() == null)
									{
										child.setParentConnection(parent);
										parent.addChildConnection(child);
									}
								}
							}
						}
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 50, 116, 140, 136, 103, 202, 104, 103, 137,
			142, 105, 106, 105, 137, 144, 105, 236, 59, 232,
			57, 233, 83
		})]
		private void buildStepsFrom(ProtocolNode source, PerformativeStructure performativeStructure, List sources, object scenario)
		{
			// Removing the node marks it visited; reaching a node already removed ends the walk,
			// which keeps cycles in the structure from recursing forever.
			if (sources.remove(source))
			{
				// Only MultipleProtocolNode instances produce steps; other protocol nodes are
				// passed through.
				if (source is MultipleProtocolNode)
				{
					MultipleProtocolNode mpn = (MultipleProtocolNode)source;
					buildAndAddStepsFor(mpn, performativeStructure, scenario);
				}
				List arcsBySource = performativeStructure.getArcsBySource(source);
				int size = arcsBySource.size();
				int i;
				for (i = 0; i < size; i++)
				{
					// Follows protocol-to-transition-to-protocol arcs depth first, so steps are
					// added in visit order; arcs leaving a protocol node are cast as arcs to a
					// transition.
					ProtocolToTransitionArc protocolToTransitionArc = (ProtocolToTransitionArc)arcsBySource.get(i);
					TransitionNode targetTransition = protocolToTransitionArc.getTargetTransition();
					List arcsBySource2 = performativeStructure.getArcsBySource(targetTransition);
					int targetCount = arcsBySource2.size();
					int j;
					for (j = 0; j < targetCount; j++)
					{
						TransitionToProtocolArc transitionToProtocolArc = (TransitionToProtocolArc)arcsBySource2.get(j);
						ProtocolNode targetProtocol = transitionToProtocolArc.getTargetProtocol();
						buildStepsFrom(targetProtocol, performativeStructure, sources, scenario);
					}
				}
			}
		}

		/// <summary>
		/// Builds steps from the agent conjunctions on each arc entering the node. stepCount counts the
		/// steps built and is checked after the loop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 38, 116, 99, 104, 103, 134, 110, 105, 105,
			137, 175, 235, 54, 230, 99, 133, 235, 71
		})]
		private void buildAndAddStepsFor(MultipleProtocolNode mpn, PerformativeStructure performativeStructure, object scenario)
		{
			long stepCount = 0L;
			List arcsByTarget = performativeStructure.getArcsByTarget(mpn);
			int size = arcsByTarget.size();
			int i = 0;
			while (i < size)
			{
				PerformativeStructureArc performativeStructureArc = (PerformativeStructureArc)arcsByTarget.get(i);
				List agentConjunctions = performativeStructureArc.getAgentConjunctions();
				int conjunctionCount = agentConjunctions.size();
				int j = 0;
				for (; j < conjunctionCount; j++)
				{
					// One step per group of agents that enters the scene, with their roles.
					AgentConjunction agentConjunction = (AgentConjunction)agentConjunctions.get(j);
					// One arc with two conjunctions, for example, gives two steps with the scene's
					// name, each holding the roles of its own agent variables.
					au.edu.rmit.cs.prometheus.datamodel.jacob.Step step = buildStep(mpn, scenario);
					List agentVariables = agentConjunction.getAgentVariables();
					for (int k = 0; k < agentVariables.size(); k++)
					{
						au.edu.rmit.cs.prometheus.datamodel.jacob.Role role = (au.edu.rmit.cs.prometheus.datamodel.jacob.Role)getOrBuidRole(((AgentVariable)agentVariables.get(k)).getRole());
						// A variable without a role adds none; roles are matched by name, so a
						// role reused across steps maps to one model role.
						if (role != null)
						{
							step.addRole(role);
						}
					}
					stepCount++;
				}
				i++;
			}
			// A scene that no agents enter still gets one step, without roles.
			if (stepCount == 0)
			{
				buildStep(mpn, scenario);
			}
		}

		private au.edu.rmit.cs.prometheus.datamodel.jacob.Step buildStep(MultipleProtocolNode mpn, object scenario)
		{
			// Each step is added both to the scenario and to the model's global step list, with
			// type "other".
			au.edu.rmit.cs.prometheus.datamodel.jacob.Step step = new au.edu.rmit.cs.prometheus.datamodel.jacob.Step();
			step.setName(mpn.getName());
			step.setDescription(mpn.getTextDescription());
			step.setType("other");
			((au.edu.rmit.cs.prometheus.datamodel.jacob.Scenario)scenario).addStep(step);
			modelData().getSteps().add(step);
			return step;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 110, 131, 194, 103 })]
		private object getOrBuidRole(Role role)
		{
			// A null role yields null, which callers skip; otherwise the role of that name is
			// reused or created and added to the model.
			if (role == null)
			{
				return null;
			}
			string name = role.getName();
			au.edu.rmit.cs.prometheus.datamodel.jacob.Entity entity = findByName(modelData().getRoles(), name);
			if (entity == null)
			{
				entity = new au.edu.rmit.cs.prometheus.datamodel.jacob.Role();
				entity.setName(name);
				modelData().getRoles().add(entity);
			}
			return entity;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 207, 131, 194, 103 })]
		private object getOrBuidData(DataType dattaType)
		{
			// Uses the same look-up-or-create by name as roles, against the model's data list.
			if (dattaType == null)
			{
				return null;
			}
			string name = dattaType.getName();
			au.edu.rmit.cs.prometheus.datamodel.jacob.Entity entity = findByName(modelData().getData(), name);
			if (entity == null)
			{
				entity = new au.edu.rmit.cs.prometheus.datamodel.jacob.Data();
				entity.setName(name);
				modelData().getData().add(entity);
			}
			return entity;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 251, 131, 194, 104 })]
		private object getOrBuidDataConnection(DataType dattaType2)
		{
			if (dattaType2 == null)
			{
				return null;
			}
			// Finds or builds the Data first, then the connection with the same name; the data
			// type is set only when the connection is created.
			au.edu.rmit.cs.prometheus.datamodel.jacob.Data data = (au.edu.rmit.cs.prometheus.datamodel.jacob.Data)getOrBuidData(dattaType2);
			au.edu.rmit.cs.prometheus.datamodel.jacob.DataConnection connection = (au.edu.rmit.cs.prometheus.datamodel.jacob.DataConnection)findByName(modelData().getDataConnections(), data.getName());
			if (connection == null)
			{
				connection = new au.edu.rmit.cs.prometheus.datamodel.jacob.DataConnection();
				connection.setName(data.getName());
				connection.setDataType(data);
				modelData().getDataConnections().add(connection);
			}
			return connection;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 108, 136, 103, 135 })]
		public ElectronicInstitutionToPrometheusProject()
		{
			// Both fields stay null until transform sets them.
			project = null;
			eInstitution = null;
		}

		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 73, 104 })]
		public virtual object toProject(ElectronicInstitution eInstitution)
		{
			transform(eInstitution, null);
			return project;
		}

		/// <summary>
		/// Stored as the project's application version by transform.
		/// </summary>
		public const string PDT_VERSION = "2.5f";

		/// <summary>
		/// Separators placed between a norm's description, language and code in its goal
		/// description.
		/// </summary>
		public const string LANGUAGE_PREFIX = "\n\nLanguage:";

		public const string CODE_PREFIX = "\n\nCode:";

		protected internal ElectronicInstitution eInstitution;

		protected internal object project;
	}
}
