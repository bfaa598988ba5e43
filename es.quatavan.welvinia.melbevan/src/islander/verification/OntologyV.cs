/*
 * Verifies an ontology: after the base component checks, it walks the ontology's type list twice,
 * once for data types and once for function types, and turns each broken rule into an OntologyVM
 * with a numeric code (502 to 509) and the names involved. checkDataTypes and checkFunctions call
 * small rule methods that each return either one message or null, and only the non-null results
 * are collected. All checks read the ontology by casting myElement to Ontology, so the verified
 * element must be an Ontology before verify runs. Type lists are locked while they are scanned,
 * and the duplicate-name rules lock the same list again from inside that scan.
 */
using System;
using EIComponent = es.quatavan.welvinia.melbevan.common.model.EIComponent;
using Type = es.quatavan.welvinia.melbevan.common.model.Type;
using DataType = es.quatavan.welvinia.melbevan.common.model.DataType;
using NamedType = es.quatavan.welvinia.melbevan.common.model.NamedType;
using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
using ElectronicInstitution = es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution;
namespace es.quatavan.welvinia.melbevan.islander.verification
{
	
	public class OntologyV:EIComponentVerification
	{
		public OntologyV(Ontology element):base(element)
		{
		}
		public OntologyV(Ontology element, ElectronicInstitution eInstitution):base(element, eInstitution)
		{
		}
		/// <summary>
		/// Messages are appended in a fixed order: base checks first, then every data-type message,
		/// then every function message.
		/// </summary>
		public override void  verify(java.util.List messages)
		{
			base.verify(messages);
			messages.addAll(checkDataTypes());
			messages.addAll(checkFunctions());
		}
		/// <summary>
		/// Replaces the verified element; both check methods later cast it to Ontology, so another
		/// element type would make them throw.
		/// </summary>
		public virtual void  setOntology(Ontology ontology)
		{
			setElement(ontology);
		}
		
		/// <summary> Checks data types</summary>
		public virtual java.util.List checkDataTypes()
		{
			java.util.ArrayList messages = new java.util.ArrayList();
			Ontology ontology = (Ontology) myElement;
			
			java.util.List types = ontology.getTypes();
			// Held for the whole scan; noDuplicatedDatatype locks the same list again, which does
			// not block because a thread may re-enter a monitor it already owns.
			lock (types)
			{
				for (int i = 0; i < types.size(); i++)
				{
					System.Object element = types.get(i);
					// Function types and any other entries are skipped here; checkFunctions
					// handles the functions.
					if (element is DataType)
					{
						DataType dataType = (DataType) element;
						
						OntologyVM msg;
						msg = noDuplicatedDatatype(ontology, dataType);
						if (msg != null)
							messages.add(msg);
						
						msg = noBasicTypeRedefinition(ontology, dataType);
						if (msg != null)
							messages.add(msg);
						
						// All three attribute rules run for every key, so one attribute can
						// produce several messages; for example, a named type with a null name
						// yields both 504 and 505.
						System.String[] keys = dataType.getKeys();
						for (int k = 0; k < keys.Length; k++)
						{
							es.quatavan.welvinia.melbevan.common.model.DataTypeElement attribute = dataType.getElement(keys[k]);
							
							msg = definedAttributeType(ontology, dataType, attribute);
							if (msg != null)
								messages.add(msg);
							
							msg = existingAttributeType(ontology, dataType, attribute);
							if (msg != null)
								messages.add(msg);
							
							msg = sameDatatypeAllowsVoid(ontology, dataType, attribute);
							if (msg != null)
								messages.add(msg);
						}
					}
				}
			}
			return messages;
		}
		/// <summary> Checks functions</summary>
		public virtual java.util.List checkFunctions()
		{
			java.util.ArrayList messages = new java.util.ArrayList();
			Ontology ontology = (Ontology) myElement;
			
			java.util.List types = ontology.getTypes();
			lock (types)
			{
				for (int i = 0; i < types.size(); i++)
				{
					System.Object element = types.get(i);
					if (element is es.quatavan.welvinia.melbevan.common.model.FunctionType)
					{
						es.quatavan.welvinia.melbevan.common.model.FunctionType function = (es.quatavan.welvinia.melbevan.common.model.FunctionType) element;
						
						OntologyVM msg;
						msg = noDuplicatedFunction(ontology, function);
						if (msg != null)
							messages.add(msg);
						
						
						java.util.List arguments = function.getArguments();
						// Locked separately from the enclosing type list; every entry must be a
						// FunctionTypeArgument or the cast throws.
						lock (arguments)
						{
							for (int j = 0; j < arguments.size(); j++)
							{
								es.quatavan.welvinia.melbevan.common.model.FunctionTypeArgument argument = (es.quatavan.welvinia.melbevan.common.model.FunctionTypeArgument) arguments.get(j);
								
								msg = definedParamType(ontology, function, argument);
								if (msg != null)
									messages.add(msg);
								
								msg = existingParamType(ontology, function, argument);
								if (msg != null)
									messages.add(msg);
							}
						}
					}
				}
			}
			return messages;
		}
		
		/// <summary> [CODE:502] The data type name is not used by other data type.</summary>
		public virtual OntologyVM noDuplicatedDatatype(Ontology ontology, DataType dataType)
		{
			
			java.util.List types = ontology.getTypes();
			lock (types)
			{
				for (int i = 0; i < types.size(); i++)
				{
					// Every entry is cast to NamedType, functions included, so a data type that
					// shares a function's name is reported as well.
					es.quatavan.welvinia.melbevan.common.model.NamedType thisType = (es.quatavan.welvinia.melbevan.common.model.NamedType) types.get(i);
					// Reference inequality skips the data type itself, and the name test matches
					// two null names as well as equal strings. Because every data type runs this
					// check, two data types both named Point each get one 502 message; the loop
					// returns at the first clash, so a type gets at most one.
					if (thisType != dataType && (thisType.getName() == dataType.getName() || (thisType.getName() != null && thisType.getName().Equals(dataType.getName()))))
					{
						OntologyVM msg = new OntologyVM(ontology.getName(), 2, 502);
						msg.setComponent(dataType.getName());
						msg.setDataType(dataType.getName());
						return msg;
					}
				}
			}
			
			return null;
		}
		/// <summary> [CODE:509] The type 'Agent','Boolean','Float','Identifier','Integer','Int','Role','Time','String' is used as a data type.</summary>
		public virtual OntologyVM noBasicTypeRedefinition(Ontology ontology, DataType dataType)
		{
			System.String typeName = dataType.getName();
			// Comparison ignores case, so "STRING" or "Int" also triggers 509; a null name is
			// unequal to every literal and passes.
			if (System.String.Compare("agent", typeName, System.StringComparison.OrdinalIgnoreCase) == 0 || System.String.Compare("boolean", typeName, System.StringComparison.OrdinalIgnoreCase) == 0 || System.String.Compare("float", typeName, System.StringComparison.OrdinalIgnoreCase) == 0 || System.String.Compare("identifier", typeName, System.StringComparison.OrdinalIgnoreCase) == 0 || System.String.Compare("integer", typeName, System.StringComparison.OrdinalIgnoreCase) == 0 || System.String.Compare("int", typeName, System.StringComparison.OrdinalIgnoreCase) == 0 || System.String.Compare("role", typeName, System.StringComparison.OrdinalIgnoreCase) == 0 || System.String.Compare("time", typeName, System.StringComparison.OrdinalIgnoreCase) == 0 || System.String.Compare("string", typeName, System.StringComparison.OrdinalIgnoreCase) == 0)
			{
				OntologyVM msg = new OntologyVM(ontology.getName(), 2, 509);
				msg.setComponent(dataType.getName());
				msg.setDataType(dataType.getName());
				return msg;
			}
			return null;
		}
		/// <summary> [CODE:504] Defined type for attribute</summary>
		public virtual OntologyVM definedAttributeType(Ontology ontology, DataType dataType, es.quatavan.welvinia.melbevan.common.model.DataTypeElement attribute)
		{
			if (attribute != null)
			{
				Type atype = attribute.getType();
				// 504 covers a missing type or a named type without a name; any other kind of type
				// passes this check.
				if (atype == null || (atype is NamedType && ((NamedType) atype).getName() == null))
				{
					OntologyVM msg = new OntologyVM(ontology.getName(), 2, 504);
					msg.setComponent(dataType.getName());
					msg.setAttribute(attribute.getName());
					return msg;
				}
			}
			return null;
		}
		/// <summary> [CODE:505] Existing type for attribute</summary>
		public virtual OntologyVM existingAttributeType(Ontology ontology, DataType dataType, es.quatavan.welvinia.melbevan.common.model.DataTypeElement attribute)
		{
			if (attribute != null)
			{
				Type atype = attribute.getType();
				// A null type is not a NamedType, so it is reported only by 504; other non-named
				// kinds pass both attribute type checks.
				if (atype is NamedType)
				{
					NamedType ntype = (NamedType) atype;
					// A null name is reported here too, overlapping 504; otherwise the name must
					// be one that ontology.isDefined accepts.
					if (ntype.getName() == null || !ontology.isDefined(ntype.getName()))
					{
						OntologyVM msg = new OntologyVM(ontology.getName(), 2, 505);
						msg.setComponent(dataType.getName());
						msg.setDataType(dataType.getName());
						msg.setAttribute(attribute.getName());
						msg.setType(atype);
						return msg;
					}
				}
			}
			return null;
		}
		/// <summary> [CODE:506] The data type cannot be value because it is used by the same data type.</summary>
		public virtual OntologyVM sameDatatypeAllowsVoid(Ontology ontology, DataType dataType, es.quatavan.welvinia.melbevan.common.model.DataTypeElement attribute)
		{
			if (attribute != null)
			{
				// Identity comparison: the rule fires only when the attribute's type is this very
				// DataType instance and the attribute is required, such as a required attribute of
				// type Node inside Node. An optional self-reference passes.
				if (attribute.getType() == dataType && attribute.isRequired())
				{
					OntologyVM msg = new OntologyVM(ontology.getName(), 2, 506);
					msg.setComponent(dataType.getName());
					msg.setDataType(dataType.getName());
					msg.setAttribute(attribute.getName());
					msg.setType(attribute.getType());
					return msg;
				}
			}
			return null;
		}
		
		/// <summary> [CODE:503] The function name is not used by other data type.</summary>
		public virtual OntologyVM noDuplicatedFunction(Ontology ontology, es.quatavan.welvinia.melbevan.common.model.FunctionType function)
		{
			java.util.List types = ontology.getTypes();
			lock (types)
			{
				for (int i = 0; i < types.size(); i++)
				{
					es.quatavan.welvinia.melbevan.common.model.NamedType thisType = (es.quatavan.welvinia.melbevan.common.model.NamedType) types.get(i);
					// Same name test as 502, run for functions against every type in the list, so
					// a function sharing a data type's name is caught too.
					if (thisType != function && (thisType.getName() == function.getName() || (thisType.getName() != null && thisType.getName().Equals(function.getName()))))
					{
						OntologyVM msg = new OntologyVM(ontology.getName(), 2, 503);
						msg.setComponent(function.getName());
						msg.setFunction(function.getName());
						return msg;
					}
				}
			}
			return null;
		}
		/// <summary> [CODE:507] Defined type for argument</summary>
		public virtual OntologyVM definedParamType(Ontology ontology, es.quatavan.welvinia.melbevan.common.model.FunctionType function, es.quatavan.welvinia.melbevan.common.model.FunctionTypeArgument argument)
		{
			if (argument != null)
			{
				Type atype = argument.getType();
				// Same condition as 504 but for a function argument; the message names only the
				// function, not the argument.
				if (atype == null || (atype is NamedType && ((NamedType) atype).getName() == null))
				{
					OntologyVM msg = new OntologyVM(ontology.getName(), 2, 507);
					msg.setComponent(function.getName());
					msg.setFunction(function.getName());
					return msg;
				}
			}
			return null;
		}
		/// <summary> [CODE:508] Existing type for argument</summary>
		public virtual OntologyVM existingParamType(Ontology ontology, es.quatavan.welvinia.melbevan.common.model.FunctionType function, es.quatavan.welvinia.melbevan.common.model.FunctionTypeArgument argument)
		{
			if (argument != null)
			{
				Type atype = argument.getType();
				if (atype is NamedType)
				{
					NamedType ntype = (NamedType) atype;
					if (ntype.getName() == null || !ontology.isDefined(ntype.getName()))
					{
						OntologyVM msg = new OntologyVM(ontology.getName(), 2, 508);
						msg.setComponent(function.getName());
						msg.setFunction(function.getName());
						// Unlike 505, the type is recorded here as its name string rather than as
						// the Type object.
						msg.setType(ntype.getName());
						return msg;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Creates a verifier with no element; setOntology must supply the Ontology that the checks
		/// cast myElement to.
		/// </summary>
		public OntologyV() : base()
		{
		}
	}
}
