/*
 * Declares one builder method for each kind of type-model object, with no shared state and no
 * required order of calls between builders. Scalar types such as string, integer, boolean, float,
 * time, agent, role and identifier come from builders without arguments, while compound types and
 * their parts also have overloads that take a name and settings.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Builds types and their parts.
    /// </summary>
    public interface TypeFactory {
        StringType buildStringType();

        IntegerType buildIntegerType();

        /// <summary>
        /// Of the three extended-type builders, only this one takes the required and list flags
        /// along with the name and wrapped type.
        /// </summary>
        ExtendedType buildExtendedType(String name, Type type, bool isRequired, bool isList);

        BooleanType buildBooleanType();

        FloatType buildFloatType();

        DataType buildDataType(String name);

        DataTypeElement buildDataTypeElement();

        FunctionType buildFunctionType(String name);

        FunctionTypeArgument buildFunctionTypeArgument();

        /// <summary>
        /// This form takes no name, wrapped type or flags.
        /// </summary>
        ExtendedType buildExtendedType();

        AgentType buildAgentType();

        RoleType buildRoleType();

        TimeType buildTimeType();

        IdentifierType buildIdentifierType();

        DataType buildDataType();

        FunctionType buildFunctionType();

        Property buildProperty();

        EnumerationType buildEnumerationType();

        ExtendedType buildExtendedType(String name, Type type);

        EnumerationType buildEnumerationType(String name, Type type);

        Operation buildOperation();

        OperationArgument buildOperationArgument();

        /// <summary>
        /// The order is name, two flags, type, default value, the same as in buildProperty and
        /// buildOperationArgument.
        /// </summary>
        DataTypeElement buildDataTypeElement(String name, bool isRequired, bool isList, Type type, Object defaultValue);

        /// <summary>
        /// The same shape as the other element builders, without the name.
        /// </summary>
        FunctionTypeArgument buildFunctionTypeArgument(bool isRequired, bool isList, Type type, Object defaultValue);

        Property buildProperty(String name, bool isRequired, bool isList, Type type, Object defaultValue);

        /// <summary>
        /// Unlike the property and argument builders, an operation takes only a name.
        /// </summary>
        Operation buildOperation(String name);

        OperationArgument buildOperationArgument(String name, bool isRequired, bool isList, Type type, Object defaultValue);
    }

}
