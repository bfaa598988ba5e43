/*
 * Hands out the types used to build an ontology, and is reached through the lazily created
 * getTypeFactory singleton. The eight basic types come from the getInstance method of their own
 * classes. Every other method passes its arguments straight to a constructor and returns the fresh
 * object, so it checks nothing itself.
 */
using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// Builds the types of an ontology. The basic types (string, integer, float, boolean, time, identifier, agent, role) are single shared instances.
	/// Every build call returns a new element; the factory keeps none of them.
	/// </summary>
	public class TypeFactoryImpl : java.lang.Object , TypeFactory {
		
		/// <summary>
		/// The factory instance
		/// </summary>
		private static TypeFactoryImpl instance;
		
		/// <summary>
		/// Protected: use getTypeFactory.
		/// </summary>
		protected internal TypeFactoryImpl() {
		}
		
		/// <summary>
		/// Provides the factory (singleton, created lazily without locking as the other model
		/// factories are).
		/// </summary>
		public static TypeFactory getTypeFactory() {
			// The first call creates the factory, and every later call returns that same object.
			if (instance == null) {
				instance = new TypeFactoryImpl();
			}
			return instance;
		}

		public virtual StringType buildStringType() {
			// StringTypeImpl keeps one lazily created instance, so every call here returns the
			// same object. Its valueOf rejects null and otherwise returns the text unchanged.
			return StringTypeImpl.getInstance();
		}

		public virtual IntegerType buildIntegerType() {
			return IntegerTypeImpl.getInstance();
		}

		public virtual FloatType buildFloatType() {
			return FloatTypeImpl.getInstance();
		}

		public virtual BooleanType buildBooleanType() {
			return BooleanTypeImpl.getInstance();
		}

		public virtual TimeType buildTimeType() {
			// The shared time type parses text with Long.parseLong into a java.lang.Long: "1500"
			// gives 1500, while "1.5" raises a TypeFormatException that wraps the parse failure.
			return TimeTypeImpl.getInstance();
		}

		public virtual IdentifierType buildIdentifierType() {
			return IdentifierTypeImpl.getInstance();
		}

		public virtual AgentType buildAgentType() {
			return AgentTypeImpl.getInstance();
		}

		public virtual RoleType buildRoleType() {
			return RoleTypeImpl.getInstance();
		}

		/// <summary>
		/// From here on, each call runs a constructor, so two calls with equal arguments still give
		/// two distinct objects.
		/// </summary>
		public virtual DataType buildDataType() {
			return new DataTypeImpl();
		}

		public virtual DataType buildDataType(string name) {
			return new DataTypeImpl(name);
		}

		public virtual DataTypeElement buildDataTypeElement() {
			return new DataTypeElementImpl();
		}

		/// <summary>
		/// The parts go to the constructor in the order given: name, required flag, list flag, type
		/// and default value.
		/// </summary>
		public virtual DataTypeElement buildDataTypeElement(string name, bool isRequired, bool isList, Type type, object defaultValue) {
			return new DataTypeElementImpl(name, isRequired, isList, type, defaultValue);
		}

		public virtual FunctionType buildFunctionType() {
			return new FunctionTypeImpl();
		}

		public virtual FunctionType buildFunctionType(string name) {
			return new FunctionTypeImpl(name);
		}

		public virtual FunctionTypeArgument buildFunctionTypeArgument() {
			return new FunctionTypeArgumentImpl();
		}

		/// <summary>
		/// Unlike the other argument builders, a function type argument takes no name, only its
		/// flags, type and default value.
		/// </summary>
		public virtual FunctionTypeArgument buildFunctionTypeArgument(bool isRequired, bool isList, Type type, object defaultValue) {
			return new FunctionTypeArgumentImpl(isRequired, isList, type, defaultValue);
		}

		public virtual ExtendedType buildExtendedType() {
			return new ExtendedTypeImpl();
		}

		public virtual ExtendedType buildExtendedType(string name, Type type) {
			return new ExtendedTypeImpl(name, type);
		}

		public virtual ExtendedType buildExtendedType(string name, Type type, bool isRequired, bool isList) {
			return new ExtendedTypeImpl(name, type, isRequired, isList);
		}

		public virtual EnumerationType buildEnumerationType() {
			return new EnumerationTypeImpl();
		}

		public virtual EnumerationType buildEnumerationType(string name, Type type) {
			return new EnumerationTypeImpl(name, type);
		}

		public virtual Property buildProperty() {
			return new PropertyImpl();
		}

		/// <summary>
		/// Takes the same five parts, in the same order, as buildDataTypeElement and
		/// buildOperationArgument.
		/// </summary>
		public virtual Property buildProperty(string name, bool isRequired, bool isList, Type type, object defaultValue) {
			return new PropertyImpl(name, isRequired, isList, type, defaultValue);
		}

		public virtual Operation buildOperation() {
			return new OperationImpl();
		}

		/// <summary>
		/// The new operation starts with empty, synchronized argument and action lists, which the
		/// caller fills through getArguments and getActions.
		/// </summary>
		public virtual Operation buildOperation(string name) {
			return new OperationImpl(name);
		}

		public virtual OperationArgument buildOperationArgument() {
			return new OperationArgumentImpl();
		}

		public virtual OperationArgument buildOperationArgument(string name, bool isRequired, bool isList, Type type, object defaultValue) {
			return new OperationArgumentImpl(name, isRequired, isList, type, defaultValue);
		}
	}
}
