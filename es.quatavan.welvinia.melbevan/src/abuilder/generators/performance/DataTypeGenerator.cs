/*
 * Produces Java source for one DataType by filling the DATATYPE_PATTERN template. Each key of the
 * data type contributes a field declaration, an initialization and an accessor block, followed by
 * an optional import line and the data type's own constructor text. getCorrectJavaType maps model
 * types to Java type names and, as a side effect, sets shouldImportList when it meets a list. The
 * import line is therefore decided only after the declaration and accessor passes have run.
 */
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
    public class DataTypeGenerator : ClassGenerator
    {
        /// <summary>
        /// Placeholders replaced either in DATATYPE_PATTERN or in the per-attribute patterns.
        /// </summary>
        public const string JAVA_IMPORTS = "@JavaImports@";
        public const string ATTRIBUTE_DECLARATIONS = "@declarations@";
        public const string ATTRIBUTE_INITIALIZATIONS = "@initializations@";
        public const string SETS_AND_GETS = "@SetsAndGets@";
        public const string ATTRIBUTE_COMMENT = "@attributeComment@";
        public const string ATTRIBUTE_KEY = "@attributeKey@";
        public const string ATTRIBUTE_NAME = "@attributeName@";
        public const string ATTRIBUTE_NAME_UPPER_FIRST = "@attributeNameUpperFirst@";
        public const string ATTRIBUTE_TYPE = "@attributeType@";
        public const string CONSTRUCTOR = "@constructor@";

        /// <summary>
        /// Model being rendered; it is null after the no-argument constructor, and every generate
        /// method dereferences it, so setDataType must come first.
        /// </summary>
        protected internal DataType dataType;

        /// <summary>
        /// Raised by getCorrectJavaType when an element is a list; every constructor starts it
        /// false.
        /// </summary>
        protected internal bool shouldImportList;

        public virtual DataType getDataType()
        {
            return dataType;
        }

        protected internal virtual string generateAttributeDeclarations()
        {
            string declarations = "";
            string comment = properties.getValue("ATTRIBUTE_COMMENT");
            string pattern = properties.getResourceValue("ATTRIBUTE_DECLARATION_PATTERN");
            // Keys are visited in getKeys order, the same order the initialization and accessor
            // passes use.
            Iterator iterator = Arrays.asList(dataType.getKeys()).iterator();
            while (iterator.hasNext())
            {
                string key = (string)iterator.next();
                DataTypeElement typedElement = dataType.getElement(key);
                // Called for its effect on shouldImportList only; this pattern gets no type
                // substituted.
                getCorrectJavaType(typedElement);
                string declaration = pattern;
                declaration = replace(declaration, ATTRIBUTE_COMMENT, comment);
                // The key is upper-cased with no underscores added, so firstName becomes
                // FIRSTNAME.
                declaration = replace(declaration, ATTRIBUTE_KEY, key.ToUpper());
                declaration = replace(declaration, ATTRIBUTE_NAME, key);
                // Each declaration is followed by a newline, whereas initializations below are
                // joined with none.
                declarations = "" + declarations + declaration + "\n";
            }
            return declarations;
        }

        protected internal virtual string generateAttributeInitializations()
        {
            string initializations = "";
            string pattern = properties.getResourceValue("ATTRIBUTE_INITIALIZATION_PATTERN");
            Iterator iterator = Arrays.asList(dataType.getKeys()).iterator();
            while (iterator.hasNext())
            {
                string key = (string)iterator.next();
                string initialization = pattern;
                initialization = replace(initialization, ATTRIBUTE_KEY, key.ToUpper());
                initializations += initialization;
            }
            return initializations;
        }

        protected internal virtual string generateAttributeSetsAndGets()
        {
            string result = "";
            string pattern = properties.getResourceValue("SET_AND_GET_PATTERN");
            Iterator iterator = Arrays.asList(dataType.getKeys()).iterator();
            while (iterator.hasNext())
            {
                string key = (string)iterator.next();
                string upperFirst;
                // Capitalizes only the first character, so age gives Age; a one-character key such
                // as x is upper-cased whole, giving X.
                if (key.Length > 1)
                {
                    upperFirst = key.Substring(0, 1).ToUpper();
                    upperFirst = upperFirst + key.Substring(1);
                }
                else
                {
                    upperFirst = key.ToUpper();
                }
                DataTypeElement typedElement = dataType.getElement(key);
                string correctJavaType = getCorrectJavaType(typedElement);
                string accessors = pattern;
                accessors = replace(accessors, ATTRIBUTE_KEY, key.ToUpper());
                accessors = replace(accessors, ATTRIBUTE_NAME, key);
                accessors = replace(accessors, ATTRIBUTE_TYPE, correctJavaType);
                accessors = replace(accessors, ATTRIBUTE_NAME_UPPER_FIRST, upperFirst);
                result = "" + result + accessors + "\n";
            }
            return result;
        }

        /// <summary>
        /// Maps a nested DataType to its own name, integers to Long, floats to Double, booleans to
        /// Boolean and anything else to String. A ListableType marked as a list becomes raw List
        /// and sets shouldImportList. Otherwise its element type is mapped recursively, so a
        /// non-list listable of integers yields Long.
        /// </summary>
        public virtual string getCorrectJavaType(Type type)
        {
            if (type is DataType)
            {
                return ((DataType)type).getName();
            }
            if (type is IntegerType)
            {
                return "Long";
            }
            if (type is FloatType)
            {
                return "Double";
            }
            if (type is BooleanType)
            {
                return "Boolean";
            }
            if (type is ListableType)
            {
                ListableType listableType = (ListableType)type;
                if (listableType.isList())
                {
                    shouldImportList = true;
                    return "List";
                }
                return getCorrectJavaType(listableType.getType());
            }
            return "String";
        }

        public DataTypeGenerator()
        {
            dataType = null;
            shouldImportList = false;
            properties.setGrandParent(new DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGenerator>.Value));
        }

        public DataTypeGenerator(ProjectGenerator project, DataType dataType, string classPackage) : base(project, dataType.getName(), classPackage)
        {
            this.dataType = dataType;
            shouldImportList = false;
            properties.setGrandParent(new DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGenerator>.Value));
        }

        /// <summary>
        /// Takes the source generator's dataType reference but not its shouldImportList flag, which
        /// restarts at false.
        /// </summary>
        public DataTypeGenerator(DataTypeGenerator generator) : base(generator)
        {
            dataType = generator.getDataType();
            shouldImportList = false;
            properties.setGrandParent(new DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGenerator>.Value));
        }

        public virtual void setDataType(DataType dataType)
        {
            this.dataType = dataType;
        }

        /// <summary>
        /// Equality needs both matching base state and equal data types; hashCode folds in the same
        /// dataType so that equal generators hash alike.
        /// </summary>
        public override bool equals(object @object)
        {
            if (!base.equals(@object) || !(@object is DataTypeGenerator))
            {
                return false;
            }
            DataTypeGenerator dataTypeGenerator = (DataTypeGenerator)@object;
            return equals(dataType, dataTypeGenerator.getDataType());
        }

        public override int hashCode()
        {
            int initialValue = base.hashCode();
            initialValue = hashCode(initialValue, dataType);
            return initialValue;
        }

        public override string toString()
        {
            return "DataTypeGenerator(" + base.toString() + ", dataType:" + ")";
        }

        /// <summary>
        /// Declarations and accessors are generated before the imports placeholder is filled,
        /// because those passes are what set shouldImportList.
        /// </summary>
        protected internal override bool generateClassBody(StringBuffer buffer)
        {
            string resourceValue = properties.getResourceValue("DATATYPE_PATTERN");
            resourceValue = replace(resourceValue, CLASS_NAME, className);
            resourceValue = replace(resourceValue, ATTRIBUTE_DECLARATIONS, generateAttributeDeclarations());
            resourceValue = replace(resourceValue, ATTRIBUTE_INITIALIZATIONS, generateAttributeInitializations());
            resourceValue = replace(resourceValue, SETS_AND_GETS, generateAttributeSetsAndGets());
            string imports = "";
            if (shouldImportList)
            {
                imports = "import java.util.List;";
            }
            resourceValue = replace(resourceValue, JAVA_IMPORTS, imports);
            // The constructor text comes straight from the data type and is the last substitution
            // made.
            resourceValue = replace(resourceValue, CONSTRUCTOR, dataType.getConstructor());
            buffer.append(resourceValue);
            return true;
        }

        protected internal override bool canGenerate()
        {
            return base.canGenerate();
        }
    }
}
