using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.common.model;
using IKVM.Attributes;
using java.util;

namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	/// <summary>
	/// Converts an electronic institution into a project. Working state is kept in fields, so calls
	/// are synchronized.
	/// </summary>
	public class ElectronicInstitutionToPrometheusProject : java.lang.Object
	{
		/// <summary>
		/// Synchronized because the institution and the project are held in instance fields for the
		/// helper methods to use.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 159, 90, 148, 103, 136, 201, 103, 136, 236, 72, 241, 88 })]
		public virtual void transform(ElectronicInstitution eInstitution, object project)
		{
			this.eInstitution = eInstitution;
			// A null institution clears the project, so toProject then returns null.
			if (this.eInstitution == null)
			{
				this.project = null;
			}
			else
			{
				this.project = project;
				if (this.project == null)
				{
					throw new java.lang.NoClassDefFoundError("au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject");
				}
				_ = this.project;
				throw new java.lang.NoClassDefFoundError("au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject");
			}
		}

		[LineNumberTable(263)]
		protected internal virtual void buildRoles()
		{
			_ = project;
			throw new java.lang.NoClassDefFoundError("au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject");
		}

		/// <summary>
		/// A null list of performative structures is tolerated and nothing is built.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 185, 108, 131, 103, 134, 141, 235, 107
		})]
		protected internal virtual void buildScenarios()
		{
			List performativeStructures = eInstitution.getPerformativeStructures();
			if (performativeStructures != null)
			{
				int num = performativeStructures.size();
				int i = 0;
				if (i < num)
				{
					_ = (PerformativeStructure)performativeStructures.get(i);
					throw new java.lang.NoClassDefFoundError("au.edu.rmit.cs.prometheus.datamodel.jacob.Scenario");
				}
			}
		}

		/// <summary>
		/// The norms list is not null-checked, unlike the performative structures in
		/// buildScenarios.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 152, 108, 103, 134, 141, 235, 100
		})]
		protected internal virtual void buildGoals()
		{
			List norms = eInstitution.getNorms();
			int num = norms.size();
			int i = 0;
			if (i < num)
			{
				_ = (Norm)norms.get(i);
				throw new java.lang.NoClassDefFoundError("au.edu.rmit.cs.prometheus.datamodel.jacob.Goal");
			}
		}

		/// <summary>
		/// Walks every ontology and handles only DataType entries. A type with children gets its
		/// own connection first, then one per child.
		/// </summary>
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
			int num = ontologies.size();
			int i;
			for (i = 0; i < num; i++)
			{
				Ontology ontology = (Ontology)ontologies.get(i);
				List types = ontology.getTypes();
				int num2 = types.size();
				int j;
				for (j = 0; j < num2; j++)
				{
					object obj = types.get(j);
					if (obj is DataType)
					{
						DataType dataType = (DataType)obj;
						getOrBuidData(dataType);
						List children = dataType.getChildren();
						if (!children.isEmpty())
						{
							getOrBuidDataConnection(dataType);
							int num3 = children.size();
							int k;
							for (k = 0; k < num3; k++)
							{
								DataType dataType2 = (DataType)children.get(k);
								object orBuidDataConnection = getOrBuidDataConnection(dataType2);
								if (orBuidDataConnection != null)
								{
									throw new java.lang.NoClassDefFoundError("au.edu.rmit.cs.prometheus.datamodel.jacob.DataConnection");
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The sources list works as an unvisited set. remove() returns false for a node already
		/// handled, which stops the walk on cycles and on shared nodes. The walk goes protocol to
		/// transition to protocol, recursing once per node, so the stack depth grows with the
		/// length of the path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 50, 116, 140, 136, 103, 202, 104, 103, 137,
			142, 105, 106, 105, 137, 144, 105, 236, 59, 232,
			57, 233, 83
		})]
		private void buildStepsFrom(ProtocolNode source, PerformativeStructure performativeStructure, List sources, object scenario)
		{
			if (sources.remove(source))
			{
				if (source is MultipleProtocolNode)
				{
					MultipleProtocolNode mpn = (MultipleProtocolNode)source;
					buildAndAddStepsFor(mpn, performativeStructure, scenario);
				}
				List arcsBySource = performativeStructure.getArcsBySource(source);
				int num = arcsBySource.size();
				int i;
				for (i = 0; i < num; i++)
				{
					ProtocolToTransitionArc protocolToTransitionArc = (ProtocolToTransitionArc)arcsBySource.get(i);
					TransitionNode targetTransition = protocolToTransitionArc.getTargetTransition();
					List arcsBySource2 = performativeStructure.getArcsBySource(targetTransition);
					int num2 = arcsBySource2.size();
					int j;
					for (j = 0; j < num2; j++)
					{
						TransitionToProtocolArc transitionToProtocolArc = (TransitionToProtocolArc)arcsBySource2.get(j);
						ProtocolNode targetProtocol = transitionToProtocolArc.getTargetProtocol();
						buildStepsFrom(targetProtocol, performativeStructure, sources, scenario);
					}
				}
			}
		}

		/// <summary>
		/// Builds steps from the agent conjunctions on each arc entering the node. num counts the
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
			long num = 0L;
			List arcsByTarget = performativeStructure.getArcsByTarget(mpn);
			int num2 = arcsByTarget.size();
			int i = 0;
			while (i < num2)
			{
				PerformativeStructureArc performativeStructureArc = (PerformativeStructureArc)arcsByTarget.get(i);
				List agentConjunctions = performativeStructureArc.getAgentConjunctions();
				int num3 = agentConjunctions.size();
				int j = 0;
				if (j < num3)
				{
					_ = (AgentConjunction)agentConjunctions.get(j);
					throw new java.lang.NoClassDefFoundError("au.edu.rmit.cs.prometheus.datamodel.jacob.Step");
				}
				i++;
			}
			if (num == 0)
			{
				throw new java.lang.NoClassDefFoundError("au.edu.rmit.cs.prometheus.datamodel.jacob.Step");
			}
		}

		/// <summary>
		/// A null role gives null. Otherwise the role is looked up by its name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 110, 131, 194, 103 })]
		private object getOrBuidRole(Role role)
		{
			if (role == null)
			{
				return null;
			}
			((Named)role).getName();
			_ = project;
			throw new java.lang.NoClassDefFoundError("au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject");
		}

		/// <summary>
		/// A null data type gives null. The lookup uses the type's name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 207, 131, 194, 103 })]
		private object getOrBuidData(DataType dattaType)
		{
			if (dattaType == null)
			{
				return null;
			}
			((Named)dattaType).getName();
			_ = project;
			throw new java.lang.NoClassDefFoundError("au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject");
		}

		/// <summary>
		/// The data entity is obtained before the connection, so the connection always has data to
		/// refer to.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 251, 131, 194, 104 })]
		private object getOrBuidDataConnection(DataType dattaType2)
		{
			if (dattaType2 == null)
			{
				return null;
			}
			getOrBuidData(dattaType2);
			_ = project;
			throw new java.lang.NoClassDefFoundError("au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 108, 136, 103, 135 })]
		public ElectronicInstitutionToPrometheusProject()
		{
			project = null;
			eInstitution = null;
		}

		/// <summary>
		/// Shares a lock with transform, so the project returned is the one this call built. A null
		/// institution gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 73, 104 })]
		public virtual object toProject(ElectronicInstitution eInstitution)
		{
			transform(eInstitution, null);
			return project;
		}

		public const string PDT_VERSION = "2.5f";

		/// <summary>
		/// Both prefixes start with two newlines, so the text they introduce is set off from
		/// whatever comes before it.
		/// </summary>
		public const string LANGUAGE_PREFIX = "\n\nLanguage:";

		public const string CODE_PREFIX = "\n\nCode:";

		protected internal ElectronicInstitution eInstitution;

		protected internal object project;
	}
}
