/*
 * Produces the source text of one transition class: generateClassBody reads the TRANSITION_PATTERN
 * text from the properties and swaps in the class name, the constant class name, the constant id
 * derived from the transition name, and the name itself. canGenerate checks the prerequisites
 * beforehand and reports each missing one through error. Every constructor links the
 * ClassGenerator resource bundle as grandparent of the properties. Equality and hashing add the
 * transition name to what the base compares.
 */
using java.lang;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	/// <summary>
	/// Builds the source of a transition performance (a TransitionPerf) for one transition of
	/// the institution, by filling the TRANSITION_PATTERN template.
	/// </summary>
	public class TransitionGenerator : ClassGenerator
	{
		public const string TRANSITION_NAME = "@TransitionName@";

		protected internal string name;

		public TransitionGenerator()
		{
			// Without a name, canGenerate reports NO_TRANSITION_NAME until setName is called.
			this.name = null;
			this.properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGenerator>.Value));
		}

		public TransitionGenerator(ProjectGenerator project, string className, string classPackage, string name) : base(project, className, classPackage)
		{
			this.name = name;
			this.properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGenerator>.Value));
		}

		public TransitionGenerator(TransitionGenerator generator) : base(generator)
		{
			// Copying from null leaves the name null.
			if (generator != null)
			{
				this.name = generator.getName();
			}
			this.properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGenerator>.Value));
		}

		/// <summary>
		/// The name of the transition of the institution this class performs.
		/// </summary>
		public virtual string getName()
		{
			return name;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public override bool equals(object @object)
		{
			// Equal only when the base fields match, the other object is a TransitionGenerator and
			// the names match.
			if (!base.equals(@object) || !(@object is TransitionGenerator))
			{
				return false;
			}
			return this.equals(name, ((TransitionGenerator)@object).getName());
		}

		public override int hashCode()
		{
			// Built from the same name that equals compares, so equal generators hash alike.
			return this.hashCode(base.hashCode(), name);
		}

		public override string toString()
		{
			return className == null ? "" : className;
		}

		protected internal override bool generateClassBody(StringBuffer buffer)
		{
			string pattern = this.properties.getResourceValue("TRANSITION_PATTERN");
			pattern = replace(pattern, CLASS_NAME, this.className);
			ConstantClassGenerator constantClass = this.myProject.getConstantClass();
			// With no constant class in the project, the generated class refers to its own class
			// name instead.
			pattern = replace(pattern, CONSTANT_CLASS_NAME, constantClass != null ? constantClass.getClassName() : this.className);
			pattern = replace(pattern, CONSTANT_NAME, ConstantClassGenerator.toConstantId(this.name));
			pattern = replace(pattern, TRANSITION_NAME, this.name);
			buffer.append(pattern);
			return true;
		}

		/// <summary>
		/// Reports every missing prerequisite, as the other class generators do.
		/// </summary>
		protected internal override bool canGenerate()
		{
			bool result = base.canGenerate();
			if (this.name == null)
			{
				this.error("NO_TRANSITION_NAME");
				result = false;
			}
			// The constant class and the specification are checked only when a project is set.
			if (this.myProject != null)
			{
				if (this.myProject.getConstantClass() == null)
				{
					this.error("NO_CONSTANT");
					result = false;
				}
				if (this.myProject.getEInstitution() == null)
				{
					this.error("NO_SPECIFICATION");
					result = false;
				}
			}
			return result;
		}
	}
}
