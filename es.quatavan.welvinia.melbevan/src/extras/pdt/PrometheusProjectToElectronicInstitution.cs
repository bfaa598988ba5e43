/*
 * Converts a project model into an electronic institution. The project's name and description go
 * onto the institution, its roles and message kinds into one shared dialogical framework, its
 * goals into norms, its data entities into ontology data types, and each scenario into a
 * performative structure. transform stores the project and the target institution in fields, and
 * extractInfoFrom then runs the build steps in a fixed order; every step reads eInstitution and
 * factories from the instance instead of taking them as arguments. Most helpers are get-or-build:
 * they look an element up by name or kind and create and attach one only when none exists, so a
 * run over an existing institution extends it rather than duplicating entries. Names pass through
 * toIdentifier first, and elements go in through graph-aware add methods when the framework or
 * structure is a graph type, or through plain list adds otherwise.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander;
using java.@lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	/// <summary>
	/// Holds the state of one conversion in instance fields. transform and toEInstitution are both
	/// synchronized on the instance, so concurrent calls on one converter run one after another
	/// instead of interleaving over the shared project and eInstitution fields.
	/// </summary>
	public class PrometheusProjectToElectronicInstitution : java.lang.Object
	{
		/// <summary>
		/// toIdentifier writes this character in place of each character that cannot appear in a
		/// Java identifier.
		/// </summary>
		public const char IDENTIFIER_REPLACE = '_';

		/// <summary>
		/// toTextDescription puts this prefix before the author, and the version prefix before the
		/// version; the two leading line breaks set both apart from the description text.
		/// </summary>
		public const string AUTHOR_PREFIX = "\n\nAuthor:";

		public const string VERSION_PREFIX = "\n\nVersion:";

		/// <summary>
		/// Used only as the name of a framework created when the institution has none; frameworks
		/// are never looked up by this name.
		/// </summary>
		public const string DIALOGICAL_FRAMEWORK_NAME = "DialogicalFramework";

		/// <summary>
		/// Lookups of initial and final nodes go by node kind, so this name and FINAL_NODE_NAME
		/// matter only for newly built nodes.
		/// </summary>
		public const string INITIAL_NODE_NAME = "Initial";

		public const string FINAL_NODE_NAME = "Final";

		/// <summary>
		/// Base name for transition nodes: the first is "transition", and later ones are
		/// "transition2", "transition3" and so on.
		/// </summary>
		public const string TRANSITION_PREFIX = "transition";

		/// <summary>
		/// Makes names distinct. Scenario structures append the scenario index after it, and
		/// unnamed steps use "Step" before it.
		/// </summary>
		public const string PROMETHEUS_GENERATED_NAME_SUFFIX = "_Prometheus_unique_entity_name_";

		/// <summary>
		/// Every agent variable is built with this one name, so variables in a conjunction differ
		/// only by their roles.
		/// </summary>
		public const string DEFAULT_AGENT_VARIABLE_NAME = "x";

		public const string ONTOLOGY_NAME = "Ontology";

		/// <summary>
		/// Holds the last project passed to transform. buildDataTypes reads it again, so it has to
		/// be set before the build steps run.
		/// </summary>
		protected internal object project;

		/// <summary>
		/// Holds the institution being filled. Every build step reads and extends it, and
		/// toEInstitution returns it when the run ends.
		/// </summary>
		protected internal ElectronicInstitution eInstitution;

		/// <summary>
		/// Every element created during a run comes from one of these factories.
		/// </summary>
		protected internal MELBEVANModelFactories factories;

		[LineNumberTable(new byte[]
		{
			160,
			145,
			136,
			103,
			103,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PrometheusProjectToElectronicInstitution(MELBEVANModelFactories factories)
		{
			// Clears both fields, so a converter that has not yet run reports no project and no
			// institution.
			this.project = (this.eInstitution = null);
			// Goes through the virtual setter, so an override of setMELBEVANModelFactories in a
			// subclass also runs during construction.
			this.setMELBEVANModelFactories(factories);
		}

		/// <summary>
		/// Changing the factories affects only elements built by later runs; nothing already built
		/// is touched.
		/// </summary>
		public virtual void setMELBEVANModelFactories(MELBEVANModelFactories factories)
		{
			this.factories = factories;
		}

		/// <summary>
		/// The run reads and writes the shared fields from start to finish. toEInstitution calls
		/// this method while holding the same instance lock, which works because the lock is
		/// reentrant.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			57,
			148,
			103,
			136,
			201,
			103,
			136,
			177,
			241,
			81
		})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void transform(object project, ElectronicInstitution eInstitution)
		{
			// A null project clears the institution and returns normally. A non-null project is
			// read into the given institution, or into a new one when none is given.
			ByteCodeHelper.DynamicCast(project, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject");
			// The project is stored before any build step runs, because buildDataTypes reads it
			// back from this field instead of receiving it as a parameter.
			this.project = project;
			if (this.project == null)
			{
				this.eInstitution = null;
			}
			else
			{
				// A given institution is extended in place. The get-or-build steps reuse its first
				// framework, first ontology, roles, norms, data types and scenes by name instead
				// of adding copies.
				this.eInstitution = eInstitution;
				if (this.eInstitution == null)
				{
					this.eInstitution = this.factories.buildElectronicInstitution();
				}
				this.extractInfoFrom(((au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject)this.project).getModelData());
			}
		}

		[LineNumberTable(new byte[]
		{
			161,
			16,
			131,
			194,
			104,
			141,
			194,
			102,
			104,
			136,
			202,
			105,
			136,
			232,
			69,
			103,
			134,
			104,
			136,
			202,
			233,
			55,
			230,
			78
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual string toIdentifier(string name)
		{
			// A null or blank name gives null. Callers read null as "no usable name", or, in
			// getOrBuildRole, as the role with a null name.
			if (name == null)
			{
				return null;
			}
			// Trimming first keeps leading and trailing spaces from turning into underscores.
			name = java.lang.String.instancehelper_trim(name);
			if ("".Equals(name))
			{
				return null;
			}
			// Example: "  3 Phase-A " trims to "3 Phase-A". '3' cannot start an identifier, so "_"
			// is written, then '3', because '3' may appear inside one. The space and '-' each
			// become '_', giving "_3_Phase_A".
			StringBuffer stringBuffer = new StringBuffer();
			int ch = java.lang.String.instancehelper_charAt(name, 0);
			if (Character.isJavaIdentifierStart((char)ch))
			{
				stringBuffer.append((char)ch);
			}
			else
			{
				stringBuffer.append(PrometheusProjectToElectronicInstitution.IDENTIFIER_REPLACE);
				// A first character that cannot appear in an identifier at all is dropped and only
				// the underscore remains, so "-x" becomes "_x".
				if (Character.isJavaIdentifierPart((char)ch))
				{
					stringBuffer.append((char)ch);
				}
			}
			int length = java.lang.String.instancehelper_length(name);
			// The output has as many characters as the trimmed name, or one more when a '_' was
			// added in front of a kept first character.
			for (int i = 1; i < length; i++)
			{
				ch = java.lang.String.instancehelper_charAt(name, i);
				if (Character.isJavaIdentifierPart((char)ch))
				{
					stringBuffer.append((char)ch);
				}
				else
				{
					stringBuffer.append(PrometheusProjectToElectronicInstitution.IDENTIFIER_REPLACE);
				}
			}
			// Different names can give the same identifier, such as "Pay bill" and "Pay-bill",
			// which both give "Pay_bill"; the duplicate checks in the callers then treat them as
			// one name.
			return stringBuffer.toString();
		}

		[LineNumberTable(new byte[]
		{
			159,
			30,
			180,
			131,
			194,
			102
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual string toTextDescription(object data)
		{
			ByteCodeHelper.DynamicCast(data, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "au.edu.rmit.cs.prometheus.datamodel.jacob.ProjectData");
			// Null data gives null. When the description, author and version are all null, the
			// result is the empty string.
			if (data == null)
			{
				return null;
			}
			// The project's description, then its author and version, each after its prefix.
			au.edu.rmit.cs.prometheus.datamodel.jacob.ProjectData projectData = (au.edu.rmit.cs.prometheus.datamodel.jacob.ProjectData)data;
			StringBuffer stringBuffer = new StringBuffer();
			// Example: description "d", author "a" and no version give "d\n\nAuthor:a".
			if (projectData.getDescription() != null)
			{
				stringBuffer.append(projectData.getDescription());
			}
			if (projectData.getAuthor() != null)
			{
				stringBuffer.append(PrometheusProjectToElectronicInstitution.AUTHOR_PREFIX).append(projectData.getAuthor());
			}
			if (projectData.getVersion() != null)
			{
				stringBuffer.append(PrometheusProjectToElectronicInstitution.VERSION_PREFIX).append(projectData.getVersion());
			}
			return stringBuffer.toString();
		}

		[LineNumberTable(491)]
		protected internal virtual void extractInfoFrom(object model)
		{
			ByteCodeHelper.DynamicCast(model, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData");
			au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData modelData = (au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusModelData)model;
			au.edu.rmit.cs.prometheus.datamodel.jacob.ProjectData projectData = modelData.getProjectData();
			if (projectData != null)
			{
				// The institution's name is replaced only when the project name yields an
				// identifier, so a blank project name leaves the existing name unchanged. The
				// description is always overwritten, even with an empty string.
				string name = this.toIdentifier(projectData.getName());
				if (name != null)
				{
					this.eInstitution.setName(name);
				}
				this.eInstitution.setTextDescription(this.toTextDescription(projectData));
			}
			// Roles and particles go to the dialogical framework, goals become norms and data
			// becomes data types; the scenarios, which refer to the roles, come last.
			this.buildRoles(modelData.getRoles());
			// This step always creates the dialogical framework if it is missing, even when there
			// are no messages. As a result, the framework already exists when buildDataTypes
			// creates the ontology and links the two.
			this.buildIllocutionaryParticles(modelData.getMessages());
			this.buildNorms(modelData.getGoals());
			this.buildDataTypes();
			this.buildPerformativeStructures(modelData.getScenarios());
		}

		[LineNumberTable(602)]
		protected internal virtual void buildRoles(object list)
		{
			// Roles are handled in list order. A role whose identifier matches an existing role
			// reuses that role and leaves its description unchanged.
			ByteCodeHelper.DynamicCast(list, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "aos.apib.BaseList");
			aos.apib.BaseList roles = (aos.apib.BaseList)list;
			for (int i = 0; i < roles.size(); i++)
			{
				this.getOrBuildRole(roles.get(i));
			}
		}

		[LineNumberTable(626)]
		protected internal virtual void buildPerformativeStructures(object list)
		{
			ByteCodeHelper.DynamicCast(list, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "aos.apib.BaseList");
			// One performative structure per scenario: each step is a scene its roles move to
			// through a transition, from the scene each role was last in (the initial node at
			// first); every role ends through a transition to the final node.
			aos.apib.BaseList scenarios = (aos.apib.BaseList)list;
			for (int i = 0; i < scenarios.size(); i++)
			{
				au.edu.rmit.cs.prometheus.datamodel.jacob.Scenario scenario = (au.edu.rmit.cs.prometheus.datamodel.jacob.Scenario)scenarios.get(i);
				string name = this.toIdentifier(scenario.getName());
				// A missing or already used name is completed with the suffix and the scenario
				// index. A second "Buy" scenario at index 2 becomes
				// "Buy_Prometheus_unique_entity_name_2", and an unnamed scenario at index 2
				// becomes "_Prometheus_unique_entity_name_2".
				if (name == null || this.eInstitution.getPerformativeStructure(name) != null)
				{
					name = (name == null ? "" : name) + PrometheusProjectToElectronicInstitution.PROMETHEUS_GENERATED_NAME_SUFFIX + i;
				}
				PerformativeStructure ps = this.factories.getEIComponentFactory().buildPerformativeStructure(name);
				ps.setTextDescription(scenario.getDescription());
				// Every structure built here shares the single framework returned by
				// getOrBuildDialogicalFramework.
				ps.setDialogicalFramework(this.getOrBuildDialogicalFramework());
				this.eInstitution.getPerformativeStructures().add(ps);
				// The first structure added becomes the main one only when the institution has
				// none; later scenarios never replace it.
				if (this.eInstitution.getMainPerformativeStructure() == null)
				{
					this.eInstitution.setMainPerformativeStructure(ps);
				}
				// Built before any step, so each structure gets an initial node even when its
				// scenario has no steps.
				this.getOrBuildInitialNodeFor(ps);
				// Maps each Role to the scene it entered most recently in this scenario. A role
				// missing from the map is treated as being at the initial node, and a new map per
				// scenario means every structure starts all roles there.
				HashMap role_protocol = new HashMap();
				aos.apib.BaseList steps = scenario.getSteps();
				for (int j = 0; j < steps.size(); j++)
				{
					object step = steps.get(j);
					// The order matters. The arcs into the transition are built from role_protocol
					// before buildArcToProtocol moves the step's roles to the step's scene.
					TransitionNode transition = this.buildArcsToTransition(ps, step, role_protocol);
					this.buildArcToProtocol(ps, transition, step, role_protocol);
				}
				// Only roles that entered some scene get arcs to the final node. A scenario with
				// no steps, or with only steps that have no roles, gets no final node.
				this.buildArcsToFinalNode(ps, role_protocol);
			}
		}

		[LineNumberTable(1257)]
		protected internal virtual void buildIllocutionaryParticles(object messages)
		{
			ByteCodeHelper.DynamicCast(messages, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "aos.apib.BaseList");
			// Each message kind becomes an illocutionary particle of the dialogical framework.
			aos.apib.BaseList list = (aos.apib.BaseList)messages;
			List particles = this.getOrBuildDialogicalFramework().getParticles();
			for (int i = 0; i < list.size(); i++)
			{
				string particle = this.toIdentifier(((au.edu.rmit.cs.prometheus.datamodel.jacob.Message)list.get(i)).getName());
				// Names are compared after toIdentifier, so "ask price" and "ask-price" add the
				// single particle "ask_price", and blank names add nothing.
				if (particle != null && !particles.contains(particle))
				{
					particles.add(particle);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			158,
			77,
			148,
			108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void buildNorms(object goals)
		{
			ByteCodeHelper.DynamicCast(goals, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "aos.apib.BaseList");
			EIComponentFactory eicomponentFactory = this.factories.getEIComponentFactory();
			aos.apib.BaseList list = (aos.apib.BaseList)goals;
			List norms = this.eInstitution.getNorms();
			for (int i = 0; i < list.size(); i++)
			{
				au.edu.rmit.cs.prometheus.datamodel.jacob.Goal goal = (au.edu.rmit.cs.prometheus.datamodel.jacob.Goal)list.get(i);
				string name = this.toIdentifier(goal.getName());
				// Goals with blank names are skipped, and an existing norm with the same
				// identifier takes precedence. Only the first goal for each identifier produces a
				// norm and supplies its description.
				if (name == null || this.eInstitution.getNorm(name) != null)
				{
					continue;
				}
				Norm norm = eicomponentFactory.buildNorm(name);
				norm.setTextDescription(goal.getDescription());
				norms.add(norm);
			}
		}

		[LineNumberTable(1390)]
		protected internal virtual void buildDataTypes()
		{
			// Reads the data list from the stored project, not from the model that extractInfoFrom
			// received, so transform must have set project first.
			aos.apib.BaseList data = ((au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject)this.project).getModelData().getData();
			for (int i = 0; i < data.size(); i++)
			{
				// getOrBuildDataType skips null entries, and the ontology is created only when the
				// first non-null entry is reached.
				this.getOrBuildDataType(data.get(i));
			}
		}

		[LineNumberTable(new byte[]
		{
			161,
			165,
			108,
			136,
			214,
			104,
			194
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual DialogicalFramework getOrBuildDialogicalFramework()
		{
			// Always uses the first framework in the institution's list; any further frameworks
			// are never read or filled here.
			List dialogicalFrameworks = this.eInstitution.getDialogicalFrameworks();
			if (dialogicalFrameworks.isEmpty())
			{
				// Created only when the list is empty, so every later call in the run returns this
				// same framework.
				DialogicalFramework dialogicalFramework = this.factories.getEIComponentFactory().buildDialogicalFramework(PrometheusProjectToElectronicInstitution.DIALOGICAL_FRAMEWORK_NAME);
				dialogicalFrameworks.add(dialogicalFramework);
				return dialogicalFramework;
			}
			return (DialogicalFramework)dialogicalFrameworks.get(0);
		}

		[LineNumberTable(new byte[]
		{
			159,
			1,
			148,
			103,
			98,
			131,
			141,
			104,
			131,
			108,
			104,
			136,
			103,
			136,
			130,
			104,
			201
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual Role getOrBuildRole(object role)
		{
			ByteCodeHelper.DynamicCast(role, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "au.edu.rmit.cs.prometheus.datamodel.jacob.Role");
			// The framework is fetched before the null check, so even a null role guarantees that
			// a framework exists.
			DialogicalFramework orBuildDialogicalFramework = this.getOrBuildDialogicalFramework();
			if (role != null)
			{
				// A role is found by its identifier in the framework, or built and added there.
				au.edu.rmit.cs.prometheus.datamodel.jacob.Role prometheusRole = (au.edu.rmit.cs.prometheus.datamodel.jacob.Role)role;
				string name = this.toIdentifier(prometheusRole.getName());
				// The lookup uses the identifier, which is null for a blank name. Such a role
				// therefore resolves to the same null-named role as the null case below.
				Role found = orBuildDialogicalFramework.getRole(name);
				if (found == null)
				{
					found = this.factories.getDFComponentFactory().buildRole(name);
					// The description is set only on a newly built role, never on one that was
					// found.
					found.setTextDescription(prometheusRole.getDescription());
					// A graph framework receives the role through addRoleAndNodeOnTop, which adds
					// its graph node along with it; a plain framework only gets the role appended
					// to its list.
					if (orBuildDialogicalFramework is DialogicalFrameworkGraph)
					{
						((DialogicalFrameworkGraph)orBuildDialogicalFramework).addRoleAndNodeOnTop(found);
					}
					else
					{
						orBuildDialogicalFramework.getRoles().add(found);
					}
				}
				return found;
			}
			// A null role resolves to the framework's role with a null name, which is built once
			// and then reused.
			Role role2 = orBuildDialogicalFramework.getRole(null);
			if (role2 == null)
			{
				DFComponentFactory dfcomponentFactory = this.factories.getDFComponentFactory();
				role2 = dfcomponentFactory.buildRole(null);
				if (orBuildDialogicalFramework is DialogicalFrameworkGraph)
				{
					DialogicalFrameworkGraph dialogicalFrameworkGraph = (DialogicalFrameworkGraph)orBuildDialogicalFramework;
					dialogicalFrameworkGraph.addRoleAndNodeOnTop(role2);
				}
				else
				{
					List roles = orBuildDialogicalFramework.getRoles();
					roles.add(role2);
				}
			}
			return role2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			158,
			224,
			84,
			104,
			103,
			103,
			167,
			109,
			179,
			137,
			201,
			169,
			255,
			8,
			71,
			109,
			105,
			110,
			111,
			103,
			140,
			139,
			110,
			115,
			137,
			201,
			144,
			164,
			255,
			8,
			69,
			105,
			111,
			172,
			238,
			39,
			235,
			93,
			195
		})]
		private TransitionNode buildArcsToTransition(PerformativeStructure ps, object step, Map protocols)
		{
			ByteCodeHelper.DynamicCast(step, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "au.edu.rmit.cs.prometheus.datamodel.jacob.Step");
			// Builds new variables for every role of the step and groups them by each role's
			// current scene. Example: roles A, B and C, where A and C last entered scene S and B
			// has entered none, give an arc S-transitionN carrying the conjunction {A, C} and an
			// arc Initial-transitionN carrying {B}.
			AgentConjunction agentConjunction = this.buildAgentConjunction(step);
			List agentVariables = agentConjunction.getAgentVariables();
			int size = agentVariables.size();
			// A step with no roles builds no transition and returns null, which buildArcToProtocol
			// treats as nothing to connect.
			if (size > 0)
			{
				AgentVariable agentVariable = (AgentVariable)agentVariables.get(0);
				// The map is keyed by the Role instances that getOrBuildRole returns, so a role
				// found again in a later step finds its earlier scene.
				object node = (ProtocolNode)protocols.get(agentVariable.getRole());
				if (node == null)
				{
					node = this.getOrBuildInitialNodeFor(ps);
				}
				TransitionNode transitionNode = this.buildAndAddTransitionNodeFor(ps);
				ProtocolToTransitionArc protocolToTransitionArc = this.buildAndAddProtocolToTransitionArc(ps, (ProtocolNode)node, transitionNode);
				PSComponentFactory pscomponentFactory = this.factories.getPSComponentFactory();
				AgentConjunction agentConjunction2 = pscomponentFactory.buildAgentConjunction();
				agentConjunction2.getAgentVariables().add(agentVariable);
				protocolToTransitionArc.getAgentConjunctions().add(agentConjunction2);
				// Keyed by source node, so each source gets at most one arc, and that arc carries
				// one conjunction collecting every variable that comes from it.
				HashMap hashMap = new HashMap();
				hashMap.put(node, agentConjunction2);
				// Each variable after the first joins the arc of its source node if that arc
				// exists, and otherwise starts a new arc and conjunction.
				for (int i = 1; i < size; i++)
				{
					agentVariable = (AgentVariable)agentVariables.get(i);
					node = (ProtocolNode)protocols.get(agentVariable.getRole());
					if (node == null)
					{
						node = this.getOrBuildInitialNodeFor(ps);
					}
					agentConjunction2 = (AgentConjunction)hashMap.get(node);
					if (agentConjunction2 == null)
					{
						protocolToTransitionArc = this.buildAndAddProtocolToTransitionArc(ps, (ProtocolNode)node, transitionNode);
						agentConjunction2 = pscomponentFactory.buildAgentConjunction();
						protocolToTransitionArc.getAgentConjunctions().add(agentConjunction2);
						hashMap.put(node, agentConjunction2);
					}
					agentConjunction2.getAgentVariables().add(agentVariable);
				}
				return transitionNode;
			}
			return null;
		}

		[LineNumberTable(new byte[]
		{
			158,
			201,
			180,
			137,
			134,
			234,
			69,
			104,
			173,
			103,
			104,
			137,
			111,
			240,
			61,
			232,
			75
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buildArcToProtocol(PerformativeStructure ps, TransitionNode transition, object step, Map role_protocol)
		{
			ByteCodeHelper.DynamicCast(step, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "au.edu.rmit.cs.prometheus.datamodel.jacob.Step");
			// The step's scene is found or built even when the step has no roles, so such a step
			// still leaves an unconnected scene in the structure.
			MultipleProtocolNode orBuildMultipleProtocolNodeFor = this.getOrBuildMultipleProtocolNodeFor(ps, step);
			if (transition != null)
			{
				TransitionToProtocolArc transitionToProtocolArc = this.buildAndAddTransitionToProtocolArc(ps, transition, orBuildMultipleProtocolNodeFor);
				// The arc into the scene gets a separate conjunction with new variables, which
				// holds every role of the step together.
				AgentConjunction agentConjunction = this.buildAgentConjunction(step);
				transitionToProtocolArc.getAgentConjunctions().add(agentConjunction);
				List agentVariables = agentConjunction.getAgentVariables();
				int size = agentVariables.size();
				for (int i = 0; i < size; i++)
				{
					AgentVariable agentVariable = (AgentVariable)agentVariables.get(i);
					// Each role's latest scene becomes this step's scene. The next step's arcs and
					// buildArcsToFinalNode start from here.
					role_protocol.put(agentVariable.getRole(), orBuildMultipleProtocolNodeFor);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			162,
			205,
			108,
			102,
			108,
			139,
			140,
			110,
			148,
			164,
			104,
			139,
			105,
			237,
			70,
			134,
			105,
			237,
			70,
			104,
			198,
			104,
			185,
			145,
			104,
			185,
			145,
			165
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buildArcsToFinalNode(PerformativeStructure ps, Map role_protocol)
		{
			PSComponentFactory pscomponentFactory = this.factories.getPSComponentFactory();
			// Groups roles by their latest scene. Each distinct scene gets one new transition,
			// with slot 0 holding the arc from the scene and slot 1 the arc to the final node.
			HashMap hashMap = new HashMap();
			// The loop follows HashMap key order, which is not insertion order, so the numbering
			// of these exit transitions need not follow the order of the steps.
			Iterator iterator = role_protocol.keySet().iterator();
			while (iterator.hasNext())
			{
				Role role = (Role)iterator.next();
				ProtocolNode key = (ProtocolNode)role_protocol.get(role);
				PerformativeStructureArc[] array = (PerformativeStructureArc[])hashMap.get(key);
				if (array == null)
				{
					array = new PerformativeStructureArc[2];
					hashMap.put(key, array);
					TransitionNode transition = this.buildAndAddTransitionNodeFor(ps);
					ProtocolToTransitionArc performativeStructureArc = this.buildAndAddProtocolToTransitionArc(ps, key, transition);
					array[0] = performativeStructureArc;
					FinalNode orBuildFinalNodeFor = this.getOrBuildFinalNodeFor(ps);
					TransitionToProtocolArc performativeStructureArc2 = this.buildAndAddTransitionToProtocolArc(ps, transition, orBuildFinalNodeFor);
					performativeStructureArc2.setDestinationMode(2);
					array[1] = performativeStructureArc2;
				}
				// Unlike the arcs into scenes, each role here gets its own conjunction with its
				// own "x" variable on both arcs. A scene left by roles A and B therefore has two
				// arcs, each carrying two one-variable conjunctions.
				AgentConjunction agentConjunction = pscomponentFactory.buildAgentConjunction();
				agentConjunction.getAgentVariables().add(pscomponentFactory.buildAgentVariable(PrometheusProjectToElectronicInstitution.DEFAULT_AGENT_VARIABLE_NAME, role));
				array[0].getAgentConjunctions().add(agentConjunction);
				agentConjunction = pscomponentFactory.buildAgentConjunction();
				agentConjunction.getAgentVariables().add(pscomponentFactory.buildAgentVariable(PrometheusProjectToElectronicInstitution.DEFAULT_AGENT_VARIABLE_NAME, role));
				array[1].getAgentConjunctions().add(agentConjunction);
			}
		}

		[LineNumberTable(new byte[]
		{
			158,
			100,
			180,
			131,
			194,
			108,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual AgentConjunction buildAgentConjunction(object step)
		{
			// A null step gives null, and a step with no roles gives an empty conjunction.
			ByteCodeHelper.DynamicCast(step, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "au.edu.rmit.cs.prometheus.datamodel.jacob.Step");
			if (step == null)
			{
				return null;
			}
			PSComponentFactory pscomponentFactory = this.factories.getPSComponentFactory();
			// One agent variable, named "x", per role of the step.
			AgentConjunction agentConjunction = pscomponentFactory.buildAgentConjunction();
			aos.apib.BaseList roles = ((au.edu.rmit.cs.prometheus.datamodel.jacob.Step)step).getRoles();
			for (int i = 0; i < roles.size(); i++)
			{
				// Roles pass through getOrBuildRole, so roles that are named in steps but missing
				// from the project's role list are built here, and a null entry becomes the
				// null-named role.
				agentConjunction.getAgentVariables().add(pscomponentFactory.buildAgentVariable(PrometheusProjectToElectronicInstitution.DEFAULT_AGENT_VARIABLE_NAME, this.getOrBuildRole(roles.get(i))));
			}
			return agentConjunction;
		}

		[LineNumberTable(new byte[]
		{
			163,
			18,
			98,
			103,
			103,
			134,
			142,
			137,
			104,
			226,
			57,
			230,
			76,
			131,
			109,
			109,
			136,
			104,
			137,
			130,
			200
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual InitialNode getOrBuildInitialNodeFor(PerformativeStructure ps)
		{
			// Takes the first InitialNode in node order, whatever its name; the name "Initial" is
			// used only for a newly built node.
			InitialNode initialNode = null;
			List nodes = ps.getNodes();
			int size = nodes.size();
			for (int i = 0; i < size; i++)
			{
				PerformativeStructureNode performativeStructureNode = (PerformativeStructureNode)nodes.get(i);
				if (performativeStructureNode is InitialNode)
				{
					initialNode = (InitialNode)performativeStructureNode;
					break;
				}
			}
			if (initialNode == null)
			{
				PSComponentFactory pscomponentFactory = this.factories.getPSComponentFactory();
				initialNode = pscomponentFactory.buildInitialNode(PrometheusProjectToElectronicInstitution.INITIAL_NODE_NAME);
				// A graph structure gets the node through
				// addPerformativeStructureNodeAndNodeOnTop, which adds its graph node as well;
				// otherwise the node is only appended to the node list.
				if (ps is PerformativeStructureGraph)
				{
					PerformativeStructureGraph performativeStructureGraph = (PerformativeStructureGraph)ps;
					performativeStructureGraph.addPerformativeStructureNodeAndNodeOnTop(initialNode);
				}
				else
				{
					nodes.add(initialNode);
				}
			}
			return initialNode;
		}

		[LineNumberTable(new byte[]
		{
			163,
			167,
			102,
			104,
			139,
			123,
			232,
			61,
			231,
			71,
			108,
			105,
			136,
			104,
			138,
			130,
			104,
			170
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual TransitionNode buildAndAddTransitionNodeFor(PerformativeStructure ps)
		{
			// Tries "transition", then "transition2", "transition3" and so on; with "transition"
			// and "transition2" already present, the new node is "transition3". The search stops
			// at the first name that does not belong to a TransitionNode.
			string text = PrometheusProjectToElectronicInstitution.TRANSITION_PREFIX;
			PerformativeStructureNode node = ps.getNode(text);
			long suffix = 2L;
			while (node is TransitionNode)
			{
				text = PrometheusProjectToElectronicInstitution.TRANSITION_PREFIX + suffix;
				node = ps.getNode(text);
				suffix += 1L;
			}
			PSComponentFactory pscomponentFactory = this.factories.getPSComponentFactory();
			TransitionNode transitionNode = pscomponentFactory.buildTransitionNode(text);
			if (ps is PerformativeStructureGraph)
			{
				PerformativeStructureGraph performativeStructureGraph = (PerformativeStructureGraph)ps;
				performativeStructureGraph.addPerformativeStructureNodeAndNodeOnTop(transitionNode);
			}
			else
			{
				List nodes = ps.getNodes();
				nodes.add(transitionNode);
			}
			return transitionNode;
		}

		[LineNumberTable(new byte[]
		{
			163,
			210,
			108,
			191,
			18,
			103,
			135,
			136,
			103,
			136,
			130,
			103,
			168
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual ProtocolToTransitionArc buildAndAddProtocolToTransitionArc(PerformativeStructure ps, ProtocolNode protocol, TransitionNode transition)
		{
			PSComponentFactory pscomponentFactory = this.factories.getPSComponentFactory();
			// The arc name joins the source and target names with '-', as in "Initial-transition"
			// or "Step1-transition2".
			ProtocolToTransitionArc protocolToTransitionArc = pscomponentFactory.buildProtocolToTransitionArc(protocol.getName() + "-" + transition.getName());
			protocolToTransitionArc.setSourceProtocol(protocol);
			protocolToTransitionArc.setTargetTransition(transition);
			// In a graph structure the arc is added together with its graph edge; otherwise it is
			// only appended to the arc list.
			if (ps is PerformativeStructureGraph)
			{
				PerformativeStructureGraph performativeStructureGraph = (PerformativeStructureGraph)ps;
				performativeStructureGraph.addProtocolToTransitionArcAndGraphEdge(protocolToTransitionArc);
			}
			else
			{
				List arcs = ps.getArcs();
				arcs.add(protocolToTransitionArc);
			}
			return protocolToTransitionArc;
		}

		[LineNumberTable(new byte[]
		{
			158,
			148,
			180,
			104,
			104,
			136,
			199,
			108,
			136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual MultipleProtocolNode getOrBuildMultipleProtocolNodeFor(PerformativeStructure ps, object step)
		{
			ByteCodeHelper.DynamicCast(step, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "au.edu.rmit.cs.prometheus.datamodel.jacob.Step");
			// Steps with the same identifier in one structure share a single scene node, and so do
			// all unnamed steps, because they all receive the same generated name.
			string text = this.buildProtocolNodeName(step);
			PerformativeStructureNode node = ps.getNode(text);
			// Only a MultipleProtocolNode with this name is reused. A node of any other kind with
			// the name is left alone, and a new scene is built.
			if (node is MultipleProtocolNode)
			{
				return (MultipleProtocolNode)node;
			}
			PSComponentFactory pscomponentFactory = this.factories.getPSComponentFactory();
			MultipleProtocolNode multipleProtocolNode = pscomponentFactory.buildMultipleProtocolNode(text);
			// The scene keeps the description of the step that created it; later steps sharing the
			// scene do not change it.
			multipleProtocolNode.setTextDescription(((au.edu.rmit.cs.prometheus.datamodel.jacob.Step)step).getDescription());
			if (ps is PerformativeStructureGraph)
			{
				((PerformativeStructureGraph)ps).addPerformativeStructureNodeAndNodeOnTop(multipleProtocolNode);
			}
			else
			{
				ps.getNodes().add(multipleProtocolNode);
			}
			return multipleProtocolNode;
		}

		[LineNumberTable(new byte[]
		{
			163,
			250,
			108,
			191,
			18,
			103,
			135,
			136,
			103,
			136,
			130,
			103,
			168
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual TransitionToProtocolArc buildAndAddTransitionToProtocolArc(PerformativeStructure ps, TransitionNode transition, ProtocolNode protocol)
		{
			PSComponentFactory pscomponentFactory = this.factories.getPSComponentFactory();
			// Named as the transition and the target joined by '-', as in "transition2-Final".
			TransitionToProtocolArc transitionToProtocolArc = pscomponentFactory.buildTransitionToProtocolArc(transition.getName() + "-" + protocol.getName());
			transitionToProtocolArc.setSourceTransition(transition);
			transitionToProtocolArc.setTargetProtocol(protocol);
			if (ps is PerformativeStructureGraph)
			{
				PerformativeStructureGraph performativeStructureGraph = (PerformativeStructureGraph)ps;
				performativeStructureGraph.addTransitionToProtocolArcAndGraphEdge(transitionToProtocolArc);
			}
			else
			{
				List arcs = ps.getArcs();
				arcs.add(transitionToProtocolArc);
			}
			return transitionToProtocolArc;
		}

		[LineNumberTable(new byte[]
		{
			163,
			67,
			98,
			103,
			103,
			134,
			142,
			137,
			104,
			226,
			57,
			230,
			76,
			131,
			109,
			109,
			136,
			104,
			137,
			130,
			200
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual FinalNode getOrBuildFinalNodeFor(PerformativeStructure ps)
		{
			// Takes the first FinalNode in node order, so every exit transition of a structure
			// points to one shared final node.
			FinalNode finalNode = null;
			List nodes = ps.getNodes();
			int size = nodes.size();
			for (int i = 0; i < size; i++)
			{
				PerformativeStructureNode performativeStructureNode = (PerformativeStructureNode)nodes.get(i);
				if (performativeStructureNode is FinalNode)
				{
					finalNode = (FinalNode)performativeStructureNode;
					break;
				}
			}
			if (finalNode == null)
			{
				PSComponentFactory pscomponentFactory = this.factories.getPSComponentFactory();
				finalNode = pscomponentFactory.buildFinalNode(PrometheusProjectToElectronicInstitution.FINAL_NODE_NAME);
				if (ps is PerformativeStructureGraph)
				{
					PerformativeStructureGraph performativeStructureGraph = (PerformativeStructureGraph)ps;
					performativeStructureGraph.addPerformativeStructureNodeAndNodeOnTop(finalNode);
				}
				else
				{
					nodes.add(finalNode);
				}
			}
			return finalNode;
		}

		[LineNumberTable(new byte[]
		{
			158,
			107,
			116,
			131,
			194
		})]
		protected internal virtual string buildProtocolNodeName(object step)
		{
			ByteCodeHelper.DynamicCast(step, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "au.edu.rmit.cs.prometheus.datamodel.jacob.Step");
			if (step == null)
			{
				return null;
			}
			// The scene is named after the step; an unnamed step gets a generated name.
			string name = this.toIdentifier(((au.edu.rmit.cs.prometheus.datamodel.jacob.Step)step).getName());
			if (name == null)
			{
				// This generated name has no index, so every unnamed step maps to
				// "Step_Prometheus_unique_entity_name_".
				return "Step" + PrometheusProjectToElectronicInstitution.PROMETHEUS_GENERATED_NAME_SUFFIX;
			}
			return name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			164,
			176,
			108,
			136,
			182,
			104,
			108,
			136,
			109,
			104,
			199,
			194
		})]
		protected internal virtual Ontology getOrBuildOntology()
		{
			// As with the framework, only the first ontology is ever used or returned.
			List ontologies = this.eInstitution.getOntologies();
			if (ontologies.isEmpty())
			{
				Ontology ontology = this.factories.getEIComponentFactory().buildOntology(PrometheusProjectToElectronicInstitution.ONTOLOGY_NAME);
				ontologies.add(ontology);
				// A newly built ontology is attached to the first framework unless that framework
				// already has one. An existing ontology is returned without going through this
				// linking step.
				List dialogicalFrameworks = this.eInstitution.getDialogicalFrameworks();
				if (!dialogicalFrameworks.isEmpty())
				{
					DialogicalFramework dialogicalFramework = (DialogicalFramework)dialogicalFrameworks.get(0);
					if (dialogicalFramework.getOntology() == null)
					{
						dialogicalFramework.setOntology(ontology);
					}
				}
				return ontology;
			}
			return (Ontology)ontologies.get(0);
		}

		[LineNumberTable(new byte[]
		{
			158,
			60,
			180,
			143
		})]
		protected internal virtual DataType getOrBuildDataType(object data)
		{
			ByteCodeHelper.DynamicCast(data, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "au.edu.rmit.cs.prometheus.datamodel.jacob.Data");
			if (data != null)
			{
				// A data entity becomes a data type of the ontology, found by its identifier or built.
				Ontology ontology = this.getOrBuildOntology();
				string name = this.toIdentifier(((au.edu.rmit.cs.prometheus.datamodel.jacob.Data)data).getName());
				NamedType type = ontology.getTypeByName(name);
				// An existing type is reused only if it is a DataType. Otherwise a new DataType is
				// built and added, and its description is set only in that case.
				if (type is DataType)
				{
					return (DataType)type;
				}
				DataType dataType = this.factories.getTypeFactory().buildDataType(name);
				dataType.setTextDescription(((au.edu.rmit.cs.prometheus.datamodel.jacob.Data)data).getDescription());
				ontology.addType(dataType);
				return dataType;
			}
			return null;
		}

		[LineNumberTable(new byte[]
		{
			160,
			132,
			139
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PrometheusProjectToElectronicInstitution() : this(es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl.getMELBEVANModelFactories())
		{
		}

		public virtual MELBEVANModelFactories getMELBEVANModelFactories()
		{
			return this.factories;
		}

		[LineNumberTable(new byte[]
		{
			159,
			63,
			148,
			106
		})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual ElectronicInstitution toEInstitution(object project)
		{
			// Always builds a fresh institution, because the target passed on is null. A null
			// project gives null, and the field is read within the same synchronized call, so
			// another thread's run cannot replace the result in between.
			ByteCodeHelper.DynamicCast(project, typeof(PrometheusProjectToElectronicInstitution).TypeHandle, "au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject");
			transform(project, null);
			return this.eInstitution;
		}
	}
}
