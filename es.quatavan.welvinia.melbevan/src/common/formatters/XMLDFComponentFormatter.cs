namespace es.quatavan.welvinia.melbevan.common.formatters
{
	using Element = org.jdom.Element;
	using DFComponent = es.quatavan.welvinia.melbevan.common.model.DFComponent;
	using DFComponentFactory = es.quatavan.welvinia.melbevan.common.model.DFComponentFactory;
	using DialogicalFramework = es.quatavan.welvinia.melbevan.common.model.DialogicalFramework;
	using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
	using Role = es.quatavan.welvinia.melbevan.common.model.Role;
	using RoleRelation = es.quatavan.welvinia.melbevan.common.model.RoleRelation;

	/// <summary>
	/// Formatter from/to XML/Element objects of MELBEVAN DFComponent model: the roles (with their
	/// parents and properties) and the role relations of a dialogical framework.
	/// </summary>
	public class XMLDFComponentFormatter : DefaultXMLModelFormatter
	{
		protected internal DialogicalFramework dialogicalFramework;

		/// <summary>
		/// Build a new formatter for the given Dialogical Framework and factory of formatters.
		/// </summary>
		public XMLDFComponentFormatter(DialogicalFramework dialogicalFramework, XMLEIDEModelFormatterFactory formatterFactory) : base(formatterFactory)
		{
			setDialogicalFramework(dialogicalFramework);
		}

		public virtual void setDialogicalFramework(DialogicalFramework dialogicalFramework)
		{
			this.dialogicalFramework = dialogicalFramework;
		}

		public virtual DialogicalFramework getDialogicalFramework()
		{
			return dialogicalFramework;
		}

		/// <summary>
		/// Returns true if the given Element is a role or a role relation. </summary>
		public virtual bool isDFComponentElement(Element element)
		{
			if (element == null)
			{
				return false;
			}
			return equalsElementName(element, "ROLE_TAG") || equalsElementName(element, "ROLE_RELATION_TAG");
		}

		/// <summary>
		/// Returns the Element (XML) representation of this DFComponent. </summary>
		public virtual Element toElement(DFComponent component)
		{
			if (component == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_DF_COMPONENT"));
			}
			else if (component is Role)
			{
				return toElement((Role) component);
			}
			else if (component is RoleRelation)
			{
				return toElement((RoleRelation) component);
			}
			throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_DF_COMPONENT", new object[]{component}));
		}

		/// <summary>
		/// Returns the DFComponent that the element represents; it is added to the dialogical
		/// framework. </summary>
		public virtual DFComponent toDFComponent(Element element)
		{
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			else if (equalsElementName(element, "ROLE_TAG"))
			{
				return toRole(element);
			}
			else if (equalsElementName(element, "ROLE_RELATION_TAG"))
			{
				return toRoleRelation(element);
			}
			throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_ELEMENT", new object[]{element}));
		}

		/// <summary>
		/// Role id, external flag, description, one Parent idref a parent role, then properties. </summary>
		public virtual Element toElement(Role role)
		{
			if (role == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_DF_COMPONENT"));
			}
			Element roleElem = buildElement("ROLE_TAG");
			setAttributeValue(roleElem, "NAME_ATTRIBUTE", role.getName());
			setAttributeValue(roleElem, "EXTERNAL_ATTRIBUTE", role.isExternal());
			if (role.getTextDescription() != null)
			{
				roleElem.addContent(buildElement("DESCRIPTION_TAG", role.getTextDescription()));
			}
			java.util.List parents = role.getParents();
			if (parents != null && !parents.isEmpty())
			{
				lock (parents)
				{
					int size = parents.size();
					for (int i = 0; i < size; i++)
					{
						Element parentElem = buildElement("PARENT_TAG");
						setAttributeValue(parentElem, "REF_ATTRIBUTE", ((Role) parents.get(i)).getName());
						roleElem.addContent(parentElem);
					}
				}
			}
			getXMLTypeFormatter().addPropertiesToElement(roleElem, role);
			return roleElem;
		}

		/// <summary>
		/// RoleRelation id, source and target role names and the relation type. </summary>
		public virtual Element toElement(RoleRelation roleRelation)
		{
			if (roleRelation == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_DF_COMPONENT"));
			}
			Element relationElem = buildElement("ROLE_RELATION_TAG");
			setAttributeValue(relationElem, "NAME_ATTRIBUTE", roleRelation.getName());
			if (roleRelation.getTextDescription() != null)
			{
				relationElem.addContent(buildElement("DESCRIPTION_TAG", roleRelation.getTextDescription()));
			}
			if (roleRelation.getSource() != null)
			{
				setAttributeValue(relationElem, "SOURCE_ATTRIBUTE", roleRelation.getSource().getName());
			}
			if (roleRelation.getTarget() != null)
			{
				setAttributeValue(relationElem, "TARGET_ATTRIBUTE", roleRelation.getTarget().getName());
			}
			switch (roleRelation.getRelationType())
			{
				case RoleRelation.__Fields.STATIC_SEPARATION_OF_DUTIES:
					setAttributeValue(relationElem, "TYPE_ATTRIBUTE", properties.getValue("SSD"));
					break;
				case RoleRelation.__Fields.DYNAMIC_SEPARATION_OF_DUTIES:
					setAttributeValue(relationElem, "TYPE_ATTRIBUTE", properties.getValue("DSD"));
					break;
			}
			return relationElem;
		}

		/// <summary>
		/// Returns the role the element represents, reusing a role of the same name in the
		/// dialogical framework (a parent met before its own element is built once and filled in
		/// later). </summary>
		public virtual Role toRole(Element element)
		{
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			if (!equalsElementName(element, "ROLE_TAG"))
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNEXPECTED_ELEMENT", new object[]{properties.getValue("ROLE_TAG"), element.getName()}));
			}
			Role role = buildRole(getAttributeValue(element, "NAME_ATTRIBUTE"));
			role.setTextDescription(getChildTextTrim(element, "DESCRIPTION_TAG"));
			if (getAttributeValue(element, "EXTERNAL_ATTRIBUTE") != null)
			{
				role.setExternal(getAttributeBooleanValue(element, "EXTERNAL_ATTRIBUTE"));
			}
			java.util.List parentElems = getChildren(element, "PARENT_TAG");
			int size = parentElems.size();
			for (int i = 0; i < size; i++)
			{
				Element parentElem = (Element) parentElems.get(i);
				role.addParent(buildRole(getAttributeValue(parentElem, "REF_ATTRIBUTE")));
			}
			getXMLTypeFormatter().extractPropertiesFromElement(element, role);
			return role;
		}

		/// <summary>
		/// Returns the role relation the element represents, added to the dialogical framework. </summary>
		public virtual RoleRelation toRoleRelation(Element element)
		{
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			if (!equalsElementName(element, "ROLE_RELATION_TAG"))
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNEXPECTED_ELEMENT", new object[]{properties.getValue("ROLE_RELATION_TAG"), element.getName()}));
			}
			RoleRelation roleRelation = getDFComponentFactory().buildRoleRelation();
			roleRelation.setName(getAttributeValue(element, "NAME_ATTRIBUTE"));
			roleRelation.setTextDescription(getChildTextTrim(element, "DESCRIPTION_TAG"));
			string source = getAttributeValue(element, "SOURCE_ATTRIBUTE");
			if (source != null)
			{
				roleRelation.setSource(buildRole(source));
			}
			string target = getAttributeValue(element, "TARGET_ATTRIBUTE");
			if (target != null)
			{
				roleRelation.setTarget(buildRole(target));
			}
			string type = getAttributeValue(element, "TYPE_ATTRIBUTE");
			if (equalsToProperty("SSD", type))
			{
				roleRelation.setRelationType(RoleRelation.__Fields.STATIC_SEPARATION_OF_DUTIES);
			}
			else if (equalsToProperty("DSD", type))
			{
				roleRelation.setRelationType(RoleRelation.__Fields.DYNAMIC_SEPARATION_OF_DUTIES);
			}
			else if (type != null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_RELATION_TYPE_ATTRIBUTE", new object[]{type}));
			}
			if (dialogicalFramework != null && dialogicalFramework.getRoleRelations() != null)
			{
				dialogicalFramework.getRoleRelations().add(roleRelation);
			}
			return roleRelation;
		}

		/// <summary>
		/// Returns the role of the dialogical framework with the given name, or a new one added
		/// to it. </summary>
		protected internal virtual Role buildRole(string name)
		{
			Role role = null;
			if (name != null && dialogicalFramework != null)
			{
				role = (Role) searchNamed(name, typeof(Role), dialogicalFramework.getRoles());
			}
			if (name == null || role == null)
			{
				role = getDFComponentFactory().buildRole(name);
				if (dialogicalFramework != null && dialogicalFramework.getRoles() != null)
				{
					dialogicalFramework.getRoles().add(role);
				}
			}
			return role;
		}

		/// <summary>
		/// Role properties are read and written with the ontology of the dialogical framework. </summary>
		protected internal virtual XMLTypeFormatter getXMLTypeFormatter()
		{
			Ontology ontology = null;
			if (dialogicalFramework != null)
			{
				ontology = dialogicalFramework.getOntology();
			}
			return formatterFactory.getXMLTypeFormatter(ontology);
		}

		public virtual DFComponentFactory getDFComponentFactory()
		{
			return formatterFactory.getFactories().getDFComponentFactory();
		}
	}
}
