using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.controllers
{
	/// <summary>
	/// Controller of one electronic institution: adds new components to it, named after the
	/// prefixes of its locale resources, and tells the views.
	/// </summary>
	public class EInstitutionController : DefaultIslanderController
	{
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

		protected internal virtual string prefix(string key)
		{
			return getLocaleResources().getValue(key);
		}

		public virtual Ontology addNewOntology()
		{
			return addNewOntology(prefix("ONTOLOGY_PREFIX"));
		}

		public virtual Ontology addNewOntology(string name)
		{
			Ontology ontology = getEIComponentFactory().buildOntology(buildName(eInstitution.getOntologies(), name));
			eInstitution.getOntologies().add(ontology);
			elementAddedTo(eInstitution, ontology);
			return ontology;
		}

		public virtual DialogicalFrameworkGraph addNewDialogicalFramework()
		{
			DialogicalFrameworkGraph dialogicalFramework = (DialogicalFrameworkGraph)getEIComponentFactory().buildDialogicalFramework(buildName(eInstitution.getDialogicalFrameworks(), prefix("DIALOGICAL_FRAMEWORK_PREFIX")));
			eInstitution.getDialogicalFrameworks().add(dialogicalFramework);
			elementAddedTo(eInstitution, dialogicalFramework);
			return dialogicalFramework;
		}

		public virtual SceneTypeGraph addNewSceneType()
		{
			return addNewSceneType(prefix("SCENE_TYPE_PREFIX"));
		}

		public virtual SceneTypeGraph addNewSceneType(string name)
		{
			SceneTypeGraph sceneType = (SceneTypeGraph)getEIComponentFactory().buildSceneType(buildName(eInstitution.getSceneTypes(), name));
			eInstitution.getSceneTypes().add(sceneType);
			elementAddedTo(eInstitution, sceneType);
			return sceneType;
		}

		public virtual PerformativeStructureGraph addNewPerformativeStructure()
		{
			return addNewPerformativeStructure(prefix("PERFORMATIVE_STRUCTURE_PREFIX"));
		}

		public virtual PerformativeStructureGraph addNewPerformativeStructure(string name)
		{
			PerformativeStructureGraph performativeStructure = (PerformativeStructureGraph)getEIComponentFactory().buildPerformativeStructure(buildName(eInstitution.getPerformativeStructures(), name));
			eInstitution.getPerformativeStructures().add(performativeStructure);
			elementAddedTo(eInstitution, performativeStructure);
			return performativeStructure;
		}

		public virtual IllocutionScheme addNewIllocutionScheme()
		{
			return addNewIllocutionScheme(prefix("ILLOCUTION_SCHEME_PREFIX"));
		}

		public virtual IllocutionScheme addNewIllocutionScheme(string name)
		{
			IllocutionScheme illocutionScheme = getEIComponentFactory().buildIllocutionScheme(buildName(eInstitution.getIllocutionSchemes(), name));
			eInstitution.getIllocutionSchemes().add(illocutionScheme);
			elementAddedTo(eInstitution, illocutionScheme);
			return illocutionScheme;
		}

		public virtual Norm addNewNorm()
		{
			Norm norm = getEIComponentFactory().buildNorm(buildName(eInstitution.getNorms(), prefix("NORM_PREFIX")));
			eInstitution.getNorms().add(norm);
			elementAddedTo(eInstitution, norm);
			return norm;
		}

		public virtual World addNewWorld()
		{
			World world = getEIComponentFactory().buildWorld(prefix("WORLD_PREFIX"));
			eInstitution.setWorld(world);
			elementAddedTo(eInstitution, world);
			return world;
		}

		protected internal virtual void removeFrom(java.util.List list, object element)
		{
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
			if (eInstitution.getWorld() == world)
			{
				eInstitution.setWorld(null);
				elementRemovedFrom(eInstitution, world);
			}
		}
	}
}
