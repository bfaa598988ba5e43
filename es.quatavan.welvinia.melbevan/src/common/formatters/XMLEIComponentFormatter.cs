using System;
using java.util;

using org.jdom;
using org.jdom.input;
using org.jdom.output;

using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.common.formatters
{
	
	/// <summary> XML formatter of EIComponents.
	/// 
	/// </summary>
	public class XMLEIComponentFormatter:DefaultXMLModelFormatter
	{
		protected internal ElectronicInstitution eInstitution;
		public virtual void  setEInstitution(ElectronicInstitution eInstitution)
		{
			this.eInstitution = eInstitution;
		}
		
		
		/// <summary> Returns the element representing the given ontology with the correct format.
		/// 
		/// </summary>
		/// <param name="ontology">Ontology to format.
		/// </param>
		/// <returns> The element representing the given ontology.
		/// </returns>
		public virtual Element toElement(Ontology ontology)
		{
			if (ontology == null)
			{
				String str = properties.getValue("NULL_EINSTITUTION_COMPONENT");
				throw new java.lang.IllegalArgumentException(str);
			}

            Element ontologyElement = buildElement("ONTOLOGY_TAG");
            setAttributeValue(ontologyElement, "NAME_ATTRIBUTE", ontology.getName());
            if (ontology.getTextDescription() != null)
            {
                ontologyElement.addContent(
                    buildElement("DESCRIPTION_TAG",
                                 ontology.getTextDescription()));
            }
			List types = ontology.getTypes();
			if (types != null && !types.isEmpty()) {
				Collections.sort(types);
				List aux;
				// The lock is on the list object itself, which is the same object the ontology
				// returns. It only excludes other code that also locks that list.
				lock((aux = types))
				{
                    // The type formatter is bound to this ontology, so each type is written in the
                    // context of its own ontology.
                    XMLTypeFormatter xmlTypeFormatter = formatterFactory.getXMLTypeFormatter(ontology);
					int size=types.size();
					// Types are emitted in sorted order, so the XML stays stable for the same
					// ontology. The sort reorders the ontology's own list in place, not a copy.
					for(int i = 0; i < size; i++ ){
						NamedType type = (NamedType) types.get(i);
						ontologyElement.addContent(xmlTypeFormatter.toElement(type));						
					}
				}
			}
			return ontologyElement;
		}
		
		/// <summary> Returns the element representing the given dialogical framework with the correct format.
		/// 
		/// </summary>
		/// <param name="dialogicalFramework">Dialogical framework to format.
		/// </param>
		/// <returns> The element representing the given dialogical framework.
		/// </returns>
		public virtual Element toElement(DialogicalFramework dialogicalFramework)
		{
			if (dialogicalFramework == null)
			{
				String str = properties.getValue("NULL_EINSTITUTION_COMPONENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            Element dialogicalFrameworkElement = buildElement("DIALOGICAL_FRAMEWORK_TAG");
            setAttributeValue(dialogicalFrameworkElement, "NAME_ATTRIBUTE", dialogicalFramework.getName());
            if (dialogicalFramework.getTextDescription() != null)
            {
                dialogicalFrameworkElement.addContent(
                    buildElement("DESCRIPTION_TAG",
                                 dialogicalFramework.getTextDescription()));
            }
			// Only NONE, PROLOG and LISP are accepted; any other language code throws before the
			// element is returned. NONE writes no LANGUAGE_ATTRIBUTE at all.
			switch (dialogicalFramework.getLanguage())
			{
				
				case DialogicalFramework.__Fields.NONE: 
					break;
				
				case DialogicalFramework.__Fields.PROLOG:  
                    setAttributeValue(dialogicalFrameworkElement, "LANGUAGE_ATTRIBUTE", properties.getValue("PROLOG"));
					break;
				
				case DialogicalFramework.__Fields.LISP:  
                    setAttributeValue(dialogicalFrameworkElement, "LANGUAGE_ATTRIBUTE", properties.getValue("LISP"));
					break;
				
				default: 
					String str = properties.getValue("UNKNOWN_LANGUAGE", new System.Object[]{new java.lang.Integer(dialogicalFramework.getLanguage())});
					throw new java.lang.IllegalArgumentException(str);
				
			}

			// A framework without an ontology gets no ONTOLOGY_ATTRIBUTE. One whose ontology has a
			// null name gets an empty attribute, so the reference still appears in the XML.
			if (dialogicalFramework.getOntology() != null)
			{
				String name = dialogicalFramework.getOntology().getName();
				if (name != null)
                    setAttributeValue(dialogicalFrameworkElement, "ONTOLOGY_ATTRIBUTE", name);
				else
                    setAttributeValue(dialogicalFrameworkElement, "ONTOLOGY_ATTRIBUTE", "");
			}
			List particles = dialogicalFramework.getParticles();
			if (particles != null && !particles.isEmpty())
			{
				// Particles are sorted in place in the framework's own list. Null entries are
				// skipped rather than written as empty PARTICLE_TAG elements.
				Collections.sort(particles);
				List aux;
				lock((aux = particles))
				{
					for (int i = 0, size = particles.size(); i < size; i++)
					{
						String particleName = (String) particles.get(i);
						if (particleName != null)
						{
                            Element particleTag = buildElement("PARTICLE_TAG");
                            setAttributeValue(particleTag, "NAME_ATTRIBUTE", particleName);
                            dialogicalFrameworkElement.addContent(particleTag);
						}
					}
				}
			}

            XMLDFComponentFormatter formatter = formatterFactory.getXMLDFComponentFormatter(dialogicalFramework);
			List roles = dialogicalFramework.getRoles();
			List roleRelations = dialogicalFramework.getRoleRelations();
            if ((roles != null && !roles.isEmpty()) || (roleRelations != null && !roleRelations.isEmpty()))
			{
				// Roles are written before role relations, and each group is sorted in place in
				// the framework's lists. For example, roles [b, a] and relations [r2, r1] come out
				// as a, b, r1, r2.
				List dfComponents = new ArrayList();
				if (roles != null)
				{
					Collections.sort(roles);
					dfComponents.addAll(roles);
				}
				if (roleRelations != null)
				{
					Collections.sort(roleRelations);
					dfComponents.addAll(roleRelations);
				}
				for (int i = 0, size = dfComponents.size(); i < size; i++)
				{
					DFComponent dfComponent = (DFComponent) dfComponents.get(i);
                    dialogicalFrameworkElement.addContent(formatter.toElement(dfComponent));
				}
			}
			
			return dialogicalFrameworkElement;
		}
		
		/// <summary> Returns the element representing the given performative structure with the correct format.
		/// 
		/// </summary>
		/// <param name="performativeStructure">Performative structure to format.
		/// </param>
		/// <returns> The element representing the given performative structure.
		/// </returns>
		public virtual Element toElement(PerformativeStructure performativeStructure)
		{
			if (performativeStructure == null)
			{
				String str = properties.getValue("NULL_EINSTITUTION_COMPONENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            Element element = buildElement("PERFORMATIVE_STRUCTURE_TAG");
            setAttributeValue(element, "NAME_ATTRIBUTE", performativeStructure.getName());
            if (performativeStructure.getTextDescription() != null)
            {
                element.addContent(buildElement("DESCRIPTION_TAG",
                            performativeStructure.getTextDescription()));
            }
		    // The ontology stays null when there is no dialogical framework. The type formatter is
		    // then obtained for a null ontology.
		    Ontology ontology = null;
		    DialogicalFramework dialogicalFramework = performativeStructure.getDialogicalFramework();
            if (dialogicalFramework != null) {
                // This overload writes only the framework's name as a reference. It throws if that
                // name is null.
                setAttributeValue(element, dialogicalFramework);
                ontology = performativeStructure.getDialogicalFramework().getOntology();
            }

            XMLTypeFormatter typeFormatter = formatterFactory.getXMLTypeFormatter(ontology);            
            typeFormatter.addPropertiesToElement(element, performativeStructure);
            
            XMLPSComponentFormatter psComponentFormatter = formatterFactory.getXMLPSComponentFormatter(performativeStructure,eInstitution);
            
			List nodes = performativeStructure.getNodes();
			List arcs = performativeStructure.getArcs();

			if ((nodes != null && !nodes.isEmpty()) || (arcs != null && !arcs.isEmpty()))
			{
                // Nodes are written before arcs, each sorted in place in the structure's own
                // lists. The reader must be able to resolve arcs against nodes that have already
                // appeared.
                List psComponents = new ArrayList();
				if (nodes != null)
				{
					Collections.sort(nodes);
					psComponents.addAll(nodes);
				}
				if (arcs != null)
				{
					Collections.sort(arcs);
					psComponents.addAll(arcs);
				}
				for (int i = 0, size = psComponents.size(); i < size; i++)
				{
					PSComponent psComponent = (PSComponent) psComponents.get(i);					
					element.addContent(psComponentFormatter.toElement(psComponent));
				}
			}
			
			return element;
		}
		
		/// <summary> Returns the element representing the given scene type with the correct format.
		/// 
		/// </summary>
		/// <param name="sceneType">Scene type to format.
		/// </param>
		/// <returns> The element representing the given scene type.
		/// </returns>
		public virtual Element toElement(SceneType sceneType)
		{
			if (sceneType == null)
			{
				String str = properties.getValue("NULL_EINSTITUTION_COMPONENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            Element element = buildElement("SCENE_TYPE_TAG");
            setAttributeValue(element, "NAME_ATTRIBUTE", sceneType.getName());
            if (sceneType.getTextDescription() != null)
            {
                element.addContent(buildElement("DESCRIPTION_TAG",
                    sceneType.getTextDescription()));
            }
            Ontology ontology = null;
            DialogicalFramework dialogicalFramework = sceneType.getDialogicalFramework();
            if (dialogicalFramework != null)
            {
                setAttributeValue(element, dialogicalFramework);
                ontology = sceneType.getDialogicalFramework().getOntology();
            }

            XMLTypeFormatter typeFormatter = formatterFactory.getXMLTypeFormatter(ontology);            
            typeFormatter.addPropertiesToElement(element, sceneType);
            
            XMLSceneTypeComponentFormatter sceneComponentFormatter = formatterFactory.getXMLSceneTypeComponentFormatter(sceneType, eInstitution);
            
			List states = sceneType.getStates();
			List arcs = sceneType.getArcs();
			List roleConstraints = sceneType.getRoleConstraints();

			if ((states != null && !states.isEmpty()) || (arcs != null && !arcs.isEmpty()) || (roleConstraints != null && !roleConstraints.isEmpty()))
			{
                // States come first and then arcs, both sorted in place. Role constraints are
                // appended last in their existing order, without sorting.
                List sceneComponents = new ArrayList();
				if (states != null)
				{
					Collections.sort(states);
					sceneComponents.addAll(states);
				}
				if (arcs != null)
				{
					Collections.sort(arcs);
					sceneComponents.addAll(arcs);
				}
				if (roleConstraints != null)
				{
					sceneComponents.addAll(roleConstraints);
				}
				for (int i = 0, size = sceneComponents.size(); i < size; i++)
				{
					SceneTypeComponent sceneComponent = (SceneTypeComponent) sceneComponents.get(i);					
					element.addContent(sceneComponentFormatter.toElement(sceneComponent));
				}
			}
			return element;
		}
				
		/// <summary> Returns the element representing the given illocution scheme with the correct format.
		/// 
		/// </summary>
		/// <param name="illocutionScheme">Illocution scheme to format.
		/// </param>
		/// <returns> The element representing the given illocution scheme.
		/// </returns>
		public virtual Element toElement(IllocutionScheme illocutionScheme)
		{
			if (illocutionScheme == null)
			{
				String str = properties.getValue("NULL_EINSTITUTION_COMPONENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            Element illocutionScheemeElement = buildElement("ILLOCUTION_SCHEME_TAG");
            setAttributeValue(illocutionScheemeElement, "NAME_ATTRIBUTE", illocutionScheme.getName());

			String description = illocutionScheme.getTextDescription();
            if (description != null)
            {
                illocutionScheemeElement.addContent(
                    buildElement("DESCRIPTION_TAG",
                                                  description));
            }

			XMLPatternFormatter formatter = formatterFactory.getXMLPatternFormatter();

			
			// The pattern formatter adds the pattern content and returns the element, so that
			// element is the result of this method.
			return formatter.addIllocutionPattern(illocutionScheme, illocutionScheemeElement);

		}
		
		/// <summary> Returns the element representing the given norm with the correct format.
		/// 
		/// </summary>
		/// <param name="norm">Norm to format.
		/// </param>
		/// <returns> The element representing the given norm.
		/// </returns>
		public virtual Element toElement(Norm norm)
		{
			if (norm == null)
			{
				String str = properties.getValue("NULL_EINSTITUTION_COMPONENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            Element normElement = buildElement("NORM_TAG");
            setAttributeValue(normElement, "NAME_ATTRIBUTE", norm.getName());

            String description = norm.getTextDescription();
            if (description != null)
            {
                normElement.addContent(
                        buildElement("DESCRIPTION_TAG",
                                                      description));
            }

            // The language is written as given, with no check. This differs from the dialogical
            // framework, which maps a numeric code to a property value.
            setAttributeValue(normElement, "LANGUAGE_ATTRIBUTE", norm.getLanguage());

			String normCode = norm.getCode();
            if (normCode != null)
            {
                normElement.addContent(
                    buildElement("NORM_CODE_TAG",
                                 norm.getCode()));
            }

			return normElement;

		}
		
		/// <summary> Returns the element representing the given world with the correct format.
		/// 
		/// </summary>
		/// <param name="world">World to format.
		/// </param>
		/// <returns> The element representing the given world.
		/// </returns>
		public virtual Element toElement(World world)
		{
			if (world == null)
			{
				String str = properties.getValue("NULL_EINSTITUTION_COMPONENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            Element element = buildElement("WORLD_TAG");
			// A null name leaves the world element without a NAME_ATTRIBUTE, where the other
			// components write the attribute unconditionally.
			String name = world.getName();
            if (name != null) {
                setAttributeValue(element, "NAME_ATTRIBUTE", name);
            }

			String description = world.getTextDescription();
            if (description != null)
            {
                element.addContent(
                    buildElement("DESCRIPTION_TAG",
                                 description));
            }

            // World properties are handled without any ontology, so the type formatter is asked
            // for a null ontology.
            XMLTypeFormatter formatter = formatterFactory.getXMLTypeFormatter(null);
            formatter.addPropertiesToElement(element, world);
            
			return element;
		}
		
		/// <summary> Returns the ontology represented by the given element.
		/// 
		/// </summary>
		/// <param name="element">Element to decode.
		/// </param>
		/// <returns> The ontology represented by the given element.
		/// </returns>
		public virtual Ontology toOntology(Element element)
		{
			if (element == null)
			{
				String str = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            if (!equalsElementName(element, "ONTOLOGY_TAG"))
            {
                String str = properties.getValue("UNEXPECTED_ELEMENT",
                                        new System.Object[]{properties.getValue("ONTOLOGY_TAG"),element.getName()});
                throw new java.lang.IllegalArgumentException(str);
            }

            String name = getAttributeValue(element, "NAME_ATTRIBUTE");
            // A name that already exists in the institution returns that existing ontology. Types
            // read below are then added to it rather than to a fresh object.
            Ontology ontology = buildOntology(name);
            String description = getChildTextTrim(element, "DESCRIPTION_TAG");
            ontology.setTextDescription(description);

			
			XMLTypeFormatter typeFormatter = formatterFactory.getXMLTypeFormatter(ontology);

			// Only children that the type formatter recognises are decoded. Description and any
			// other children are ignored here. The results are not collected by this method, so
			// the type formatter is relied on to attach them to the ontology.
			List children = element.getChildren();
			if (!children.isEmpty())
			{
				int size = children.size();
				for (int i = 0; i < size; i++)
				{
					Element child = (Element) children.get(i);
					if(typeFormatter.isTypeElement(child)) {
						typeFormatter.toType(child);
					}
				}
			}

			return ontology;
		}
		
		/// <summary> Returns the dialogical framework represented by the given element.
		/// 
		/// </summary>
		/// <param name="element">Element to decode.
		/// </param>
		/// <returns> The dialogical framework represented by the given element.
		/// </returns>
		public virtual DialogicalFramework toDialogicalFramework(Element element)
		{
			if (element == null)
			{
				String str = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            if (!equalsElementName(element, "DIALOGICAL_FRAMEWORK_TAG"))
            {
                String str = properties.getValue("UNEXPECTED_ELEMENT",
                                        new System.Object[]
					{
						properties.getValue("DIALOGICAL_FRAMEWORK_TAG"),
						element.getName()
					});
                throw new java.lang.IllegalArgumentException(str);
            }
			
			String name = getAttributeValue(element, "NAME_ATTRIBUTE");
            DialogicalFramework dialogicalFramework = buildDialogicalFramework(name);
            String description = getChildTextTrim(element, "DESCRIPTION_TAG");
            dialogicalFramework.setTextDescription(description);


			// An unrecognised language attribute throws. A missing one is NONE, which toElement
			// writes as no attribute.
			String languageID = getAttributeValue(element, "LANGUAGE_ATTRIBUTE");
			if (languageID == null)
				dialogicalFramework.setLanguage(DialogicalFramework.__Fields.NONE);
			else if (equalsToProperty("PROLOG",languageID))
				dialogicalFramework.setLanguage(DialogicalFramework.__Fields.PROLOG);
			else if (equalsToProperty("LISP",languageID))
				dialogicalFramework.setLanguage(DialogicalFramework.__Fields.LISP);
			else
			{
				String str = properties.getValue("UNKNOWN_LANGUAGE_ATTRIBUTE", new System.Object[]{languageID});
				throw new java.lang.IllegalArgumentException(str);
			}

			String ontologyName = getAttributeValue(element, "ONTOLOGY_ATTRIBUTE");
			Ontology ontology;
			// The referenced ontology is looked up by name in the institution, or created empty
			// and registered if it is absent. A framework read before its ontology therefore
			// shares the placeholder that is filled in later.
			if (ontologyName != null)
            {
                ontology = buildOntology(ontologyName);
                dialogicalFramework.setOntology(ontology);
			}
			List particles = getChildren(element, "PARTICLE_TAG");
			if (!particles.isEmpty())
			{
				int size = particles.size();
				for (int i = 0; i < size; i++)
				{
					Element child = (Element) particles.get(i);
					String particleName = getAttributeValue(child, "NAME_ATTRIBUTE");
					// Particles are appended to the existing list. Reading into a framework that
					// already exists in the institution can therefore add duplicates.
					dialogicalFramework.getParticles().add(particleName);					
				}
			}

            XMLDFComponentFormatter formatter = formatterFactory.getXMLDFComponentFormatter(dialogicalFramework);
			// All children are scanned, and only those recognised as role or role-relation
			// elements are decoded. PARTICLE_TAG and description children pass through unhandled
			// here.
			List children = element.getChildren();
			if (!children.isEmpty())
			{
				int size = children.size();
				for (int i = 0; i < size; i++)
				{
					Element child = (Element) children.get(i);
					if(formatter.isDFComponentElement(child)) {
						formatter.toDFComponent(child);
					}
				}
			}
			
			return dialogicalFramework;
		}
		
		/// <summary> Returns the performative structure represented by the given element.
		/// 
		/// </summary>
		/// <param name="element">Element to decode.
		/// </param>
		/// <returns> The performative structure represented by the given element.
		/// </returns>
		public virtual PerformativeStructure toPerformativeStructure(Element element)
		{
			if (element == null)
			{
				String str = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            if (!equalsElementName(element, "PERFORMATIVE_STRUCTURE_TAG"))
            {
                String str = properties.getValue("UNEXPECTED_ELEMENT",
                                        new System.Object[]
					{
						properties.getValue("PERFORMATIVE_STRUCTURE_TAG"),
						element.getName()
					});
                throw new java.lang.IllegalArgumentException(str);
            }

            String name = getAttributeValue(element, "NAME_ATTRIBUTE");
            PerformativeStructure performativeStructure = buildPerformativeStructure(name);
            String description = getChildTextTrim(element, "DESCRIPTION_TAG");
            performativeStructure.setTextDescription(description);

            Ontology ontology = null;
            // The framework reference resolves to the institution's existing framework or to a
            // new, registered one. Its ontology then drives how properties are read.
            DialogicalFramework dialogicalFramework = getAttributeDialogicalFrameworkValue(element);
            if (dialogicalFramework != null)
            {
                performativeStructure.setDialogicalFramework(dialogicalFramework);
                ontology = dialogicalFramework.getOntology();
            }

			XMLTypeFormatter typeFormatter = formatterFactory.getXMLTypeFormatter(ontology);			
            // Properties must be read with the same ontology-bound type formatter that toElement
            // used to write them.
            typeFormatter.extractPropertiesFromElement(element, performativeStructure);

			// The component formatter is created after the framework is set, so it sees the
			// structure's final context.
			XMLPSComponentFormatter psComponentFormatter = formatterFactory.getXMLPSComponentFormatter(performativeStructure, eInstitution);
			List children = element.getChildren();
			if (!children.isEmpty())
			{
				int size = children.size();
				for (int i = 0; i < size; i++)
				{
					Element child = (Element) children.get(i);
					if(psComponentFormatter.isPSComponentElement( child)) {
						psComponentFormatter.toPSComponent(child);
					}
				}
			}

			return performativeStructure;
		}
		
		/// <summary> Returns the scene type represented by the given element.
		/// 
		/// </summary>
		/// <param name="element">Element to decode.
		/// </param>
		/// <returns> The scene type represented by the given element.
		/// </returns>
		public virtual SceneType toSceneType(Element element)
		{
			if (element == null)
			{
				String str = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            if (!equalsElementName(element, "SCENE_TYPE_TAG"))
            {
                String str = properties.getValue("UNEXPECTED_ELEMENT", new System.Object[]{properties.getValue("SCENE_TYPE_TAG"),element.getName()});
                throw new java.lang.IllegalArgumentException(str);
            }

            String name = getAttributeValue(element, "NAME_ATTRIBUTE");
            SceneType sceneType = buildSceneType(name);
            String description = getChildTextTrim(element, "DESCRIPTION_TAG");
            sceneType.setTextDescription(description);

            Ontology ontology = null;
            DialogicalFramework dialogicalFramework = getAttributeDialogicalFrameworkValue(element);
            if (dialogicalFramework != null)
            {
                sceneType.setDialogicalFramework(dialogicalFramework);
                ontology = dialogicalFramework.getOntology();
            }

			XMLTypeFormatter typeFormatter = formatterFactory.getXMLTypeFormatter(ontology);			
            typeFormatter.extractPropertiesFromElement(element, sceneType);

			// As with performative structures, the dialogical framework and properties are set
			// before the components are decoded.
			XMLSceneTypeComponentFormatter sceneTypeComponentFormatter = formatterFactory.getXMLSceneTypeComponentFormatter(sceneType, eInstitution);
			List children = element.getChildren();
			if (!children.isEmpty())
			{
				int size = children.size();
				for (int i = 0; i < size; i++)
				{
					Element child = (Element) children.get(i);
					if(sceneTypeComponentFormatter.isSceneTypeComponentElement( child)) {
						sceneTypeComponentFormatter.toSceneTypeComponent(child);
					}
				}
			}
            return sceneType;
		}

		
		/// <summary> Returns the norm represented by the given element.
		/// 
		/// </summary>
		/// <param name="element">Element to decode.
		/// </param>
		/// <returns> The norm represented by the given element.
		/// </returns>
		public virtual Norm toNorm(Element element)
		{
			if (element == null)
			{
				String str = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            if (!equalsElementName(element, "NORM_TAG"))
            {
                String str = properties.getValue("UNEXPECTED_ELEMENT", new System.Object[]{properties.getValue("NORM_TAG"),element.getName()});
                throw new java.lang.IllegalArgumentException(str);
            }
			
			String name = getAttributeValue(element, "NAME_ATTRIBUTE");
			Norm norm = buildNorm(name);

            String description = getChildTextTrim(element, "DESCRIPTION_TAG");
            norm.setTextDescription(description);

            String language = getAttributeValue(element, "LANGUAGE_ATTRIBUTE");
            norm.setLanguage(language);

            // A missing NORM_CODE_TAG yields the null that getChildTextTrim returns for an absent
            // child, and the code is set to that value.
            String code = getChildTextTrim(element, "NORM_CODE_TAG");
			norm.setCode(code);

			return norm;

		}
		
		/// <summary> Returns the illocution scheme represented by the given element.
		/// 
		/// </summary>
		/// <param name="element">Element to decode.
		/// </param>
		/// <returns> The illocution scheme represented by the given element.
		/// </returns>
		public virtual IllocutionScheme toIllocutionScheme(Element element)
		{
			if (element == null)
			{
				String str = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            if (!equalsElementName(element, "ILLOCUTION_SCHEME_TAG"))
            {
                String str = properties.getValue("UNEXPECTED_ELEMENT",
                                        new System.Object[]{properties.getValue("ILLOCUTION_SCHEME_TAG"), element.getName()});
                throw new java.lang.IllegalArgumentException(str);
            }
            String name = getAttributeValue(element, "NAME_ATTRIBUTE");
            IllocutionScheme illocutionScheme = buildIllocutionScheme(name);
            String description = getChildTextTrim(element, "DESCRIPTION_TAG");
            illocutionScheme.setTextDescription(description);

			XMLPatternFormatter formatter = formatterFactory.getXMLPatternFormatter();
			formatter.extractIllocutionPattern( element,illocutionScheme);

			return illocutionScheme;
		}
		
		/// <summary> Returns the world represented by the given element.
		/// 
		/// </summary>
		/// <param name="element">Element to decode.
		/// </param>
		/// <returns> The world represented by the given element.
		/// </returns>
		public virtual World toWorld(Element element)
		{
			if (element == null)
			{
				String str = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(str);
			}
            if (!equalsElementName(element, "WORLD_TAG"))
            {
                String str = properties.getValue("UNEXPECTED_ELEMENT", new System.Object[] { properties.getValue("WORLD_TAG"), element.getName() });
                throw new java.lang.IllegalArgumentException(str);
            }

            String name = getAttributeValue(element, "NAME_ATTRIBUTE");
            // Unlike the other components, a world is always created fresh and is never looked up
            // in or added to the institution.
            World world = getEIComponentFactory().buildWorld(name);

            String description = getChildTextTrim(element, "DESCRIPTION_TAG");
            world.setTextDescription(description);

			XMLTypeFormatter formatter = formatterFactory.getXMLTypeFormatter(null);
            formatter.extractPropertiesFromElement(element, world);

			return world;
		}
		
		/// <summary> Builds the EIComponentFactory, using the factories defined in the  XMLFormatterFactory
		/// 
		/// </summary>
		/// <returns> the EIComponentFactory. 
		/// </returns>
        protected internal virtual EIComponentFactory getEIComponentFactory()
		{
			return formatterFactory.getFactories().getEIComponentFactory();
		}
		
		/// <summary> Returns an ontology with the given name. The returned ontology is created only if it
		/// is not defined in the electronic institution.<p>
		/// The new ontology created without any information about types and their format.
		/// 
		/// </summary>
		/// <param name="name">Name of the ontology to return.
		/// 
		/// </param>
		/// <returns> An ontology with the given name.
		/// </returns>
		protected internal virtual Ontology buildOntology(String name)
		{
			// Lookup happens only when both a name and an institution are present. A null name
			// always creates a new, unnamed ontology, which is still added to the institution's
			// list.
			Ontology ontology = null;
			if (name != null && eInstitution != null)
			{
				ontology = (Ontology) searchNamed(name, typeof(Ontology), eInstitution.getOntologies());
			}
			if ((name == null) || (ontology == null))
			{
				ontology = getEIComponentFactory().buildOntology(name);
				// The new ontology is registered so that later references to the same name resolve
				// to this instance instead of creating a duplicate.
				if (eInstitution != null && eInstitution.getOntologies() != null)
				{
					eInstitution.getOntologies().add(ontology);
				}
			}
			return ontology;
		}
		
		/// <summary> Returns a dialogical framework with the given name. The returned dialogical framework is
		/// created only if it is not defined in the electronic institution. <p>
		/// The new dialogical framework created without any information about properties and
		/// configuration.
		/// 
		/// </summary>
		/// <param name="name">Name of the dialogical framework to return.
		/// 
		/// </param>
		/// <returns> A dialogical framework with the given name.
		/// </returns>
		public virtual DialogicalFramework buildDialogicalFramework(String name)
		{
			DialogicalFramework dialogicalFramework = null;
			if (name != null && eInstitution != null)
			{
				dialogicalFramework = (DialogicalFramework) searchNamed(name, typeof(DialogicalFramework), eInstitution.getDialogicalFrameworks());
			}
			if (name == null || dialogicalFramework == null)
			{
				// The new framework is created without a language, ontology or roles. Those are
				// filled in only if a DIALOGICAL_FRAMEWORK_TAG element with this name is read
				// later.
				dialogicalFramework = getEIComponentFactory().buildDialogicalFramework(name);
				if (eInstitution != null && eInstitution.getDialogicalFrameworks() != null)
				{
					eInstitution.getDialogicalFrameworks().add(dialogicalFramework);
				}
			}
			return dialogicalFramework;
		}
		
		
		/// <summary> Returns the element with the added attribute value of the name of the dialogical
		/// framework.<br>
		/// If the dialogical framework is null does nothing.
		/// 
		/// </summary>
		/// <param name="element">Element to add the attribute.
		/// 
		/// </param>
		/// <param name="df">Dialogical framework to obtain the name from.
		/// 
		/// </param>
		/// <returns> Element with the added attribute.
		/// 
		/// </returns>
		/// <throws>  IllegalArgumentException If the dialogical framework name is null. </throws>
		protected internal virtual Element setAttributeValue(Element element, DialogicalFramework df)
		{
			// A null framework leaves the element unchanged, so callers may pass an optional
			// framework directly.
			if (df == null)
			{
				return element;
			}
			String name = df.getName();
			if (name == null)
			{
				// A named reference is required, because the reader resolves frameworks by name
				// alone.
				String str = properties.getValue("DF_WITH_OUT_NAME", new System.Object[]{element});
				throw new java.lang.IllegalArgumentException(str);
			}
			setAttributeValue(element, "DIALOGICAL_FRAMEWORK_ATTRIBUTE", name);
			return element;
		}
		
		/// <summary> Returns a performative structure with the given name. The returned performative
		/// structure is created only if it is not defined in the electronic institution.<p>
		/// The new performative structure created without any information about nodes and arcs or
		/// properties, configuration.
		/// 
		/// </summary>
		/// <param name="name">Name of the performative structure to return.
		/// </param>
		/// <returns> A performative structure with the given name.
		/// </returns>
		protected internal virtual PerformativeStructure buildPerformativeStructure(String name)
		{
			PerformativeStructure performativeStructure = null;
			if (name != null && eInstitution != null)
			{
				performativeStructure = (PerformativeStructure) searchNamed(name, typeof(PerformativeStructure), eInstitution.getPerformativeStructures());
			}
			if ((name == null) || (performativeStructure == null))
			{
				performativeStructure = getEIComponentFactory().buildPerformativeStructure(name);
				if (eInstitution != null && eInstitution.getPerformativeStructures() != null)
				{
					eInstitution.getPerformativeStructures().add(performativeStructure);
				}
			}
			return performativeStructure;
		}
		
		/// <summary> Returns a dialogical framework which is described in the value of the
		/// DIALOGICAL_FRAMEWORK_ATTRIBUTE attribute (@see
		/// es.quatavan.welvinia.melbevan.common.language.MELBEVANLogicLanguage#DIALOGICAL_FRAMEWORK_TAG)<br>
		/// If the dialogical framework attribute value is null or there is no dialogical framework
		/// attribute value returns null.
		/// 
		/// </summary>
		/// <param name="element">Element to obtain the dialogical framework.
		/// </param>
		/// <returns> A dialogical framework which is described in the value of the
		/// DIALOGICAL_FRAMEWORK_ATTRIBUTE attribute.
		/// </returns>
		protected internal virtual DialogicalFramework getAttributeDialogicalFrameworkValue(Element element)
		{
			// Returns null when the attribute is absent. Any present name, even one not yet
			// defined, yields a framework, creating and registering it if needed.
			String name = getAttributeValue(element, "DIALOGICAL_FRAMEWORK_ATTRIBUTE");
			if (name != null)
			{
				return buildDialogicalFramework(name);
			}
			return null;
		}
		
        /// <summary>  Returns a scene types with the given name. The returned scene type
        /// is created only if it is not defined in the electronic institution.<p>
        /// The new scene type created without any information about elements and properties.
        /// 
        /// </summary>
        /// <param name="name">Name of the scene type to return.
        /// 
        /// </param>
        /// <returns> A scene type with the given name.
        /// </returns>
        public virtual SceneType buildSceneType(String name)
        {
			SceneType sceneType = null;
			if (name != null && eInstitution != null)
			{
				sceneType = (SceneType) searchNamed(name, typeof(SceneType), eInstitution.getSceneTypes());
			}
			if ((name == null) || (sceneType == null))
			{
				sceneType = getEIComponentFactory().buildSceneType(name);
				if (eInstitution != null && eInstitution.getSceneTypes() != null)
				{
					eInstitution.getSceneTypes().add(sceneType);
				}
			}
            return sceneType;
        }
		
		/// <summary> Returns a norm with the given name. The returned norm is created only if it is
		/// not defined in the electronic institution.<p>
		/// The new norm created without any information about nodes and arcs or properties,
		/// configuration.
		/// 
		/// </summary>
		/// <param name="name">Name of the norm to return.
		/// </param>
		/// <returns> A norm with the given name.
		/// </returns>
		protected internal virtual Norm buildNorm(String name)
		{
			Norm norm = null;
			if (name != null && eInstitution != null)
			{
				norm = (Norm) searchNamed(name, typeof(Norm), eInstitution.getNorms());
			}
			if ((name == null) || (norm == null))
			{
				norm = getEIComponentFactory().buildNorm(name);
				if (eInstitution != null && eInstitution.getNorms() != null)
				{
					eInstitution.getNorms().add(norm);
				}
			}
			return norm;
		}
		
		/// <summary> Returns a illocution scheme with the given name. The returned illocution scheme is
		/// created only if it is not defined in the electronic institution.<p>
		/// The new illocution scheme created without any information about nodes and arcs or
		/// properties, configuration.
		/// 
		/// </summary>
		/// <param name="name">Name of the illocution scheme to return.
		/// </param>
		/// <returns> A illocution scheme with the given name.
		/// </returns>
		protected internal virtual IllocutionScheme buildIllocutionScheme(String name)
		{
			IllocutionScheme illocutionScheme = null;
			if (name != null && eInstitution != null)
			{
				illocutionScheme = (IllocutionScheme) searchNamed(name, typeof(IllocutionScheme), eInstitution.getIllocutionSchemes());
			}
			if ((name == null) || (illocutionScheme == null))
			{
				illocutionScheme = getEIComponentFactory().buildIllocutionScheme(name);
				if (eInstitution != null && eInstitution.getIllocutionSchemes() != null)
				{
					eInstitution.getIllocutionSchemes().add(illocutionScheme);
				}
			}
			return illocutionScheme;
		}

		
		public XMLEIComponentFormatter(ElectronicInstitution eInstitution, XMLEIDEModelFormatterFactory formatterFactory):base(formatterFactory)
		{
            // The institution may be null. In that case every build method creates new components
            // and registers nothing.
            this.setEInstitution(eInstitution);
		}
		
		/// <summary> Returns the electronic institution.
		/// 
		/// </summary>
		/// <returns> The electronic institution.
		/// </returns>
		public virtual ElectronicInstitution getEInstitution()
		{
			return eInstitution;
		}
		
		/// <summary> Returns the element representing the given component with the correct format.
		/// Depending on the electronic institution component type, this method
		/// calls the corresponding method toElement.
		/// 
		/// </summary>
		/// <param name="component">component to format.
		/// </param>
		/// <returns> The element representing the given electronic institution component.
		/// </returns>
		public virtual Element toElement(EIComponent component)
		{
			if (component == null)
			{
				String str = properties.getValue("NULL_EINSTITUTION_COMPONENT");
				throw new java.lang.IllegalArgumentException(str);
			}
			
			// The order of these checks decides the outcome if one model type derives from
			// another, because the first match wins.
			if (component is Ontology)
			{
				return toElement((Ontology) component);
			}
			else if (component is DialogicalFramework)
			{
				return toElement((DialogicalFramework) component);
			}
			else if (component is PerformativeStructure)
			{
				return toElement((PerformativeStructure) component);
			}
			else if (component is SceneType)
			{
				return toElement((SceneType) component);
			}
			else if (component is IllocutionScheme)
			{
				return toElement((IllocutionScheme) component);
			}
			else if (component is Norm)
			{
				return toElement((Norm) component);
			}
			else if (component is World)
			{
				return toElement((World) component);
			}
			else
			{
				String str = properties.getValue("UNKNOWN_EINSTITUTION_COMPONENT", new System.Object[]{component});
				throw new java.lang.IllegalArgumentException(str);
			}
		}
		
		/// <summary> Returns the eiComponent which is represented by the electronic institution element. 
		/// 
		/// </summary>
		/// <param name="element">Element to decode.
		/// </param>
		/// <returns> eiComponent represented by the electronic institution element.
		/// </returns>
		public virtual EIComponent toEIComponent(Element element)
		{
			if (element == null)
			{
				String str = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(str);
			}
			// Dispatch is by tag name only. Each target method repeats the tag check, so calling
			// them directly is equally strict.
			if (equalsElementName(element, "ONTOLOGY_TAG"))
			{
				return toOntology(element);
			}
			else if (equalsElementName(element, "DIALOGICAL_FRAMEWORK_TAG"))
			{
				return toDialogicalFramework(element);
			}
			else if (equalsElementName(element, "PERFORMATIVE_STRUCTURE_TAG"))
			{
				return toPerformativeStructure(element);
			}
			else if (equalsElementName(element, "SCENE_TYPE_TAG"))
			{
				return toSceneType(element);
			}
			else if (equalsElementName(element, "NORM_TAG"))
			{
				return toNorm(element);
			}
			else if (equalsElementName(element, "ILLOCUTION_SCHEME_TAG"))
			{
				return toIllocutionScheme(element);
			}
			else if (equalsElementName(element, "WORLD_TAG"))
			{
				return toWorld(element);
			}
			else
			{
				String str = properties.getValue("UNKNOWN_ELEMENT", new System.Object[]{element});
				throw new java.lang.IllegalArgumentException(str);
			}
		}
		
		/// <summary> Returns true if the element represents an electronic institution component.
		/// 
		/// </summary>
		/// <param name="element">Element to check.
		/// 
		/// </param>
		/// <returns> True if the element represents an electronic institution component.
		/// </returns>
		public virtual bool isEIComponentElement(Element element)
		{
			if (element == null)
			{
				return false;
			}
			// This list of tags must stay in step with the dispatch in toEIComponent. A tag
			// accepted here but not handled there throws UNKNOWN_ELEMENT.
			return (equalsElementName(element, "ONTOLOGY_TAG")) || (equalsElementName(element, "DIALOGICAL_FRAMEWORK_TAG")) || (equalsElementName(element, "PERFORMATIVE_STRUCTURE_TAG")) || (equalsElementName(element, "SCENE_TYPE_TAG")) || (equalsElementName(element, "NORM_TAG")) || (equalsElementName(element, "ILLOCUTION_SCHEME_TAG")) || (equalsElementName(element, "WORLD_TAG"));
		}
	}
}
