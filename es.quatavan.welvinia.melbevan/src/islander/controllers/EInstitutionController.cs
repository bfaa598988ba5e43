/*
 * Builds new components for one electronic institution through the factory from the model
 * factories of the editor, names them from prefixes in the locale resources, stores them in the
 * institution and tells the views through elementAddedTo or elementRemovedFrom. Each list-held
 * kind goes through addTo or removeFrom. The world is the exception: the institution holds at most
 * one, so it is set and cleared directly. Calls with no name take the prefix of the current locale
 * as the base name.
 */
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.controllers
{
	/// <summary>
	/// Controller of one electronic institution: adds new components to it, named after the
	/// prefixes of its locale resources, and tells the views.
	/// </summary>
	public class EInstitutionController : DefaultIslanderController
	{
		/// <summary>
		/// The institution every add and remove works on. setEInstitution swaps it, so later calls
		/// work on the new institution.
		/// </summary>
		protected internal ElectronicInstitution eInstitution;

		public EInstitutionController(Islander islander, ElectronicInstitution eInstitution) : base(islander)
		{
			this.eInstitution = eInstitution;
		}

		public virtual ElectronicInstitution getEInstitution()
		{
			return eInstitution;
		}

		public virtual void setEInstitution(ElectronicInstitution eInstitution)
		{
			this.eInstitution = eInstitution;
		}

		protected internal virtual EIComponentFactory getEIComponentFactory()
		{
			return islander.getMELBEVANModelFactories().getEIComponentFactory();
		}

		/// <summary>
		/// Default names follow the locale resources, so the same action can give differently named
		/// components under another locale.
		/// </summary>
		protected internal virtual string prefix(string key)
		{
			return getLocaleResources().getValue(key);
		}

		/// <summary>Adds the new component to the live list of the institution and tells the views.</summary>
		protected internal virtual object addTo(java.util.List list, object element)
		{
			// The element is in the list before the views are told, so a view reacting to the
			// notice already finds it there.
			list.add(element);
			elementAddedTo(eInstitution, element);
			return element;
		}

		public virtual Ontology addNewOntology()
		{
			return addNewOntology(prefix("ONTOLOGY_PREFIX"));
		}

		public virtual Ontology addNewOntology(string name)
		{
			// buildName gets the current list and the requested name before the component is
			// built. addTo returns object, so the cast relies on the factory returning an
			// Ontology.
			return (Ontology)addTo(eInstitution.getOntologies(), getEIComponentFactory().buildOntology(buildName(eInstitution.getOntologies(), name)));
		}

		public virtual DialogicalFrameworkGraph addNewDialogicalFramework()
		{
			// The cast throws if the factory builds a dialogical framework that is not a
			// DialogicalFrameworkGraph.
			return (DialogicalFrameworkGraph)addTo(eInstitution.getDialogicalFrameworks(), getEIComponentFactory().buildDialogicalFramework(buildName(eInstitution.getDialogicalFrameworks(), prefix("DIALOGICAL_FRAMEWORK_PREFIX"))));
		}

		public virtual SceneTypeGraph addNewSceneType()
		{
			return addNewSceneType(prefix("SCENE_TYPE_PREFIX"));
		}

		public virtual SceneTypeGraph addNewSceneType(string name)
		{
			return (SceneTypeGraph)addTo(eInstitution.getSceneTypes(), getEIComponentFactory().buildSceneType(buildName(eInstitution.getSceneTypes(), name)));
		}

		public virtual PerformativeStructureGraph addNewPerformativeStructure()
		{
			return addNewPerformativeStructure(prefix("PERFORMATIVE_STRUCTURE_PREFIX"));
		}

		public virtual PerformativeStructureGraph addNewPerformativeStructure(string name)
		{
			return (PerformativeStructureGraph)addTo(eInstitution.getPerformativeStructures(), getEIComponentFactory().buildPerformativeStructure(buildName(eInstitution.getPerformativeStructures(), name)));
		}

		public virtual IllocutionScheme addNewIllocutionScheme()
		{
			return addNewIllocutionScheme(prefix("ILLOCUTION_SCHEME_PREFIX"));
		}

		public virtual IllocutionScheme addNewIllocutionScheme(string name)
		{
			return (IllocutionScheme)addTo(eInstitution.getIllocutionSchemes(), getEIComponentFactory().buildIllocutionScheme(buildName(eInstitution.getIllocutionSchemes(), name)));
		}

		public virtual Norm addNewNorm()
		{
			return (Norm)addTo(eInstitution.getNorms(), getEIComponentFactory().buildNorm(buildName(eInstitution.getNorms(), prefix("NORM_PREFIX"))));
		}

		public virtual World addNewWorld()
		{
			// The prefix is used as the name without buildName. setWorld replaces any earlier
			// world, and only the addition is reported.
			World world = getEIComponentFactory().buildWorld(prefix("WORLD_PREFIX"));
			eInstitution.setWorld(world);
			elementAddedTo(eInstitution, world);
			return world;
		}

		protected internal virtual void removeFrom(java.util.List list, object element)
		{
			// Views are told only when list.remove finds the element, so removing an absent
			// element does nothing visible.
			if (list.remove(element))
			{
				elementRemovedFrom(eInstitution, element);
			}
		}

		public virtual void removeOntology(Ontology ontology)
		{
			removeFrom(eInstitution.getOntologies(), ontology);
		}

		public virtual void removeDialogicalFramework(DialogicalFramework dialogicalFramework)
		{
			removeFrom(eInstitution.getDialogicalFrameworks(), dialogicalFramework);
		}

		public virtual void removeSceneType(SceneType sceneType)
		{
			removeFrom(eInstitution.getSceneTypes(), sceneType);
		}

		public virtual void removePerformativeStructure(PerformativeStructure performativeStructure)
		{
			removeFrom(eInstitution.getPerformativeStructures(), performativeStructure);
		}

		public virtual void removeIllocutionScheme(IllocutionScheme illocutionScheme)
		{
			removeFrom(eInstitution.getIllocutionSchemes(), illocutionScheme);
		}

		public virtual void removeNorm(Norm norm)
		{
			removeFrom(eInstitution.getNorms(), norm);
		}

		public virtual void removeWorld(World world)
		{
			// The world is compared by reference, so a different world object leaves the
			// institution unchanged and sends no notice.
			if (eInstitution.getWorld() == world)
			{
				eInstitution.setWorld(null);
				elementRemovedFrom(eInstitution, world);
			}
		}
	}
}
