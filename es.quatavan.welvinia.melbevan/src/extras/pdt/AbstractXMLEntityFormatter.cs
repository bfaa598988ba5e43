/*
 * Maps entities to and from JDOM elements on top of the trimming attribute helpers of the base
 * class, and leaves toEntity and toElement to subclasses. Reading goes through getOrBuildEntity,
 * which keys each entity by its uniqueId attribute in a map the caller owns. An id seen twice
 * therefore yields the same object, and later references resolve to entities built earlier.
 * Writing stores uniqueId plus the simple class name as entityType, which is the pair the untyped
 * getOrBuildEntity reads back to pick a class. The list helpers loop over child elements or list
 * entries and hand each one to these single-entity methods.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
using org.jdom;
using BaseList = aos.apib.BaseList;
using Entity = au.edu.rmit.cs.prometheus.datamodel.jacob.Entity;

namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	public abstract class AbstractXMLEntityFormatter : AbstractXMLPDEFormatter
	{
		public abstract object toEntity(Element e, Map m);

		public abstract Element toElement(object e);

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 85, 109, 103, 131, 119, 131, 159, 2, 194, 226, 72, 123, 248, 72, 129 })]
		protected internal virtual object getOrBuildEntity(Class entityType, Element element, Map entities)
		{
			// A missing, blank or non-numeric uniqueId reads as 0, so all such elements share the
			// map entry under 0.
			int id = getIntAttribute(element, UNIQUE_ID);
			Integer integer = new Integer(id);
			object entity;
			if (entities != null)
			{
				entity = entities.get(integer);
				if (entity != null)
				{
					// A cached entity of another class fails the call instead of being replaced,
					// so the map keeps the first entity built for an id.
					if (!entityType.isInstance(entity))
					{
						return null;
					}
					return entity;
				}
			}
			// Any exception from instantiation falls into the empty catch and yields null, and
			// nothing is cached for that id.
			try
			{
				entity = entityType.newInstance();
				((Entity)entity).setUniqueId(id);
				if (entities != null)
				{
					entities.put(integer, entity);
				}
				return entity;
			}
			catch (System.Exception)
			{
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 182, 109, 103, 131, 119, 131, 226, 69, 98,
			108, 141, 139, 141, 235, 70, 114, 127, 4, byte.MaxValue,
			14, 70, 226, 60, 129, 226, 69
		})]
		protected internal virtual object getOrBuildEntity(Element element, Map entities)
		{
			int id = getIntAttribute(element, UNIQUE_ID);
			Integer integer = new Integer(id);
			object entity;
			if (entities != null)
			{
				entity = entities.get(integer);
				if (entity != null)
				{
					// Unlike the typed overload, a cached entity is returned whatever its class.
					return entity;
				}
			}
			// Scenario and Stakeholder are created directly, and any other value is taken as a
			// class name within DATA_PACKAGE. For example, "Goal" loads
			// au.edu.rmit.cs.prometheus.datamodel.jacob.Goal through this formatter's class
			// loader, and a name that fails to load or instantiate returns null.
			string attributeValue = element.getAttributeValue(ENTITY_TYPE);
			if (SCENARIO_TYPE.Equals(attributeValue))
			{
				entity = new au.edu.rmit.cs.prometheus.datamodel.jacob.Scenario();
			}
			else if (STAKEHOLDER_TYPE.Equals(attributeValue))
			{
				entity = new Stakeholder();
			}
			else try
			{
				ClassLoader classLoader = java.lang.Object.instancehelper_getClass(this).getClassLoader();
				Class @class = classLoader.loadClass(new StringBuilder().append(DATA_PACKAGE).append(attributeValue).toString());
				entity = @class.newInstance();
			}
			catch (System.Exception)
			{
				return null;
			}
			((Entity)entity).setUniqueId(id);
			if (entities != null)
			{
				entities.put(integer, entity);
			}
			return entity;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 36, 106, 131, 216 })]
		protected internal virtual object buildEntityFrom(Element element, Class entityType, Map entities)
		{
			// The name is set on cached entities too, so the last element read for an id decides
			// the name; a blank name sets null.
			object orBuildEntity = getOrBuildEntity(entityType, element, entities);
			if (orBuildEntity != null)
			{
				((Entity)orBuildEntity).setName(getStringAttribute(element, NAME));
			}
			return orBuildEntity;
		}

		[LineNumberTable(494)]
		protected internal virtual void setEntityReferenceAttributes(Element element, object entity)
		{
			// Writes the pair the untyped getOrBuildEntity reads back: a Goal with unique id 7
			// gives uniqueId="7" and entityType="Goal".
			setAttributeValue(element, UNIQUE_ID, Integer.toString(((Entity)entity).getUniqueId()));
			setAttributeValue(element, ENTITY_TYPE, java.lang.Object.instancehelper_getClass(entity).getSimpleName());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 12, 84, 132, 103, 109, 105, 168 })]
		protected internal virtual void addEntityReference(Element element, string elementReferenceName, string name, object entity)
		{
			// A null entity adds no element; otherwise a child named elementReferenceName gets the
			// given name plus the entity's id and type.
			if (entity != null)
			{
				Element element2 = new Element(elementReferenceName);
				setAttributeValue(element2, NAME, name);
				setEntityReferenceAttributes(element2, entity);
				element.addContent(element2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 100, 134 })]
		protected internal AbstractXMLEntityFormatter()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 77, 148, 104, 103, 134, 109, 108, 132, 194,
			239, 69
		})]
		protected internal virtual bool getOrBuildEntitiesAndAdd(Class entityType, Element parent, string childName, Map entities, object list)
		{
			List children = parent.getChildren(childName);
			int size = children.size();
			// Stops at the first child that cannot be built and returns false, leaving the
			// entities added before it in the list, which must be a BaseList.
			for (int i = 0; i < size; i++)
			{
				Element element = (Element)children.get(i);
				object orBuildEntity = getOrBuildEntity(entityType, element, entities);
				if (orBuildEntity == null)
				{
					return false;
				}
				((BaseList)list).add(orBuildEntity);
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 51, 116, 104, 103, 134, 109, 106, 132, 194,
			239, 69
		})]
		protected internal virtual bool getOrBuildEntitiesAndAdd(Element parent, string childName, Map entities, object list)
		{
			List children = parent.getChildren(childName);
			int count = children.size();
			// Works like the typed loop, except that each child's class comes from its own
			// entityType attribute.
			for (int i = 0; i < count; i++)
			{
				Element element = (Element)children.get(i);
				object orBuildEntity = getOrBuildEntity(element, entities);
				if (orBuildEntity == null)
				{
					return false;
				}
				((BaseList)list).add(orBuildEntity);
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 32, 84, 104, 103, 134, 109, 108, 132, 207,
			226, 69
		})]
		protected internal virtual bool buildEntitiesFromAndAdd(Element parent, string childName, Class entityType, Map entities, object list)
		{
			List children = parent.getChildren(childName);
			int size = children.size();
			// Each child is built with buildEntityFrom, so it also gets its name; the first
			// failure returns false and keeps the earlier additions.
			for (int i = 0; i < size; i++)
			{
				Element element = (Element)children.get(i);
				object entity = buildEntityFrom(element, entityType, entities);
				if (entity == null)
				{
					return false;
				}
				((BaseList)list).add(entity);
			}
			return true;
		}

		[LineNumberTable(475)]
		protected internal virtual void setEntityAttributes(Element element, object entity)
		{
			// The description is kept as written; the other values are trimmed.
			Entity theEntity = (Entity)entity;
			setAttributeValue(element, NAME, theEntity.getName());
			setAttributeField(element, DESCRIPTION, theEntity.getDescription());
			setAttributeValue(element, ENTITY_GLOBAL_IDENTIFIER, theEntity.getGlobalIdentifier());
			setEntityReferenceAttributes(element, entity);
		}

		[LineNumberTable(new byte[] { 159, 5, 84, 132, 237, 73 })]
		protected internal virtual void addEntityReferences(Element element, string elementReferenceName, string name, object list)
		{
			// A null list adds nothing; each entry is referenced under the same element name and
			// name attribute.
			if (list != null)
			{
				BaseList entities = (BaseList)list;
				for (int i = 0; i < entities.size(); i++)
				{
					addEntityReference(element, elementReferenceName, name, entities.get(i));
				}
			}
		}

		public const string NAME = "name";

		public const string DESCRIPTION = "description";

		public const string UNIQUE_ID = "uniqueId";

		public const string ENTITY_TYPE = "entityType";

		/// <summary>
		/// Ends with a dot so that appending a simple class name gives the full class name.
		/// </summary>
		public const string DATA_PACKAGE = "au.edu.rmit.cs.prometheus.datamodel.jacob.";

		public const string SCENARIO_TYPE = "Scenario";

		public const string STAKEHOLDER_TYPE = "Stakeholder";

		public const string ENTITY_GLOBAL_IDENTIFIER = "globalIdentifier";

		public const string LIFETIME_ENTITY = "Lifetime";

		/// <summary>
		/// Writes the attribute when there is a value; a null value writes nothing.
		/// </summary>
		protected internal virtual void setAttributeField(Element element, string name, string value)
		{
			if (value != null)
			{
				element.setAttribute(name, value);
			}
		}

		/// <summary>
		/// The entity already built whose global identifier is this key, or null when there is
		/// none; the entities are kept under their unique ids.
		/// </summary>
		protected internal virtual object resolveReference(string key, Map entities)
		{
			// Scans the map values in the map's iteration order and returns the first Entity whose
			// global identifier equals the key, so the cost grows with the map; values that are
			// not Entity are skipped.
			if (key == null || entities == null)
			{
				return null;
			}
			for (java.util.Iterator it = entities.values().iterator(); it.hasNext(); )
			{
				object entity = it.next();
				if (entity is au.edu.rmit.cs.prometheus.datamodel.jacob.Entity && key.Equals(((au.edu.rmit.cs.prometheus.datamodel.jacob.Entity) entity).getGlobalIdentifier()))
				{
					return entity;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds a reference element whose text is the kind of the entity (what the readers compare
		/// with the XMLProcessor names), with its global identifier and, when asked, its name. A
		/// null entity adds nothing.
		/// </summary>
		protected internal virtual void setEntityReference(Element element, object entity, string entityKind, string elementName, bool withName)
		{
			if (entity == null)
			{
				return;
			}
			au.edu.rmit.cs.prometheus.datamodel.jacob.Entity theEntity = (au.edu.rmit.cs.prometheus.datamodel.jacob.Entity) entity;
			Element reference = new Element(elementName);
			if (withName)
			{
				// Values go through setAttributeField, so they are written untrimmed, unlike
				// setEntityReferenceAttributes, which trims them and also writes uniqueId and
				// entityType.
				setAttributeField(reference, NAME, theEntity.getName());
			}
			setAttributeField(reference, ENTITY_GLOBAL_IDENTIFIER, theEntity.getGlobalIdentifier());
			reference.setText(entityKind);
			element.addContent(reference);
		}

		/// <summary>
		/// Adds a reference, as setEntityReference does, for each entity of the list.
		/// </summary>
		protected internal virtual void setEntityReferences(Element element, object list, string entityKind, string elementName, bool withName)
		{
			// The list is cast and sized without a null check, so it must not be null; null
			// entries in it add nothing.
			BaseList entities = (BaseList)list;
			for (int i = 0; i < entities.size(); i++)
			{
				setEntityReference(element, entities.get(i), entityKind, elementName, withName);
			}
		}

		/// <summary>
		/// Fills a lifetime defined inline from the attributes of its element, keeping what the
		/// element does not give.
		/// </summary>
		protected internal virtual void resolveLifetime(au.edu.rmit.cs.prometheus.datamodel.jacob.Lifetime lifetime, Element element, Map entities)
		{
			if (lifetime == null || element == null)
			{
				return;
			}
			// Attributes are read raw: unlike getStringAttribute there is no trimming, and an
			// empty attribute sets an empty value.
			string value = element.getAttributeValue(ENTITY_GLOBAL_IDENTIFIER);
			if (value != null)
			{
				lifetime.setGlobalIdentifier(value);
			}
			value = element.getAttributeValue(NAME);
			if (value != null)
			{
				lifetime.setName(value);
			}
			value = element.getAttributeValue(DESCRIPTION);
			if (value != null)
			{
				lifetime.setDescription(value);
			}
		}
	}
}
