/*
 * Shared helpers for generating code for one role within one scene type. The constructor checks
 * that the role belongs to the scene's dialogical framework and caches the scene's variable types.
 * toType consults those types for variable and bound patterns, and resolves data and function
 * patterns through the ontology. receivedMethodName and toBaseType derive names and underlying
 * types from model types. Two static marker types stand for lists and null and are recognized by
 * reference.
 */
using ikvm.@internal;
using System.Collections.Generic;
using IKVM.Runtime;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	public abstract class AbstractRoleScenePerfGeneratorUtil : Object
	{
		internal static ExtendedType listType;
		internal static ExtendedType nullType;

		/// <summary>
		/// Builds "received" plus the capitalized particle plus a type suffix, e.g. particle
		/// "offer" with an IntegerType gives "receivedOfferLong". Non-list listable and enumeration
		/// types recurse on their element type, and a type that matches no case gets no suffix.
		/// </summary>
		public virtual string receivedMethodName(string particle, Type type)
		{
			StringBuilder sbName = new StringBuilder();
			sbName.append("received");
			JavaGeneratorUtil js = JavaGeneratorUtil.getJavaGeneratorUtilInstance();
			sbName.append(js.upperFirst(particle));
			if(type is StringType)
			{
				sbName.append("String");
			}
			else if(type is BooleanType)
			{
				sbName.append("Boolean");
			}
			else if(type is IntegerType)
			{
				sbName.append("Long");
			}
			else if(type is FloatType)
			{
				sbName.append("Double");
			}
			else if(type is ListableType)
			{
				ListableType lt = (ListableType) type;
				if(lt.isList())
				{
					sbName.append("List");
				}
				else
				{
					return receivedMethodName(particle, lt.getType());
				}
			}
			else if(type is EnumerationType)
			{
				return receivedMethodName(particle, ((EnumerationType) type).getType());
			}
			else if(type is NamedType)
			{
				// A named type uses its own capitalized name; only when the name is null does the
				// DataType or FunctionType fallback apply.
				string name = ((NamedType)type).getName();
				if(name != null)
				{
					sbName.append(js.upperFirst(name));
				}
				else if(type is DataType)
				{
					sbName.append("DataType");
				}
				else if(type is FunctionType)
				{
					sbName.append("FunctionType");
				}
			}
			return sbName.toString();
		}

		/// <summary>
		/// Unwraps enumeration and listable types recursively and swaps string and integer types
		/// for ones built by the factory, so a list of an enumeration of integers yields a factory
		/// integer type.
		/// </summary>
		public virtual Type toBaseType(Type type)
		{
			if(type is EnumerationType)
			{
				return toBaseType(((EnumerationType) type).getType());
			}
			else if(type is ListableType)
			{
				return toBaseType(((ListableType) type).getType());
			}
			else if(type is StringType)
			{
				return TypeFactoryImpl.getTypeFactory().buildStringType();
			}
			else if(type is IntegerType)
			{
				return TypeFactoryImpl.getTypeFactory().buildIntegerType();
			}
			return type;
		}

		public virtual Type toType(TypePattern pattern)
		{
			if(pattern is DataTypePattern)
			{
				DataTypePattern dtp = (DataTypePattern) pattern;
				string constructor = dtp.getConstructor();
				Ontology ontology = sceneType.getDialogicalFramework().getOntology();
				// Returns the first DataType in the ontology whose constructor equals the
				// pattern's, scanning all types. It returns null when there is no ontology, no
				// constructor or no match.
				if(ontology != null && constructor != null)
				{
					foreach (object t in ontology.getTypes())
					{
						if(t is DataType)
						{
							DataType dt = (DataType)t;
							if(constructor.Equals(dt.getConstructor()))
							{
								return dt;
							}
						}
					}
				}
				return null;
			}
			else if(pattern is FunctionTypePattern)
			{
				FunctionTypePattern dtp = (FunctionTypePattern) pattern;
				Ontology ontology = sceneType.getDialogicalFramework().getOntology();
				if(ontology != null)
				{
					return ontology.getTypeByName(dtp.getFunctionName());
				}
				return null;
			}
			else if(pattern is VariablePattern)
			{
				VariablePattern vp = (VariablePattern) pattern;
				// Map lookup by variable name; a name not in the scene's variable types gives
				// null.
				return (Type) variableTypes.get(vp.getVariableName());
			}
			else if(pattern is BoundPattern)
			{
				BoundPattern bp = (BoundPattern) pattern;
				return (Type) variableTypes.get(bp.getVariableName());
			}
			else if(pattern is ListPattern)
			{
				return listType;
			}
			return null;
		}

		public virtual bool isListType(Type type)
		{
			return listType == type;
		}

		public virtual bool isNullType(Type type)
		{
			return nullType == type;
		}

		/// <summary>
		/// Runs once, so all instances share these two objects and isListType and isNullType can
		/// compare by reference.
		/// </summary>
		static AbstractRoleScenePerfGeneratorUtil()
		{
			listType = TypeFactoryImpl.getTypeFactory().buildExtendedType("ListType", null , true, true);
			nullType = TypeFactoryImpl.getTypeFactory().buildExtendedType("" + ('\u0000') + "NullType", null , false, false);
		}

		protected internal SceneType sceneType;

		protected internal java.util.Map variableTypes;

		protected internal Role role;

		protected internal AbstractRoleScenePerfGeneratorUtil(SceneType sceneType, Role role) : base()
		{
				if (sceneType == null)
				{
				string msg = "It's necessary to define a non 'null' performative structure";
				throw new IllegalArgumentException(msg);
				}
				this.sceneType = sceneType;
				DialogicalFramework df = sceneType.getDialogicalFramework();
				// The framework's role must be this very object: a different Role instance with
				// the same name is rejected too.
				if (df == null || role == null || df.getRole(role.getName()) != role)
				{
					string roleName = null;
					if (role != null)
					{
						roleName = role.getName();
					}
					string msg = "The role '" + roleName + "' is not defined in the dialogical framework.";
					throw new IllegalArgumentException(msg);
				}
				this.role = role;
				ElectronicInstitutionGeneratorUtil eiUtil = ElectronicInstitutionGeneratorUtil.getElectronicInstitutionGeneratorUtilInstance();
				variableTypes = eiUtil.variableTypes(this.sceneType);
		}

		public static ExtendedType LIST_TYPE
		{
			get
			{
				return listType;
			}
		}

		public static ExtendedType NULL_TYPE
		{
			get
			{
				return nullType;
			}
		}

		public abstract string superClassName();
	}
}
