/*
 * Converts the type model (data, function, property, extended and enumeration types plus their
 * operations) to and from JDOM XML elements. Writing starts at toElement(Type), which dispatches
 * on the runtime type to a per-kind overload. Reading starts at toType(Element), which dispatches
 * on the element name to a matching toXxx reader. Both directions share
 * addListableProperties/setListableProperties for required, list, type and default-value data, and
 * instance values go through the factory's instance formatter. When an ontology is set, every
 * named type read back is resolved against it or registered in it, so equal names end up as one
 * shared object.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.formatters{	
	using Element = org.jdom.Element;
	using BooleanType = es.quatavan.welvinia.melbevan.common.model.BooleanType;
	using DataType = es.quatavan.welvinia.melbevan.common.model.DataType;
	using DataTypeElement = es.quatavan.welvinia.melbevan.common.model.DataTypeElement;
	using Describable = es.quatavan.welvinia.melbevan.common.model.Describable;
	using EnumerationType = es.quatavan.welvinia.melbevan.common.model.EnumerationType;
	using ExtendedType = es.quatavan.welvinia.melbevan.common.model.ExtendedType;
	using FloatType = es.quatavan.welvinia.melbevan.common.model.FloatType;
	using FunctionType = es.quatavan.welvinia.melbevan.common.model.FunctionType;
	using FunctionTypeArgument = es.quatavan.welvinia.melbevan.common.model.FunctionTypeArgument;
	using IdentifierType = es.quatavan.welvinia.melbevan.common.model.IdentifierType;
	using IntegerType = es.quatavan.welvinia.melbevan.common.model.IntegerType;
	using ListableType = es.quatavan.welvinia.melbevan.common.model.ListableType;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	using NamedType = es.quatavan.welvinia.melbevan.common.model.NamedType;
	using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
	using Operation = es.quatavan.welvinia.melbevan.common.model.Operation;
	using OperationArgument = es.quatavan.welvinia.melbevan.common.model.OperationArgument;
	using Operationable = es.quatavan.welvinia.melbevan.common.model.Operationable;
	using Property = es.quatavan.welvinia.melbevan.common.model.Property;
	using Propertyable = es.quatavan.welvinia.melbevan.common.model.Propertyable;
	using AgentType = es.quatavan.welvinia.melbevan.common.model.AgentType;
	using RoleType = es.quatavan.welvinia.melbevan.common.model.RoleType;
	using StringType = es.quatavan.welvinia.melbevan.common.model.StringType;
	using TimeType = es.quatavan.welvinia.melbevan.common.model.TimeType;
	using Type = es.quatavan.welvinia.melbevan.common.model.Type;
	using TypeFactory = es.quatavan.welvinia.melbevan.common.model.TypeFactory;

	/// <summary>
	/// Extends the default model formatter and uses its inherited helpers: the properties lookup
	/// used for type names and error messages, buildElement, attribute accessors, child lookups and
	/// formatterFactory.
	/// </summary>
	public class XMLTypeFormatter : DefaultXMLModelFormatter
	{
	
		/// <summary>
		/// Optional registry that type names are resolved against while reading. When it is null,
		/// every build method returns a fresh, unregistered object.
		/// </summary>
		protected internal Ontology ontology;
	
		/// <summary>
		/// Passes the factory to the base class and stores the ontology through setOntology, so a
		/// subclass that overrides setOntology also sees the value set at construction.
		/// </summary>
		public XMLTypeFormatter(Ontology ontology, XMLEIDEModelFormatterFactory formatterFactory):base(formatterFactory)
		{		
			setOntology(ontology);
		}
	
		/// <summary>
		/// Reads every PROPERTY_TYPE_TAG child of the element through toProperty and appends each
		/// result to the target's property list in document order. Other child tags are ignored. A
		/// malformed property child throws and stops the loop, and any properties already appended
		/// stay in the list.
		/// </summary>
		public virtual void  extractPropertiesFromElement(Element element, Propertyable propertyable)
		{
			java.util.List typesElements = getChildren(element, "PROPERTY_TYPE_TAG");
			int numTypesElements = typesElements.size();
			for (int i=0 ; i < numTypesElements ; i++)
			{
				Element typeElement = (Element) typesElements.get(i);
				Property property = toProperty(typeElement);
				propertyable.getProperties().add(property);
			}
		}
	
		/// <summary>
		/// Appends one PROPERTY_TYPE_TAG child per property, in list order. A null or empty list
		/// writes nothing.
		/// </summary>
		public virtual void  addPropertiesToElement(Element element, Propertyable propertiable)
		{
			java.util.List properties = propertiable.getProperties();
			if (properties != null && !properties.isEmpty())
			{
				java.util.List tmpVector = properties;
				// Holds the list's monitor during the loop so that code which also locks this list
				// cannot change it mid-iteration. The size is read inside the lock for the same
				// reason.
				lock (tmpVector)
				{
					int numProperties = properties.size();
					for (int i=0 ; i < numProperties ; i++)
					{
						Property property = (Property) properties.get(i);
						element.addContent(toElement(property));
					}
				}
			}
		}
		
		/// <summary>
		/// Serialises any supported type. The checks run in a fixed order and the first match wins,
		/// so an object that is an instance of several of these kinds is written as the earliest
		/// one.
		/// </summary>
		public virtual Element toElement(Type type)
		{
			if (type == null)
			{
				string text = properties.getValue("NULL_TYPE");
				throw new java.lang.IllegalArgumentException(text);
			}
			if (type is DataType)
				return toElement((DataType) type);
			if (type is FunctionType)
				return toElement((FunctionType) type);
			if (type is Property)
				return toElement((Property) type);
			if (type is ExtendedType)
				return toElement((ExtendedType) type);
			if (type is EnumerationType)
				return toElement((EnumerationType) type);
			// Any type not matched above becomes a basic element that carries only its kind name
			// from toName. toName throws for a type it has no name for, so an unrecognised type
			// fails here rather than producing an empty element.
			Element element = buildElement("BASIC_TYPE_TAG");
			setAttributeValue(element, "TYPE_ATTRIBUTE", toName(type));
			return element;
		}
		
		
		/// <summary>
		/// Returns true only for the six tag names this formatter can read back through
		/// toType(Element). A null element gives false instead of throwing.
		/// </summary>
		public virtual bool isTypeElement(Element element)
		{
			if (element == null)
				return false;
			return equalsElementName(element, "BASIC_TYPE_TAG") || equalsElementName(element, "DATA_TYPE_TAG") || equalsElementName(element, "FUNCTION_TYPE_TAG") || equalsElementName(element, "PROPERTY_TYPE_TAG") || equalsElementName(element, "EXTENDED_TYPE_TAG") || equalsElementName(element, "ENUMERATION_TYPE_TAG");
		}
		
		/// <summary>
		/// Reverse of toElement(Type). Composite tags go to their dedicated readers. Every other
		/// element is treated as a basic type whose kind is read from TYPE_ATTRIBUTE.
		/// </summary>
		public virtual Type toType(Element element)
		{
		    if (element == null)
		    {
				string message = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(message);
		    }
			if (equalsElementName(element, "DATA_TYPE_TAG"))
				return toDataType(element);
			if (equalsElementName(element, "FUNCTION_TYPE_TAG"))
				return toFunctionType(element);
			if (equalsElementName(element, "PROPERTY_TYPE_TAG"))
				return toProperty(element);
			if (equalsElementName(element, "EXTENDED_TYPE_TAG"))
				return toExtendedType(element);
			if (equalsElementName(element, "ENUMERATION_TYPE_TAG"))
				return toEnumerationType(element);
			// The element's own tag name is not checked on this path, so any element with a
			// TYPE_ATTRIBUTE is accepted as a basic type, and one without it throws.
			string name = getAttributeValue(element, "TYPE_ATTRIBUTE");
		    if (name == null)
		    {
				string message = properties.getValue("NO_NAME_IN_ELEMENT", new object[]{element});
				throw new java.lang.IllegalArgumentException(message);
		    }
			// Builds a fresh instance from the kind name. The ontology is not consulted here,
			// unlike buildType.
			return toType(name);
		}
		
		public virtual void setOntology(Ontology ontology)
		{
			this.ontology = ontology;
		}
		
		/// <summary>
		/// Writes the name and constructor as attributes, then adds children in this order:
		/// optional description, parent references, one DATA_TYPE_ELEMENT_TAG per member, and the
		/// operations. toDataType reads each group with its own tag filter, so the readers do not
		/// rely on this order.
		/// </summary>
		public virtual Element toElement(DataType dataType)
		{
		    if (dataType == null)
		    {
				string message = "NULL_TYPE";
				throw new java.lang.IllegalArgumentException(message);
		    }
			Element dataTypeElement = buildElement("DATA_TYPE_TAG");
			setAttributeValue(dataTypeElement, "NAME_ATTRIBUTE", dataType.getName());
			setAttributeValue(dataTypeElement, "CONSTRUCTOR_ATTRIBUTE", dataType.getConstructor());
			string description = dataType.getTextDescription();;
			if (null != description)
			{
				dataTypeElement.addContent(buildElement("DESCRIPTION_TAG", description));				
			}

			// Parents are written as bare DATA_TYPE_TAG children carrying only a name. Their
			// members and operations are not repeated here; on reading they are resolved by name
			// through buildDataType.
			addParents(dataType.getParents(), dataTypeElement);

			// The elements list is read without a null check, so a data type must return a list
			// (possibly empty) from getElements.
			java.util.List elements = dataType.getElements();
			if (!elements.isEmpty())
			{
				java.util.List tmpVector = elements;
				lock (tmpVector)
				{
					int numElements = elements.size();
					for (int k=0 ; k < numElements ; k++)
					{
						DataTypeElement element = (DataTypeElement)elements.get(k);
						Element newElement = toElement(element);
						dataTypeElement.addContent(newElement);
					}
				}
			}
			addOperationsToElement(dataTypeElement, dataType);
			return dataTypeElement;
		}
		
		/// <summary>
		/// Writes the name, an optional description, one argument element per argument, and an
		/// optional return-type element. Arguments carry no name attribute of their own, only the
		/// listable data from addListableProperties.
		/// </summary>
		public virtual Element toElement(FunctionType functionType)
		{
		    if (functionType == null)
		    {
				string message = "NULL_TYPE";
				throw new java.lang.IllegalArgumentException(message);
		    }
			Element functionTypeElement = buildElement("FUNCTION_TYPE_TAG");
			setAttributeValue(functionTypeElement, "NAME_ATTRIBUTE", functionType.getName());
			string description = functionType.getTextDescription();;
			if (null != description)
			{
				functionTypeElement.addContent(buildElement("DESCRIPTION_TAG", description));				
			}
			
			// Argument order in the list becomes child order, and toFunctionType rebuilds the list
			// in that same order, so positions survive a round trip.
			java.util.List argumentsList = functionType.getArguments();
			if (!argumentsList.isEmpty())
			{
				java.util.List tmpVector = argumentsList;
				lock (tmpVector)
				{
					int numArguments = argumentsList.size();
					for (int k=0 ; k < numArguments ; k++)
					{
						FunctionTypeArgument argument = (FunctionTypeArgument)argumentsList.get(k);
						Element argumentElement = buildElement("FUNCTION_TYPE_ARGUMENT_TAG");
						addListableProperties(argumentElement, argument);
						functionTypeElement.addContent(argumentElement);
					}
				}
			}
			// A null return type writes no RETURN_TYPE_TAG. toFunctionType then reads the missing
			// tag back as a null return type.
			Type returnType = functionType.getReturnType();
			if (returnType != null)
			{
				Element returnTypeElement = buildElement("RETURN_TYPE_TAG");
				setAttributeValue(returnTypeElement, "TYPE_ATTRIBUTE", toName(returnType));
				if (returnType is NamedType)
				{
					setAttributeValue(returnTypeElement, "NAME_ATTRIBUTE", ((NamedType) returnType).getName());
				}
				functionTypeElement.addContent(returnTypeElement);
			}
			return functionTypeElement;
		}
		
		/// <summary>
		/// Writes the property name as KEY_ATTRIBUTE, then adds the shared listable attributes and
		/// the default value. toProperty reads the same layout back.
		/// </summary>
		public virtual Element toElement(Property property)
		{
		    if (property == null)
		    {
				string message = "NULL_TYPE";
				throw new java.lang.IllegalArgumentException(message);
		    }
			Element propertyTypeElement = buildElement("PROPERTY_TYPE_TAG");
			setAttributeValue(propertyTypeElement, "KEY_ATTRIBUTE", property.getName());
			addListableProperties(propertyTypeElement, property);
			return propertyTypeElement;
		}
		
		/// <summary>
		/// Writes the constructor and name as attributes, an optional description, the listable
		/// data and the operations. toExtendedType reads each of these back from the same tags.
		/// </summary>
		public virtual Element toElement(ExtendedType extendedType)
		{
		    if (extendedType == null)
		    {
				string message = "NULL_TYPE";
				throw new java.lang.IllegalArgumentException(message);
		    }
			Element extendedTypeElement = buildElement("EXTENDED_TYPE_TAG");
			setAttributeValue(extendedTypeElement, "CONSTRUCTOR_ATTRIBUTE", extendedType.getConstructor());
			setAttributeValue(extendedTypeElement, "KEY_ATTRIBUTE", extendedType.getName());
			string description = extendedType.getTextDescription();
			if (description != null)
			{
				extendedTypeElement.addContent(buildElement("DESCRIPTION_TAG", description));				
			}
			addListableProperties(extendedTypeElement, extendedType);
			addOperationsToElement(extendedTypeElement, extendedType);
			return extendedTypeElement;
		}
		
		
		/// <summary>
		/// Stores the enumeration's name and, when present, the kind and name of its member type.
		/// Each member value is then written as a child element produced by the instance formatter.
		/// </summary>
		public virtual Element toElement(EnumerationType enumerationType)
		{
		    if (enumerationType == null)
		    {
				string message = "NULL_TYPE";
				throw new java.lang.IllegalArgumentException(message);
		    }
			Element enumerationTypeElement = buildElement("ENUMERATION_TYPE_TAG");
			setAttributeValue(enumerationTypeElement, "KEY_ATTRIBUTE", enumerationType.getName());
			// When the member type is absent, no TYPE_ATTRIBUTE is written, and toEnumerationType
			// then leaves the member type unset.
			Type elementsType = enumerationType.getType();
			if (elementsType != null)
			{
				setAttributeValue(enumerationTypeElement, "TYPE_ATTRIBUTE", toName(elementsType));
				if (elementsType is NamedType) 
				{			
					string typeName = ((NamedType) elementsType).getName();
					if (typeName != null)
					{	
						setAttributeValue(enumerationTypeElement, "NAME_ATTRIBUTE", typeName);						
					}
				}
			}
			string description = enumerationType.getTextDescription();
			if (description != null)
			{
				enumerationTypeElement.addContent(buildElement("DESCRIPTION_TAG", description));				
			}
			// Unlike the other list loops in this class, this loop does not lock the list while it
			// iterates over it.
			java.util.List elementsList = enumerationType.getElements();
			if (!elementsList.isEmpty())
			{
				XMLInstanceFormatter instanceFormatter = formatterFactory.getXMLInstanceFormatter();
				int numElements = elementsList.size();
				for (int i = 0; i < numElements; i++)
				{
					System.Object element = elementsList.get(i);
					enumerationTypeElement.addContent(instanceFormatter.toElement(element));
				}
			}
			return enumerationTypeElement;
		}

		/// <summary>
		/// Maps a type object to its kind name through the properties lookup. Checks run in order
		/// and the first match wins, so a subclass is named after the earliest listed type it is an
		/// instance of. A null or unlisted type throws UNKNOWN_NAME_OF_TYPE. toType(string) is the
		/// inverse of this method.
		/// </summary>
		public virtual string toName(Type type)
		{
			if (type is AgentType)
				return properties.getValue("AGENT_TYPE");
			if (type is RoleType)
				return properties.getValue("ROLE_TYPE");
			if (type is IdentifierType)
				return properties.getValue("IDENTIFIER_TYPE");
			if (type is StringType)
				return properties.getValue("STRING_TYPE");
			if (type is TimeType)
				return properties.getValue("TIME_TYPE");
			if (type is IntegerType)
				return properties.getValue("INTEGER_TYPE");
			if (type is FloatType)
				return properties.getValue("FLOAT_TYPE");
			if (type is BooleanType)
				return properties.getValue("BOOLEAN_TYPE");
			if (type is DataType)
				return properties.getValue("DATA_TYPE");
			if (type is DataTypeElement)
				return properties.getValue("DATA_TYPE_ELEMENT");
			if (type is FunctionType)
				return properties.getValue("FUNCTION_TYPE");
			if (type is FunctionTypeArgument)
				return properties.getValue("FUNCTION_TYPE_ARGUMENT");
			if (type is ExtendedType)
				return properties.getValue("EXTENDED_TYPE");
			if (type is Property)
				return properties.getValue("PROPERTY_TYPE");
			if (type is EnumerationType)
				return properties.getValue("ENUMERATION_TYPE");
			string message = properties.getValue("UNKNOWN_NAME_OF_TYPE", new object[]{type});
			throw new java.lang.IllegalArgumentException(message);
		}
		
		/// <summary>
		/// Rejects null input and any tag other than DATA_TYPE_TAG. It then resolves or creates the
		/// named type and fills in its constructor, description, parents, members and operations.
		/// </summary>
		public virtual DataType toDataType(Element element)
		{
		    if (element == null)
		    {
				string message = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(message);
		    }
			if (!equalsElementName(element, "DATA_TYPE_TAG"))
			{
				string message = properties.getValue("UNEXPECTED_DATA_TYPE", new object[]{element});
				throw new java.lang.IllegalArgumentException(message);
			}
			string name = getAttributeValue(element, "NAME_ATTRIBUTE");
			// With an ontology set, this may return an instance that already exists in it. The
			// parents, members and operations read below are then appended to that shared object
			// rather than to a fresh one.
			DataType dataType = buildDataType(name);
			string constructor = getAttributeValue(element, "CONSTRUCTOR_ATTRIBUTE");
			if (constructor != null)
			{
				dataType.setConstructor(constructor);
			}
			string description = getChildTextTrim(element, "DESCRIPTION_TAG");
			if (description != null)
			{
				dataType.setTextDescription(description);
			}
			// Each parent child is read recursively through toDataType. A bare parent reference
			// (name only) therefore resolves to the ontology's existing type of that name, or
			// becomes a new empty type registered under that name.
			java.util.List parentElements = getChildren(element, "DATA_TYPE_TAG");
			int numParentsElements = parentElements.size();
			for (int k = 0; k < numParentsElements; k++)
			{
				Element parentElement = (Element) parentElements.get(k);
				DataType parent = toDataType(parentElement);
				dataType.addParent(parent);
			}
			// Each member's name comes from KEY_ATTRIBUTE and the rest from setListableProperties.
			// Members are appended in document order.
			java.util.List dataTypeElements = getChildren(element, "DATA_TYPE_ELEMENT_TAG");
			numParentsElements = dataTypeElements.size();
			for (int k = 0; k < numParentsElements; k++)
			{
				Element dataTypeElement = (Element) dataTypeElements.get(k);
				DataTypeElement newDataTypeElement = getTypeFactory().buildDataTypeElement();
				string key = getAttributeValue(dataTypeElement, "KEY_ATTRIBUTE");
				newDataTypeElement.setName(key);
				setListableProperties(newDataTypeElement, dataTypeElement);
				dataType.getElements().add(newDataTypeElement);
			}
			// Extract Operations
			extractOperationsFromElement(element, dataType);
			return dataType;
		}
		
		/// <summary>
		/// Reads the name, description, arguments and return type. The argument list is rebuilt by
		/// appending to whatever the resolved FunctionType already holds.
		/// </summary>
		public virtual FunctionType toFunctionType(Element element)
		{
		    if (element == null)
		    {
				string message = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(message);
		    }
			if (!equalsElementName(element, "FUNCTION_TYPE_TAG"))
			{
				string message = properties.getValue("UNEXPECTED_FUNCTION_TYPE", new object[]{element});
				throw new java.lang.IllegalArgumentException(message);
			}
			string name = getAttributeValue(element, "NAME_ATTRIBUTE");
			FunctionType functionType = buildFunctionType(name);
			string description = getChildTextTrim(element, "DESCRIPTION_TAG");
			if (description != null)
			{
				functionType.setTextDescription(description);
			}
			java.util.List argumentsElements = getChildren(element, "FUNCTION_TYPE_ARGUMENT_TAG");
			int numArgumentsElements = argumentsElements.size();
			for (int k = 0; k < numArgumentsElements; k++)
			{
				Element argumentElement = (Element) argumentsElements.get(k);
				FunctionTypeArgument argument = getTypeFactory().buildFunctionTypeArgument();
				setListableProperties(argument, argumentElement);
				functionType.getArguments().add(argument);
			}
			// The return type is set to null both when the tag is missing and when it has no
			// TYPE_ATTRIBUTE. Any previous return type on a shared ontology instance is therefore
			// cleared.
			Element returnElement = getChild(element, "RETURN_TYPE_TAG");
			if (returnElement != null)
			{
				string typeName = getAttributeValue(returnElement, "TYPE_ATTRIBUTE");
				if(typeName != null)
				{
					name = getAttributeValue(returnElement, "NAME_ATTRIBUTE");
					functionType.setReturnType(buildType(typeName, name));
				}
				else
				{
					functionType.setReturnType(null);
				}
			}
			else
			{
				functionType.setReturnType(null);
			}
			return functionType;
		}
		
		/// <summary>
		/// Always builds a new Property from the factory; the ontology is never consulted here. The
		/// property name comes from KEY_ATTRIBUTE and everything else comes from
		/// setListableProperties.
		/// </summary>
		public virtual Property toProperty(Element element)
		{
		    if (element == null)
		    {
				string message = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(message);
		    }
			if (!equalsElementName(element, "PROPERTY_TYPE_TAG"))
			{
				string message = properties.getValue("UNEXPECTED_PROPERTY", new object[]{element});
				throw new java.lang.IllegalArgumentException(message);
			}
			Property newProperty = getTypeFactory().buildProperty();
			newProperty.setName(getAttributeValue(element, "KEY_ATTRIBUTE"));
			setListableProperties(newProperty, element);
			return newProperty;
		}
		
		/// <summary>
		/// Resolves or creates the named extended type, sets the constructor and description only
		/// when they are present, then reads the listable data and appends the operations.
		/// </summary>
		public virtual ExtendedType toExtendedType(Element element)
		{
		    if (element == null)
		    {
				string message = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(message);
		    }
			if (!equalsElementName(element, "EXTENDED_TYPE_TAG"))
			{
				string message = properties.getValue("UNEXPECTED_EXTENDED_TYPE", new object[]{element});
				throw new java.lang.IllegalArgumentException(message);
			}
			string name = getAttributeValue(element, "KEY_ATTRIBUTE");
			ExtendedType extendedType = buildExtendedType(name);
			string constructor = getAttributeValue(element, "CONSTRUCTOR_ATTRIBUTE");
			if (constructor != null)
			{
				extendedType.setConstructor(constructor);
			}
			string description = getChildTextTrim(element, "DESCRIPTION_TAG");
			if (description != null)
			{
				extendedType.setTextDescription(description);
			}
			setListableProperties(extendedType, element);
			extractOperationsFromElement(element, extendedType);
			return extendedType;
		}
		
		
		/// <summary>
		/// Resolves or creates the named enumeration, then sets the description and member type
		/// when present. Every child that the instance formatter recognises as an instance is
		/// converted and appended as a member.
		/// </summary>
		public virtual EnumerationType toEnumerationType(Element element)
		{
		    if (element == null)
		    {
				string message = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(message);
		    }
			if (!equalsElementName(element, "ENUMERATION_TYPE_TAG"))
			{
				string message = properties.getValue("UNEXPECTED_ENUMERATION_TYPE", new object[]{element});
				throw new java.lang.IllegalArgumentException(message);
			}
			string name = getAttributeValue(element, "KEY_ATTRIBUTE");
			EnumerationType enumerationType = buildEnumerationType(name);
			string description = getChildTextTrim(element, "DESCRIPTION_TAG");
			if (description != null)
			{
				enumerationType.setTextDescription(description);
			}
			// The member type goes through buildType. With an ontology set, a NAME_ATTRIBUTE
			// therefore resolves to, or registers, a named type in it.
			string typeName = getAttributeValue(element, "TYPE_ATTRIBUTE");
			if (typeName != null)
			{
				name = getAttributeValue(element, "NAME_ATTRIBUTE");
				enumerationType.setType(buildType(typeName, name));
			}
			XMLInstanceFormatter instanceFormatter = formatterFactory.getXMLInstanceFormatter();
			// The code scans all children rather than a single tag. Description and other
			// non-instance children are skipped by the isInstanceElement test, and member order
			// follows document order.
			java.util.List elements = element.getChildren();
			int numChildren = elements.size();
			for (int h = 0; h < numChildren; h++)
			{
				Element childrenElement = (Element) elements.get(h);
				if (instanceFormatter.isInstanceElement(childrenElement))
				{
					System.Object childInstance = instanceFormatter.toInstance(childrenElement);
					enumerationType.getElements().add(childInstance);
				}
			}
			return enumerationType;
		}
		
		/// <summary>
		/// Inverse of toName. It builds a fresh, unnamed instance of the kind whose configured name
		/// equals the argument, ignoring case with ordinal rules, and the first match wins. An
		/// unmatched name throws UNKNOWN_TYPE_OF_NAME.
		/// </summary>
		public virtual Type toType(string name)
		{
			if (string.Equals(properties.getValue("AGENT_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildAgentType();
			if (string.Equals(properties.getValue("ROLE_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildRoleType();
			if (string.Equals(properties.getValue("IDENTIFIER_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildIdentifierType();
			if (string.Equals(properties.getValue("STRING_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildStringType();
			if (string.Equals(properties.getValue("TIME_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildTimeType();
			if (string.Equals(properties.getValue("INTEGER_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildIntegerType();
			if (string.Equals(properties.getValue("FLOAT_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildFloatType();
			if (string.Equals(properties.getValue("BOOLEAN_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildBooleanType();
			if (string.Equals(properties.getValue("DATA_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildDataType();
			if (string.Equals(properties.getValue("DATA_TYPE_ELEMENT"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildDataTypeElement();
			if (string.Equals(properties.getValue("FUNCTION_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildFunctionType();
			if (string.Equals(properties.getValue("FUNCTION_TYPE_ARGUMENT"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildFunctionTypeArgument();
			if (string.Equals(properties.getValue("EXTENDED_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildExtendedType();
			if (string.Equals(properties.getValue("PROPERTY_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildProperty();
			if (string.Equals(properties.getValue("ENUMERATION_TYPE"), name, StringComparison.OrdinalIgnoreCase))
				return getTypeFactory().buildEnumerationType();
			string message = properties.getValue("UNKNOWN_TYPE_OF_NAME", new object[]{name});
			throw new java.lang.IllegalArgumentException(message);
		}

		/// <summary>
		/// Fetches the type factory through the formatter factory on every call rather than caching
		/// it, so a change in the factory chain is picked up by the next call.
		/// </summary>
		protected internal virtual TypeFactory getTypeFactory()
		{
			return formatterFactory.getFactories().getTypeFactory();
		}
		
		/// <summary>
		/// Appends one DATA_TYPE_TAG child per parent, carrying only the parent's name when that
		/// name is non-null, and returns the same element it was given. Every parent must be a
		/// DataType, or the cast throws.
		/// </summary>
		protected internal virtual Element addParents(java.util.List parents, Element element)
		{
			if (!parents.isEmpty())
			{
				java.util.List tmpVector = parents;
				lock (tmpVector)
				{
					int numParents = parents.size();
					for (int k = 0; k < numParents; k++)
					{
						DataType parent = (DataType) parents.get(k);
						Element parentElement = buildElement("DATA_TYPE_TAG");
						string name = parent.getName();
						if (name != null)
						{
							setAttributeValue(parentElement, "NAME_ATTRIBUTE", name);
						}
						element.addContent(parentElement);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Writes a data type member as DATA_TYPE_ELEMENT_TAG with its name as KEY_ATTRIBUTE plus
		/// the listable data. toDataType reads this same shape back.
		/// </summary>
		public virtual Element toElement(DataTypeElement dataTypeElement)
		{
			if (dataTypeElement == null)
			{
				string message = "NULL_TYPE";
				throw new java.lang.IllegalArgumentException(message);
			}
			Element dataTypeElementElement = buildElement("DATA_TYPE_ELEMENT_TAG");
			setAttributeValue(dataTypeElementElement, "KEY_ATTRIBUTE", dataTypeElement.getName());
			addListableProperties(dataTypeElementElement, dataTypeElement);
			return dataTypeElementElement;
		}
		
		/// <summary>
		/// Appends one OPERATION_TAG child per operation, in list order. A null or empty operation
		/// list writes nothing.
		/// </summary>
		public virtual void addOperationsToElement(Element element, Operationable propertiable)
		{
			java.util.List operations = propertiable.getOperations();
			if (operations != null && !operations.isEmpty())
			{
				java.util.List tmpVector = operations;
				lock (tmpVector)
				{
					int numOperations = operations.size();
					for (int i = 0; i < numOperations; i++)
					{
						Operation operation = (Operation) operations.get(i);
						element.addContent(toElement(operation));
					}
				}
			}
		}
		
		/// <summary>
		/// Shared writer for anything listable. It writes the required and list flags as the
		/// strings "true" or "false", then the member type's kind and optional name. It always ends
		/// with a DEFAULT_VALUE_TAG that wraps exactly one element from the instance formatter,
		/// which is the shape setListableProperties requires.
		/// </summary>
		protected internal virtual void addListableProperties(Element element, ListableType listable)
		{
			setAttributeValue(element, "IS_REQUIRED_ATTRIBUTE", java.lang.Boolean.toString(listable.isRequired()));
			setAttributeValue(element, "IS_LIST_ATTRIBUTE", java.lang.Boolean.toString(listable.isList()));
			Type type = listable.getType();
			if (type != null)
			{
				setAttributeValue(element, "TYPE_ATTRIBUTE", toName(type));
				if (type is NamedType)
				{				
					string name = ((NamedType) type).getName();
					if (name != null)
					{	
						setAttributeValue(element, "NAME_ATTRIBUTE", name);						
					}
				}
			}
			// The default value is passed to the instance formatter without a null check, so how
			// an absent default is written depends on that formatter.
			System.Object defaultValue = listable.getDefaultValue();
			Element valueElement = formatterFactory.getXMLInstanceFormatter().toElement(defaultValue);
			Element defaultValueElement = buildElement("DEFAULT_VALUE_TAG");
			defaultValueElement.addContent(valueElement);
			element.addContent(defaultValueElement);
		}
		
		/// <summary>
		/// Reverse of addListableProperties. The flags and member type are read first, then the
		/// default value is read when a DEFAULT_VALUE_TAG is present.
		/// </summary>
		protected internal virtual void setListableProperties(ListableType listable, Element element)
		{
			// Java parseBoolean yields true only for "true" in any letter case. A missing
			// attribute or any other text reads as false.
			bool required = java.lang.Boolean.parseBoolean(getAttributeValue(element, "IS_REQUIRED_ATTRIBUTE"));
			listable.setRequired(required);
			bool list = java.lang.Boolean.parseBoolean(getAttributeValue(element, "IS_LIST_ATTRIBUTE"));
			listable.setList(list);
            string typeName = getAttributeValue(element, "TYPE_ATTRIBUTE");
            if (typeName != null)
            {
			    string name = getAttributeValue(element, "NAME_ATTRIBUTE");
			    listable.setType(buildType(typeName, name));
            }
			// A missing DEFAULT_VALUE_TAG leaves the listable's current default untouched. If
			// present, the tag must have exactly one child element.
			Element defaultValueElement = getChild(element, "DEFAULT_VALUE_TAG");
			if (defaultValueElement != null)
			{
				// Zero or two or more children both throw. For example, a tag holding two value
				// elements is rejected rather than keeping just the first.
				if (defaultValueElement.getChildren().size() != 1)
				{
					string message = properties.getValue("UNEXPECTED_DEFAULT_VALUE_CHILDREN", new object[]{defaultValueElement.getChildren()});
					throw new java.lang.IllegalArgumentException(message);
				}
				Element valueElement = (Element) defaultValueElement.getChildren().get(0);
				System.Object defaultValue = formatterFactory.getXMLInstanceFormatter().toInstance(valueElement);
				listable.setDefaultValue(defaultValue);
			}
		}
		
		/// <summary>
		/// Converts every OPERATION_TAG child through toOperation and appends it, in document
		/// order. Existing operations are kept, so reading into a shared instance adds to its list.
		/// </summary>
		public virtual void extractOperationsFromElement(Element element, Operationable operationable)
		{
			java.util.List operationsElements = getChildren(element, "OPERATION_TAG");
			int numOperationsElements = operationsElements.size();
			for (int i = 0; i < numOperationsElements; i++)
			{
				Element operationElement = (Element) operationsElements.get(i);
				Operation operation = toOperation(operationElement);
				operationable.getOperations().add(operation);
			}
		}
		
		/// <summary>
		/// Resolves a member type from its kind name and optional type name. An ontology entry with
		/// that name wins over the kind. Otherwise a fresh instance of the kind is built, named,
		/// and registered if the ontology lacks that name.
		/// </summary>
		protected internal virtual Type buildType(string typeName, string name)
		{
			System.Object type = null;
			if (ontology != null)
			{
				// The found type is used as is, and typeName is not compared with its actual kind.
				type = ontology.getTypeByName(name);
			}
			if (type == null)
			{		
			    type = toType(typeName);
			}
			// Example: kind DataType with name "Point" and no ontology entry. toType builds an
			// empty DataType, it is named "Point", and addType registers it. A later reference to
			// "Point" then returns that same instance.
			if (type is NamedType)
			{
				((NamedType) type).setName(name);
				// A failed registration throws NO_ADD_NEW_TYPE rather than returning an
				// unregistered type.
				if (ontology != null && !(ontology.isDefined(name)))
				{
					if (!ontology.addType((NamedType) type))
			        {
						string message = properties.getValue("NO_ADD_NEW_TYPE", new object[]{type});
						throw new java.lang.IllegalArgumentException(message);
			        }
				}
			}
			else
			{
			    // A name on a kind that cannot carry one, such as a basic type, is rejected. With
			    // no name, the unnamed basic instance is returned.
			    if (name != null)
			    {
					string message = properties.getValue("NO_NAMED_TYPE", new object[]{name, type});
					throw new java.lang.IllegalArgumentException(message);
			    }
			}
			return (Type) type;
		}
		
		/// <summary>
		/// With an ontology, returns the existing type when the name already maps to a DataType.
		/// Otherwise it creates and registers a new DataType, and a failed addType throws. Without
		/// an ontology, each call returns a new object.
		/// </summary>
		protected internal virtual DataType buildDataType(string name)
		{
			if (ontology != null)
			{
				NamedType type = ontology.getTypeByName(name);
				if (type is DataType)
				{
					return (DataType) type;
				}
				DataType dataType = getTypeFactory().buildDataType(name);
				if (!ontology.addType(dataType))
				{
					string message = properties.getValue("NO_ADD_NEW_DATA_TYPE", new object[]{name});
					throw new java.lang.IllegalArgumentException(message);
				}
				return dataType;
			}
			else
				return getTypeFactory().buildDataType(name);
		}
		
		/// <summary>
		/// Same resolve-or-register rule as buildDataType, applied to function types. A name
		/// already bound to a different kind is not reused, and a new function type is offered to
		/// addType instead.
		/// </summary>
		protected internal virtual FunctionType buildFunctionType(string name)
		{
			if (ontology != null)
			{
				NamedType type = ontology.getTypeByName(name);
				if (type is FunctionType)
				{
					return (FunctionType) type;
				}
				FunctionType functionType = getTypeFactory().buildFunctionType(name);
				if (!ontology.addType(functionType))
				{
					string message = properties.getValue("NO_ADD_NEW_FUNCTION_TYPE", new object[]{name});
					throw new java.lang.IllegalArgumentException(message);
				}
				return functionType;
			}
			else
				return getTypeFactory().buildFunctionType(name);
		}
		
		/// <summary>
		/// Same resolve-or-register rule, applied to extended types. A new extended type is created
		/// with the given name and a null second factory argument.
		/// </summary>
		protected internal virtual ExtendedType buildExtendedType(string name)
		{
			if (ontology != null)
			{
				NamedType type = ontology.getTypeByName(name);
				if (type is ExtendedType)
				{
					return (ExtendedType) type;
				}
				ExtendedType extendedType;
			    extendedType = getTypeFactory().buildExtendedType(name, null);
			    if (!ontology.addType(extendedType))
	            {
					string message = properties.getValue("NO_ADD_NEW_EXTENDED_TYPE", new object[]{name});
					throw new java.lang.IllegalArgumentException(message);
	            }
				return extendedType;
			}
			else
                return getTypeFactory().buildExtendedType(name, null);
		}
		
		/// <summary>
		/// Same resolve-or-register rule, applied to enumeration types. A new enumeration is
		/// created with the given name and a null second factory argument; toEnumerationType sets
		/// the member type afterwards.
		/// </summary>
		protected internal virtual EnumerationType buildEnumerationType(string name)
		{
			if (ontology != null)
			{
				NamedType type = ontology.getTypeByName(name);
				if (type is EnumerationType)
				{
					return (EnumerationType) type;
				}
				EnumerationType enumerationType;
			    enumerationType = getTypeFactory().buildEnumerationType(name, null);
			    if (!ontology.addType(enumerationType))
	            {
					string message = properties.getValue("NO_ADD_NEW_ENUMERATION_TYPE", new object[]{name});
					throw new java.lang.IllegalArgumentException(message);
	            }
				return enumerationType;
			}
			else
                return getTypeFactory().buildEnumerationType(name, null);
		}
		
		
		/// <summary>
		/// Writes an operation argument as OPERATION_ARGUMENT_TAG with its name as KEY_ATTRIBUTE
		/// plus the listable data. toOperation reads it back with setListableProperties.
		/// </summary>
		public virtual Element toElement(OperationArgument operationArgument)
		{
			if (operationArgument == null)
			{
				string message = "NULL_TYPE";
				throw new java.lang.IllegalArgumentException(message);
			}
			Element newElement = buildElement("OPERATION_ARGUMENT_TAG");
			setAttributeValue(newElement, "KEY_ATTRIBUTE", operationArgument.getName());
			addListableProperties(newElement, operationArgument);
			return newElement;
		}
		
		/// <summary>
		/// Writes the name, an optional description, one argument element per argument, and one
		/// ACTION_TAG per action. The argument and action lists must be non-null.
		/// </summary>
		public virtual Element toElement(Operation operation)
		{
		    if (operation == null)
		    {
				string message = "NULL_TYPE";
				throw new java.lang.IllegalArgumentException(message);
		    }
			Element operationElement = buildElement("OPERATION_TAG");
			setAttributeValue(operationElement, "NAME_ATTRIBUTE", operation.getName());
			string description = operation.getTextDescription();;
			if (null != description)
			{
				operationElement.addContent(buildElement("DESCRIPTION_TAG", description));				
			}
			
			java.util.List argumentsList = operation.getArguments();
			if (!argumentsList.isEmpty())
			{
				java.util.List tmpVector = argumentsList;
				lock (tmpVector)
				{
					int numArguments = argumentsList.size();
					for (int k=0 ; k < numArguments ; k++)
					{
						OperationArgument argument = (OperationArgument)argumentsList.get(k);
						operationElement.addContent(toElement(argument));
					}
				}
			}
			
			// Each action is cast to string, and null entries are skipped. A list containing null
			// therefore reads back shorter.
			java.util.List actionsList = operation.getActions();
			if (!actionsList.isEmpty())
			{
				java.util.List tmpVector = actionsList;
				lock (tmpVector)
				{
					int numActions = actionsList.size();
					for (int k=0 ; k < numActions ; k++)
					{
						string action = (string)actionsList.get(k);
						Element actionElement;
						if(action != null)						
						{
							actionElement = buildElement("ACTION_TAG", action);
							operationElement.addContent(actionElement);
						}
					}
				}
			}
			return operationElement;
		}

		/// <summary>
		/// Always builds a new Operation. Unlike the other readers, it assigns the description even
		/// when the tag is missing.
		/// </summary>
		public virtual Operation toOperation(Element element)
		{
		    if (element == null)
		    {
				string message = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(message);
		    }
			if (!equalsElementName(element, "OPERATION_TAG"))
			{
				string message = properties.getValue("UNEXPECTED_OPERATION", new object[]{element});
				throw new java.lang.IllegalArgumentException(message);
			}
			Operation newOperation = getTypeFactory().buildOperation();
			newOperation.setName(getAttributeValue(element, "NAME_ATTRIBUTE"));
			// When no DESCRIPTION_TAG exists, this passes the helper's result for a missing child
			// straight to setTextDescription, with no null guard.
			newOperation.setTextDescription(getChildTextTrim(element, "DESCRIPTION_TAG"));
			
			java.util.List argumentsElements = getChildren(element, "OPERATION_ARGUMENT_TAG");
			int numArgumentsElements = argumentsElements.size();
			for (int i = 0; i < numArgumentsElements; i++)
			{
				Element argumentElement = (Element) argumentsElements.get(i);
				OperationArgument operationArgument = getTypeFactory().buildOperationArgument();
				string key = getAttributeValue(argumentElement, "KEY_ATTRIBUTE");
				operationArgument.setName(key);
				setListableProperties(operationArgument, argumentElement);
				newOperation.getArguments().add(operationArgument);
			}
			
			// Action text is trimmed by JDOM getTextTrim before being stored, so surrounding
			// whitespace written by toElement(Operation) does not survive a round trip.
			java.util.List actionsElements = getChildren(element, "ACTION_TAG");
			int numActionsElements = actionsElements.size();
			for (int i = 0; i < numActionsElements; i++)
			{
				Element actionElement = (Element) actionsElements.get(i);
				string actionValue = actionElement.getTextTrim();
				if (actionValue != null)
					newOperation.getActions().add(actionValue);
			}
			return newOperation;
		}

		/// <summary>
		/// Returns the ontology used for name resolution, which may be null.
		/// </summary>
		public virtual Ontology getOntology()
		{
			return ontology;
		}
	}
}
