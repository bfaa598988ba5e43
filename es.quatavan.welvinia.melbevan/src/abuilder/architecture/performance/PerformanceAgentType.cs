using System;
using java.io;
using java.lang;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance
{
	/// <summary>
	/// An agent type of the performance architecture: a code generator project (agents, tasks,
	/// scenes, transitions) for one institution. Its agents are the EIAgent classes the project
	/// generates; an instance is made by class name (the project's first agent) and started on
	/// its own thread.
	/// </summary>
	[IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.ABuilderAgentType" })]
	public class PerformanceAgentType : DefaultNamedAndDescribable, ABuilderAgentType
	{
		protected internal ProjectGenerator project;

		protected internal EInstitutionProperties eInstitutionProperties;

		public PerformanceAgentType() : this(null, null)
		{
		}

		public PerformanceAgentType(string name) : this(name, null)
		{
		}

		public PerformanceAgentType(string name, string description) : base(name, description)
		{
			project = new ProjectGenerator();
			setEInstitutionProperties(null);
		}

		public virtual ProjectGenerator getProjectGenerator()
		{
			return project;
		}

		public virtual void setProjectGenerator(ProjectGenerator project)
		{
			this.project = project;
		}

		public virtual EInstitutionProperties getEInstitutionProperties()
		{
			return eInstitutionProperties;
		}

		/// <summary>
		/// The institution's specification file becomes the specification of the project.
		/// </summary>
		public virtual void setEInstitutionProperties(EInstitutionProperties eInstitutionProperties)
		{
			this.eInstitutionProperties = eInstitutionProperties;
			File specificationFile = eInstitutionProperties == null ? null : eInstitutionProperties.getSpecificationFile();
			project.setEInstitutionPath(specificationFile == null ? null : specificationFile.toString());
		}

		public virtual ElectronicInstitution getEInstitution()
		{
			return project.getEInstitution();
		}

		/// <summary>
		/// Makes an instance of the project's first agent class, with the configuration and the
		/// institution helper, and starts it; false when there is no agent or it cannot be made.
		/// </summary>
		public virtual bool launchAgentInstance(AgentInstanceConfiguration configuration, EInstitutionHelper helper)
		{
			if (project == null || project.getAgents().isEmpty())
			{
				return false;
			}
			EIAgentGenerator generator = (EIAgentGenerator)project.getAgents().get(0);
			try
			{
				Class agentClass = Class.forName(generator.generateClassName());
				EIAgent agent = (EIAgent)agentClass.getConstructor(ikvm.@internal.ClassLiteral<AgentInstanceConfiguration>.Value, ikvm.@internal.ClassLiteral<EInstitutionHelper>.Value).newInstance(configuration, helper);
				agent.setMonitoring(configuration.hasToMonitoring());
				new EIAgentInitThread(this, agent).start();
				return true;
			}
			catch (System.Exception e)
			{
				org.apache.log4j.Logger.getLogger(typeof(PerformanceAgentType)).error("Could not launch an agent of the class '" + generator.generateClassName() + "'.", e);
				return false;
			}
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is PerformanceAgentType && base.equals(@object))
			{
				PerformanceAgentType other = (PerformanceAgentType)@object;
				bool sameProject = project == null ? other.getProjectGenerator() == null : project.equals(other.getProjectGenerator());
				bool sameInstitution = eInstitutionProperties == null ? other.getEInstitutionProperties() == null : eInstitutionProperties.equals(other.getEInstitutionProperties());
				return sameProject && sameInstitution;
			}
			return false;
		}

		public override int hashCode()
		{
			int hash = base.hashCode() * 31;
			if (eInstitutionProperties != null)
			{
				hash += eInstitutionProperties.hashCode();
			}
			hash *= 31;
			if (project != null)
			{
				hash += project.hashCode();
			}
			return hash;
		}

		int System.IComparable.CompareTo(object a)
		{
			return this.compareTo(a);
		}
	}
}
