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
        /// The two bools are passed in unnamed; check the implementation for their order before
        /// calling.
        /// </summary>
        ExtendedType buildExtendedType(String str, Type t, bool b1, bool b2);

        BooleanType buildBooleanType();

        FloatType buildFloatType();

        DataType buildDataType(String str);

        DataTypeElement buildDataTypeElement();

        FunctionType buildFunctionType(String str);

        FunctionTypeArgument buildFunctionTypeArgument();

        ExtendedType buildExtendedType();

        AgentType buildAgentType();

        RoleType buildRoleType();

        TimeType buildTimeType();

        IdentifierType buildIdentifierType();

        DataType buildDataType();

        FunctionType buildFunctionType();

        Property buildProperty();

        EnumerationType buildEnumerationType();

        ExtendedType buildExtendedType(String str, Type t);

        EnumerationType buildEnumerationType(String str, Type t);

        Operation buildOperation();

        OperationArgument buildOperationArgument();

        /// <summary>
        /// The order is name, two flags, type, default value, the same as in buildProperty and
        /// buildOperationArgument.
        /// </summary>
        DataTypeElement buildDataTypeElement(String str, bool b1, bool b2, Type t, Object obj);

        /// <summary>
        /// The same shape as the other element builders, without the name.
        /// </summary>
        FunctionTypeArgument buildFunctionTypeArgument(bool b1, bool b2, Type t, Object obj);

        Property buildProperty(String str, bool b1, bool b2, Type t, Object obj);

        Operation buildOperation(String str);

        OperationArgument buildOperationArgument(String str, bool b1, bool b2, Type t, Object obj);
    }

}
