using java.util;
using es.quatavan.welvinia.melbevan.common.model.impl;

namespace es.quatavan.welvinia.melbevan.abuilder
{
	/// <summary>
	/// An experiment of an agent builder project: a named, described list of agent population
	/// generators, one per agent type taking part. Experiments are equal and sorted by name.
	/// </summary>
	[System.Serializable]
	public class ABuilderExperiment : DefaultNamedAndDescribable, java.lang.Comparable
	{
		protected internal List generators;

		public ABuilderExperiment() : this(null, null)
		{
		}

		public ABuilderExperiment(string name) : this(name, null)
		{
		}

		public ABuilderExperiment(string name, string description) : base(name, description)
		{
			generators = new ArrayList();
		}

		public virtual List getGenerators()
		{
			return generators;
		}

		public virtual bool addGenerator(AgentPopulationGenerator generator)
		{
			if (generator == null)
			{
				return false;
			}
			return generators.add(generator);
		}

		public virtual bool removeGenerator(AgentPopulationGenerator generator)
		{
			return generators.remove(generator);
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is ABuilderExperiment)
			{
				return this.equalsName((ABuilderExperiment)@object);
			}
			return false;
		}

		public override int hashCode()
		{
			return name == null ? 0 : java.lang.String.instancehelper_hashCode(name);
		}

		int System.IComparable.CompareTo(object a)
		{
			return this.compareTo(a);
		}
	}
}
