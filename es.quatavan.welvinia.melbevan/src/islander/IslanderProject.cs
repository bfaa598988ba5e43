using System;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// Project-level controller for the open electronic institution: hands out one cached editor
	/// controller per element, imports elements with their dependencies under unique names, and
	/// lists element names.
	/// </summary>
	public class IslanderProject : global::es.quatavan.welvinia.melbevan.islander.controllers.EInstitutionController
	{
		/// <summary>
		/// Keys are the model elements themselves, so a controller lives only while its element is
		/// still referenced elsewhere; once the element is dropped, its entry can be cleared and a
		/// later call builds a fresh controller.
		/// </summary>
		protected internal java.util.WeakHashMap controllers;

		/// <summary>
		/// Returns the controller of the specified performative structure.
		/// </summary>
		/// <returns>
		/// Returns the controller of the specified performative structure, or
		/// a new one if it doesn't
		/// exists.
		/// </returns>
		public virtual global::es.quatavan.welvinia.melbevan.islander.controllers.PerformativeStructureController getControllerOf(global::es.quatavan.welvinia.melbevan.islander.PerformativeStructureGraph performativeStructure)
		{
			// A missing entry and a collected entry look the same here, so callers must not rely
			// on getting back the very controller instance they got before.
			global::es.quatavan.welvinia.melbevan.islander.controllers.PerformativeStructureController controller = (global::es.quatavan.welvinia.melbevan.islander.controllers.PerformativeStructureController)(this).controllers.get(performativeStructure);
			if (controller == null)
			{
				// The controller is built with the shared islander, not with this project, and is
				// cached before returning so later calls for the same element reuse it.
				controller = new global::es.quatavan.welvinia.melbevan.islander.controllers.PerformativeStructureController(islander, performativeStructure);
				(this).controllers.put(performativeStructure, controller);
			}
			return controller;
		}
		/// <summary>
		/// Returns the controller of the specified scene type.
		/// </summary>
		/// <returns>
		/// Returns the controller of the specified scene type.
		/// </returns>
		public virtual global::es.quatavan.welvinia.melbevan.islander.controllers.SceneTypeController getControllerOf(global::es.quatavan.welvinia.melbevan.islander.SceneTypeGraph sceneType)
		{
			// Same lookup-or-create rule as for performative structures; all four overloads share
			// one map, keyed by element identity and equality.
			global::es.quatavan.welvinia.melbevan.islander.controllers.SceneTypeController controller = (global::es.quatavan.welvinia.melbevan.islander.controllers.SceneTypeController)(this).controllers.get(sceneType);
			if (controller == null)
			{
				controller = new global::es.quatavan.welvinia.melbevan.islander.controllers.SceneTypeController(islander, sceneType);
				(this).controllers.put(sceneType, controller);
			}
			return controller;
		}
		/// <summary>
		/// Returns the controller of the specified dialogical framework.
		/// </summary>
		/// <returns>
		/// Returns the controller of the specified dialogical framework.
		/// </returns>
		public virtual global::es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController getControllerOf(global::es.quatavan.welvinia.melbevan.islander.DialogicalFrameworkGraph dialogicalFramework)
		{
			// Same lookup-or-create rule; the cast assumes an element is never cached under a
			// controller of another type.
			global::es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller = (global::es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController)(this).controllers.get(dialogicalFramework);
			if (controller == null)
			{
				controller = new global::es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController(islander, dialogicalFramework);
				(this).controllers.put(dialogicalFramework, controller);
			}
			return controller;
		}
		/// <summary>
		/// Returns the controller of the specified ontology.
		/// </summary>
		/// <returns>
		/// Returns the controller of the specified ontology.
		/// </returns>
		public virtual global::es.quatavan.welvinia.melbevan.islander.controllers.OntologyController getControllerOf(global::es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			// Same lookup-or-create rule, keyed by the ontology object.
			global::es.quatavan.welvinia.melbevan.islander.controllers.OntologyController controller = (global::es.quatavan.welvinia.melbevan.islander.controllers.OntologyController)(this).controllers.get(ontology);
			if (controller == null)
			{
				controller = new global::es.quatavan.welvinia.melbevan.islander.controllers.OntologyController(islander, ontology);
				(this).controllers.put(ontology, controller);
			}
			return controller;
		}
		/// <summary>
		/// Verify the project.
		/// </summary>
		/// <returns>
		/// a list with verification error messages.
		/// </returns>
		public virtual global::java.util.List verifyAllElements()
		{
			// With no open institution there is nothing to check, so an empty list is returned
			// instead of null and callers can iterate the result directly.
			if (eInstitution == null)
			{
				return new java.util.ArrayList(0);
			}
			es.quatavan.welvinia.melbevan.islander.verification.EInstitutionV verification = new es.quatavan.welvinia.melbevan.islander.verification.EInstitutionV(eInstitution);
			return verification.verify();
		}
		protected internal override es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle getLocaleResources()
		{
			// Extends the inherited bundle with a grandparent bundle tied to
			// EInstitutionController, so keys missing from the closer bundles are looked up there.
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle resources = base.getLocaleResources();
			// The locale of the inherited bundle is tried first so the grandparent matches the
			// user's language.
			try
			{
				java.util.Locale locale = resources.getLocale();
				resources.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.islander.controllers.EInstitutionController>.Value, locale));
			}
			catch (java.util.MissingResourceException)
			{
				// If no bundle exists for that locale, the grandparent is built without a locale
				// instead of letting the lookup fail.
				resources.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.islander.controllers.EInstitutionController>.Value));
			}
			return resources;
		}
		/// <summary>
		/// Imports a performative structure to the project, adding it (and its dependencies)
		/// to the project as necessary.
		/// </summary>
		/// <remarks>
		/// Imports a performative structure to the project, adding it (and its dependencies)
		/// to the project as necessary.
		/// </remarks>
		protected internal virtual void importToProject(global::es.quatavan.welvinia.melbevan.common.model.PerformativeStructure performativeStructure)
		{
			// Only graph-backed structures are imported; any other PerformativeStructure, and
			// null, is ignored.
			if (performativeStructure is global::es.quatavan.welvinia.melbevan.islander.PerformativeStructureGraph)
			{
				string name = performativeStructure.getName();
				es.quatavan.welvinia.melbevan.common.model.PerformativeStructure performativeStructure2 = eInstitution.getPerformativeStructure(name);
				// Identity check: if this exact object is already registered under its name it is
				// not added again. This also stops endless recursion when structures refer to each
				// other, because the structure is added before its nested elements are visited.
				if (performativeStructure2 != performativeStructure)
				{
					java.util.List perfStructs = eInstitution.getPerformativeStructures();
					// The name is made unique within the list before the element is added, so an
					// imported element never shadows one already in the project.
					name = buildName(perfStructs, name);
					performativeStructure.setName(name);
					perfStructs.add(performativeStructure);
					// Listeners are told about the structure before its dialogical framework and
					// nested elements are imported, so they see the parent first.
					elementAddedTo(eInstitution, performativeStructure);
					importToProject(performativeStructure.getDialogicalFramework());
					java.util.List nodes = performativeStructure.getNodes();
					if (nodes != null && !nodes.isEmpty())
					{
						// The node list is locked while it is walked; nested imports change the
						// institution's lists, not this one.
						lock (nodes)
						{
							for (java.util.Iterator it = nodes.iterator(); it.hasNext(); )
							{
								object node = it.next();
								if (node is es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode)
								{
									es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode mpnode = (es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode)node;
									java.util.List ptypes = mpnode.getNodeTypes();
									if (ptypes != null)
									{
										java.util.Iterator ptit = ptypes.iterator();
										while (ptit.hasNext())
										{
											es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType pt = (es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType)ptit.next();
											// Each protocol node type is imported as a scene type
											// or a nested performative structure; other node types
											// are skipped.
											if (pt is es.quatavan.welvinia.melbevan.common.model.SceneType)
											{
												importToProject((es.quatavan.welvinia.melbevan.common.model.SceneType)pt);
											}
											else if (pt is es.quatavan.welvinia.melbevan.common.model.PerformativeStructure)
											{
												importToProject((es.quatavan.welvinia.melbevan.common.model.PerformativeStructure)pt);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Imports a dialogical framework to the project, adding it (and its dependencies)
		/// to the project as necessary.
		/// </summary>
		/// <remarks>
		/// Imports a dialogical framework to the project, adding it (and its dependencies)
		/// to the project as necessary.
		/// </remarks>
		protected internal virtual void importToProject(global::es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework)
		{
			// Only graph-backed frameworks are imported; null and other implementations are
			// ignored.
			if (dialogicalFramework is global::es.quatavan.welvinia.melbevan.islander.DialogicalFrameworkGraph)
			{
				string name = dialogicalFramework.getName();
				es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework2 = eInstitution.getDialogicalFramework(name);
				if (dialogicalFramework2 != dialogicalFramework)
				{
					// A renamed copy never replaces an existing framework; a framework with the
					// same name gets a new unique name instead.
					name = buildName(eInstitution.getDialogicalFrameworks(), name);
					dialogicalFramework.setName(name);
					eInstitution.getDialogicalFrameworks().add(dialogicalFramework);
					elementAddedTo(eInstitution, dialogicalFramework);
					// The ontology is imported after the framework has been registered.
					importToProject(dialogicalFramework.getOntology());
				}
			}
		}
		/// <summary>
		/// Imports an illocution scheme to the project, adding it (and its dependencies)
		/// to the project as necessary.
		/// </summary>
		/// <remarks>
		/// Imports an illocution scheme to the project, adding it (and its dependencies)
		/// to the project as necessary.
		/// </remarks>
		protected internal virtual void importToProject(global::es.quatavan.welvinia.melbevan.common.model.IllocutionScheme illocutionScheme)
		{
			// Illocution schemes, norms and ontologies need no graph type; any non-null instance
			// is imported.
			if (illocutionScheme != null)
			{
				string name = illocutionScheme.getName();
				// Compared by identity, so a different object with the same name is added under a
				// new unique name.
				if (eInstitution.getIllocutionScheme(name) != illocutionScheme)
				{
					name = buildName(eInstitution.getIllocutionSchemes(), name);
					illocutionScheme.setName(name);
					eInstitution.getIllocutionSchemes().add(illocutionScheme);
					elementAddedTo(eInstitution, illocutionScheme);
				}
			}
		}
		/// <summary>
		/// Imports a norm to the project, adding it (and its dependencies)
		/// to the project as necessary.
		/// </summary>
		/// <remarks>
		/// Imports a norm to the project, adding it (and its dependencies)
		/// to the project as necessary.
		/// </remarks>
		protected internal virtual void importToProject(global::es.quatavan.welvinia.melbevan.common.model.Norm norm)
		{
			if (norm != null)
			{
				string name = norm.getName();
				if (eInstitution.getNorm(name) != norm)
				{
					name = buildName(eInstitution.getNorms(), name);
					norm.setName(name);
					eInstitution.getNorms().add(norm);
					elementAddedTo(eInstitution, norm);
				}
			}
		}
		/// <summary>
		/// Starts with no open institution; one is set later, for example by
		/// buildAndSetNewLCCProject.
		/// </summary>
		public IslanderProject(Islander islander)
            : base(islander, null)
		{
			(this).controllers = new java.util.WeakHashMap(10);
		}
		/// <summary>
		/// Imports an ontology to the project, adding it (and its dependencies)
		/// to the project as necessary.
		/// </summary>
		/// <remarks>
		/// Imports an ontology to the project, adding it (and its dependencies)
		/// to the project as necessary.
		/// </remarks>
		protected internal virtual void importToProject(global::es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			// Ontologies have no further dependencies, so importing one ends here.
			if (ontology != null)
			{
				string name = ontology.getName();
				if (eInstitution.getOntology(name) != ontology)
				{
					name = buildName(eInstitution.getOntologies(), name);
					ontology.setName(name);
					eInstitution.getOntologies().add(ontology);
					elementAddedTo(eInstitution, ontology);
				}
			}
		}
		/// <summary>
		/// Imports a scene type to the project, adding it (and its dependencies)
		/// to the project as necessary.
		/// </summary>
		/// <remarks>
		/// Imports a scene type to the project, adding it (and its dependencies)
		/// to the project as necessary.
		/// </remarks>
		protected internal virtual void importToProject(global::es.quatavan.welvinia.melbevan.common.model.SceneType sceneType)
		{
			// Only graph-backed scene types are imported, so non-graph node types found in
			// performative structures are skipped.
			if (sceneType is global::es.quatavan.welvinia.melbevan.islander.SceneTypeGraph)
			{
				string name = sceneType.getName();
				if (eInstitution.getSceneType(name) != sceneType)
				{
					name = buildName(eInstitution.getSceneTypes(), name);
					sceneType.setName(name);
					eInstitution.getSceneTypes().add(sceneType);
					elementAddedTo(eInstitution, sceneType);
					// The scene type is registered before its dialogical framework is imported.
					importToProject(sceneType.getDialogicalFramework());
				}
			}
		}
		/// <summary>
		/// Builds a new LCC project (electronic institution), sets it as the current
		/// project and returns it.
		/// </summary>
		/// <remarks>
		/// Builds a new LCC project (electronic institution), sets it as the current
		/// project and returns it.
		/// </remarks>
		public virtual global::es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution buildAndSetNewLCCProject()
		{
			// Names come from the locale bundle, so a new project is named in the user's language.
			string name = getLocaleResources().getValue("EINSTITUTION_PREFIX");
			es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eiGraph = islander.getMELBEVANModelFactories().buildElectronicInstitution(name);
			// The institution must be current before the addNew calls, since they add to the
			// current project.
			setEInstitution(eiGraph);
			es.quatavan.welvinia.melbevan.common.model.Ontology ontology = addNewOntology();
			// Wiring order: the scene type uses the framework, and the framework uses the
			// ontology, giving a project whose one scene is complete.
			global::es.quatavan.welvinia.melbevan.islander.DialogicalFrameworkGraph dialogicalFrameworkGraph = addNewDialogicalFramework();
			((es.quatavan.welvinia.melbevan.common.model.DialogicalFramework)dialogicalFrameworkGraph).setOntology(ontology);
			name = getLocaleResources().getValue("LCC_SCENE_PREFIX");
			global::es.quatavan.welvinia.melbevan.islander.SceneTypeGraph sceneTypeGraph = addNewSceneType(name);
			((es.quatavan.welvinia.melbevan.common.model.SceneType)sceneTypeGraph).setDialogicalFramework(dialogicalFrameworkGraph);
			return eiGraph;
		}
        public virtual global::es.quatavan.welvinia.melbevan.islander.Islander getIslander()
		{
			return islander;
		}
		/// <summary>Returns the names of the project scene types.</summary>
		/// <remarks>Returns the names of the project scene types.</remarks>
		public virtual string[] getSceneTypeNames()
		{
			// Null and empty scene type lists both give an empty array, never null.
			if (eInstitution == null || eInstitution.getSceneTypes() == null || eInstitution.getSceneTypes().isEmpty())
			{
				return new string[0];
			}
			java.util.List nodeCollection = eInstitution.getSceneTypes();
			// Locked so the size and the items read belong to the same state of the list.
			lock (nodeCollection)
			{
				string[] names = new string[nodeCollection.size()];
				for (int i = 0; i < names.Length; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.SceneType node = (es.quatavan.welvinia.melbevan.common.model.SceneType)nodeCollection.get(i);
					names[i] = node.getName();
					if (names[i] == null)
					{
						// Unnamed elements show as empty strings so the array never contains null.
						names[i] = "";
					}
				}
				return names;
			}
		}
		/// <summary>Returns the names of the project performative structures.</summary>
		/// <remarks>Returns the names of the project performative structures.</remarks>
		public virtual string[] getPerformativeStructureNames()
		{
			// Same rule as for scene types: no institution or no structures gives an empty array.
			if (eInstitution == null || eInstitution.getPerformativeStructures() == null || eInstitution.getPerformativeStructures().isEmpty())
			{
				return new string[0];
			}
			java.util.List perfStructs = eInstitution.getPerformativeStructures();
			lock (perfStructs)
			{
				string[] names = new string[perfStructs.size()];
				for (int i = 0; i < names.Length; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.Named perfStruct = (es.quatavan.welvinia.melbevan.common.model.Named)perfStructs.get(i);
					names[i] = perfStruct.getName();
					if (names[i] == null)
					{
						// Unnamed structures show as empty strings, keeping array positions in
						// line with the list.
						names[i] = "";
					}
				}
				return names;
			}
		}
		/// <summary>
		/// Retrieves the MELBEVAN element with the specified name and type
		/// from the specified list of components, or null if it doesn't exist.
		/// </summary>
		/// <remarks>
		/// Retrieves the MELBEVAN element with the specified name and type
		/// from the specified list of components, or null if it doesn't exist.
		/// </remarks>
		public virtual global::es.quatavan.welvinia.melbevan.common.model.Named searchNamed(string name, java.lang.Class clazz, java.util.List components)
		{
			if (components == null)
			{
				return null;
			}
			// The size is read once under the lock, so the list must not change during the search.
			lock (components)
			{
				int count = components.size();
				for (int i = 0; i < count; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.Named node = (es.quatavan.welvinia.melbevan.common.model.Named)components.get(i);
					// Both the type and the name must match; a null name matches only an element
					// whose name is also null. The first match in list order wins.
					if (clazz.isInstance(node) && (name == null && node.getName() == null || (name != null && name.Equals(node.getName()))))
					{
						return node;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Imports an element (and its dependencies) to the project, adding it
		/// to the project as necessary.
		/// </summary>
		/// <remarks>
		/// Imports an element (and its dependencies) to the project, adding it
		/// to the project as necessary.
		/// </remarks>
		public virtual void importToProject(global::es.quatavan.welvinia.melbevan.common.model.EIComponent element)
		{
			// Picks the import for the most specific known type; the order of the checks decides
			// which one is used if an element implements more than one interface.
			if (element is es.quatavan.welvinia.melbevan.common.model.PerformativeStructure)
			{
				importToProject((es.quatavan.welvinia.melbevan.common.model.PerformativeStructure)element);
			}
			else if (element is es.quatavan.welvinia.melbevan.common.model.DialogicalFramework)
			{
				importToProject((es.quatavan.welvinia.melbevan.common.model.DialogicalFramework)element);
			}
			else if (element is es.quatavan.welvinia.melbevan.common.model.IllocutionScheme)
			{
				importToProject((es.quatavan.welvinia.melbevan.common.model.IllocutionScheme)element);
			}
			else if (element is es.quatavan.welvinia.melbevan.common.model.Norm)
			{
				importToProject((es.quatavan.welvinia.melbevan.common.model.Norm)element);
			}
			else if (element is es.quatavan.welvinia.melbevan.common.model.Ontology)
			{
				importToProject((es.quatavan.welvinia.melbevan.common.model.Ontology)element);
			}
			else if (element is es.quatavan.welvinia.melbevan.common.model.SceneType)
			{
				importToProject((es.quatavan.welvinia.melbevan.common.model.SceneType)element);
			}
			else
			{
				// Null and unknown element types are refused with an IllegalArgumentException
				// rather than being ignored.
				string errMsg = "The " + "'" + (element == null ? "null" : element.ToString()) + "' " + "isn't a valid element to import";
				throw new global::java.lang.IllegalArgumentException(errMsg);
			}
		}
	}
}
