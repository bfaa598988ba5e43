/*
 * Shows an electronic institution as a tree node whose children are its parts, in a fixed order by
 * kind. The world comes first, then performative structures, dialogical frameworks, scene types,
 * ontologies, illocution schemes and norms. Each list is sorted on its own before it is appended,
 * so the order holds across kinds and is sorted within each kind. buildChildFor maps each of these
 * models back to its own node type.
 */
using System;
using System.Collections.Generic;

using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.lang;

using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using java.io;


namespace es.quatavan.welvinia.melbevan.islander.gui
{
	[Serializable]
	public class EInstitutionTreeNode : ParentProjectTreeNode
	{
		public EInstitutionTreeNode(ElectronicInstitution eInstitution)
			: base(eInstitution)
		{
		}

		public virtual ElectronicInstitution getEInstitution()
		{
			return (ElectronicInstitution)userObject;
		}

		protected internal override bool isValidChildContent(object @object)
		{
			// Accepts any non-null object as child content, with no check on its type.
			return @object != null;
		}

		public override List getChildrenModels()
		{
			ArrayList result = new ArrayList();
			ElectronicInstitution eInstitution = (ElectronicInstitution)userObject;
			if (eInstitution != null)
			{
				World world = eInstitution.getWorld();
				if (world != null)
				{
					// The world is a single object, so it is added unsorted, ahead of every list.
					result.add(world);
				}
				List performativeStructures = eInstitution.getPerformativeStructures();
				if (performativeStructures != null && !performativeStructures.isEmpty())
				{
					// Sorting happens in place on the list that the getter returns, and it needs
					// mutually comparable elements; the same holds for each list below.
					Collections.sort(performativeStructures);
					result.addAll(performativeStructures);
				}
				List dialogicalFrameworks = eInstitution.getDialogicalFrameworks();
				if (dialogicalFrameworks != null && !dialogicalFrameworks.isEmpty())
				{
					Collections.sort(dialogicalFrameworks);
					result.addAll(dialogicalFrameworks);
				}
				List sceneTypes = eInstitution.getSceneTypes();
				if (sceneTypes != null && !sceneTypes.isEmpty())
				{
					Collections.sort(sceneTypes);
					result.addAll(sceneTypes);
				}
				List ontologies = eInstitution.getOntologies();
				if (ontologies != null && !ontologies.isEmpty())
				{
					Collections.sort(ontologies);
					result.addAll(ontologies);
				}
				List illocutionSchemes = eInstitution.getIllocutionSchemes();
				if (illocutionSchemes != null && !illocutionSchemes.isEmpty())
				{
					Collections.sort(illocutionSchemes);
					result.addAll(illocutionSchemes);
				}
				List norms = eInstitution.getNorms();
				if (norms != null && !norms.isEmpty())
				{
					Collections.sort(norms);
					result.addAll(norms);
				}
			}
			// Stays empty when the institution is null or every part is missing or empty.
			return result;
		}

		public override ProjectTreeNode buildChildFor(object model)
		{
			if (model is PerformativeStructure)
			{
				PerformativeStructure child = (PerformativeStructure)model;
				return new PerformativeStructureTreeNode(child);
			}
			if (model is DialogicalFramework)
			{
				DialogicalFramework child2 = (DialogicalFramework)model;
				return new DialogicalFrameworkTreeNode(child2);
			}
			if (model is SceneType)
			{
				SceneType child3 = (SceneType)model;
				return new SceneTypeTreeNode(child3);
			}
			if (model is Ontology)
			{
				Ontology child4 = (Ontology)model;
				return new OntologyTreeNode(child4);
			}
			if (model is IllocutionScheme)
			{
				IllocutionScheme child5 = (IllocutionScheme)model;
				return new IllocutionSchemeTreeNode(child5);
			}
			if (model is Norm)
			{
				Norm child6 = (Norm)model;
				return new NormTreeNode(child6);
			}
			if (model is World)
			{
				World child7 = (World)model;
				return new WorldTreeNode(child7);
			}
			// Reached for any model outside the seven handled kinds, null included, and it ends in
			// IllegalArgumentException.
			string message = new StringBuilder().append("The '").append(model)
				.append("' can not be a child of an eInstitution.")
				.toString();
			throw new IllegalArgumentException(message);
		}
	}
}
