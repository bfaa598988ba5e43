/*
 * Holds an electronic institution's parts: six named lists, built in the constructor, and two
 * single references, the main performative structure and the world, each with its own setter. Each
 * lookup by name goes through NamedLists.find on one list and casts the result to that list's
 * component type. The equality check looks at the institution kind and the base parts first, then
 * compares the lists, then the two single references.
 */
using System;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	/// <summary>
	/// A named, described electronic institution with properties: its ontologies, dialogical
	/// frameworks, scene types, performative structures (one of them the main one), illocution
	/// schemes, norms and world. The list getters hand out the live lists, so adding to them adds
	/// to the institution.
	/// </summary>
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution"})]
	public class ElectronicInstitutionImpl : DefaultNamedDescribableAndPropertyable, es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution
	{
		// Both constructors end in the one that fills these six lists, so they start non-null;
		// being protected, a subclass can still replace them.
		protected internal java.util.List ontologies;
		protected internal java.util.List dialogicalFrameworks;
		protected internal java.util.List sceneTypes;
		protected internal java.util.List performativeStructures;
		protected internal java.util.List illocutionSchemes;
		protected internal java.util.List norms;
		// The setter stores any value, including null, and does not add it to
		// performativeStructures or check that it is listed there.
		protected internal es.quatavan.welvinia.melbevan.common.model.PerformativeStructure mainPerformativeStructure;
		protected internal es.quatavan.welvinia.melbevan.common.model.World world;

		// Passes a null name to the base; the six lists are still created.
		public ElectronicInstitutionImpl() : this(null)
		{
		}

		public ElectronicInstitutionImpl(String name) : base(name)
		{
			ontologies = NamedLists.create();
			dialogicalFrameworks = NamedLists.create();
			sceneTypes = NamedLists.create();
			performativeStructures = NamedLists.create();
			illocutionSchemes = NamedLists.create();
			norms = NamedLists.create();
		}

		public virtual java.util.List getOntologies()
		{
			return ontologies;
		}

		public virtual java.util.List getDialogicalFrameworks()
		{
			return dialogicalFrameworks;
		}

		public virtual java.util.List getSceneTypes()
		{
			return sceneTypes;
		}

		public virtual java.util.List getPerformativeStructures()
		{
			return performativeStructures;
		}

		public virtual java.util.List getIllocutionSchemes()
		{
			return illocutionSchemes;
		}

		public virtual java.util.List getNorms()
		{
			return norms;
		}

		// Each named getter searches only its own list, so a scene type's name is not found here;
		// the cast expects the list to hold ontologies only.
		public virtual es.quatavan.welvinia.melbevan.common.model.Ontology getOntology(String name)
		{
			return (es.quatavan.welvinia.melbevan.common.model.Ontology)NamedLists.find(ontologies, name);
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.DialogicalFramework getDialogicalFramework(String name)
		{
			return (es.quatavan.welvinia.melbevan.common.model.DialogicalFramework)NamedLists.find(dialogicalFrameworks, name);
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.SceneType getSceneType(String name)
		{
			return (es.quatavan.welvinia.melbevan.common.model.SceneType)NamedLists.find(sceneTypes, name);
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.PerformativeStructure getPerformativeStructure(String name)
		{
			return (es.quatavan.welvinia.melbevan.common.model.PerformativeStructure)NamedLists.find(performativeStructures, name);
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.IllocutionScheme getIllocutionScheme(String name)
		{
			return (es.quatavan.welvinia.melbevan.common.model.IllocutionScheme)NamedLists.find(illocutionSchemes, name);
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.Norm getNorm(String name)
		{
			return (es.quatavan.welvinia.melbevan.common.model.Norm)NamedLists.find(norms, name);
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.PerformativeStructure getMainPerformativeStructure()
		{
			return mainPerformativeStructure;
		}

		// Setting this does not touch performativeStructures, so clearing that list leaves this
		// reference as it was.
		public virtual void setMainPerformativeStructure(es.quatavan.welvinia.melbevan.common.model.PerformativeStructure performativeStructure)
		{
			this.mainPerformativeStructure = performativeStructure;
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.World getWorld()
		{
			return world;
		}

		public virtual void setWorld(es.quatavan.welvinia.melbevan.common.model.World world)
		{
			this.world = world;
		}

		/// <summary>
		/// Equal when the base parts, every list (in order), the main performative structure and
		/// the world are equal. The hash code stays the base one.
		/// </summary>
		public override bool equals(object @object)
		{
			// Same reference is equal at once, skipping the list comparisons.
			if (this == @object)
			{
				return true;
			}
			// The type test runs before the cast, so a non-institution gives false without a cast.
			if (@object is es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution && base.equals(@object))
			{
				es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution other = (es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution)@object;
				// List equality compares size and elements pairwise in order, so two institutions
				// with the same two ontologies listed in swapped order are not equal.
				return java.lang.Object.instancehelper_equals(ontologies, other.getOntologies())
					&& java.lang.Object.instancehelper_equals(dialogicalFrameworks, other.getDialogicalFrameworks())
					&& java.lang.Object.instancehelper_equals(sceneTypes, other.getSceneTypes())
					&& java.lang.Object.instancehelper_equals(performativeStructures, other.getPerformativeStructures())
					&& java.lang.Object.instancehelper_equals(illocutionSchemes, other.getIllocutionSchemes())
					&& java.lang.Object.instancehelper_equals(norms, other.getNorms())
					&& ((mainPerformativeStructure == null) ? other.getMainPerformativeStructure() == null : java.lang.Object.instancehelper_equals(mainPerformativeStructure, other.getMainPerformativeStructure()))
					&& ((world == null) ? other.getWorld() == null : java.lang.Object.instancehelper_equals(world, other.getWorld()));
			}
			return false;
		}

		// Gives .NET callers of IComparable the same ordering as the inherited compareTo, so
		// sorting from either side agrees.
		[HideFromJava]
		int System.IComparable.CompareTo(object other)
		{
			return compareTo(other);
		}
	}
}
