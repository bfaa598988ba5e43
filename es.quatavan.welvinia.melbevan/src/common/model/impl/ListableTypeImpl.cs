/*
 * Describes a value slot as a Type plus a required flag, a list flag and a default value, and
 * validates, parses, compares and prints values against that description. Validation and parsing
 * defer to the Type, and the list flag switches validation to a check of each element of a
 * Collection. Equality and hashing combine the same four parts in a fixed order. For types, two
 * NamedType instances count as equal when compareTo reports zero. The printed form takes its
 * fallback type text from a resource bundle built for this class.
 */
namespace es.quatavan.welvinia.melbevan.common.model.impl {

using System.Runtime.CompilerServices;

using IKVM.Attributes;

using es.quatavan.welvinia.melbevan.common.model;

using java.lang;

using java.util;

using es.quatavan.welvinia.renvilor.i18n;

    [Implements(new string[]{ "es.quatavan.welvinia.melbevan.common.model.ListableType" })]
    public class ListableTypeImpl : DefaultLocalable, ListableType {
      protected internal bool required;
      public virtual object getDefaultValue() {
        return defaultValue;
      }
      public virtual void setDefaultValue(object value) {
        defaultValue = value;
      }
      protected internal bool list;
      protected internal Type type;
      protected internal object defaultValue;
      
      [LineNumberTable(new byte[]{
        159, 109, 134, 136, 103, 103, 103, 136
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ListableTypeImpl(bool isRequired, bool isList, Type type, object defaultValue) {
        // Assigns through the virtual setters rather than the fields, so a setter overridden in a
        // subclass also runs at construction time.
        setRequired(isRequired);
        setList(isList);
        setType(type);
        setDefaultValue(defaultValue);
      }
      
      public virtual void setRequired(bool isRequired) {
        required = isRequired;
      }
      
      public virtual void setList(bool isList) {
        list = isList;
      }
      
      public virtual void setType(Type type) {
        this.type = type;
      }
      
      [LineNumberTable(new byte[]{
        160, 241, 103, 137, 130, 213, 152, 136, 
        207
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public virtual bool equalsType(ListableType element) {
        // Identical references match first, including both null. Two NamedType values match when
        // compareTo returns zero, even if they are different objects. Otherwise a non-null type
        // decides through its own equals, and a null type matches only a null one.
        Type _element_type_ = element.getType();
        if (type == _element_type_) {
          return true;
        } else {
          if (type is NamedType && _element_type_ is NamedType) {
            return java.lang.Comparable.__Helper.compareTo((NamedType) type, _element_type_) == 0;
          } else {
            return type != null && Object.instancehelper_equals(type, _element_type_);
          }
        }
      }
      
      [LineNumberTable(new byte[]{
        161, 19, 103, 137, 162
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public virtual bool equalsDefaultValue(ListableType listable) {
        object listable_default_value = listable.getDefaultValue();
        // Follows the same rule as for types: identical references match, including both null. A
        // null default never equals a non-null one, and otherwise the local value's equals
        // decides.
        if (defaultValue == listable_default_value) {
          return true;
        } else {
          return defaultValue != null && Object.instancehelper_equals(defaultValue, listable_default_value);
        }
      }

      [LineNumberTable(65)]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ListableTypeImpl() : this(false, false, null, null) {
      }

      // Every subclass (properties, data type elements, arguments, extended types) reads the
      // texts of this class, so one bundle serves them all.
      protected internal override es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle buildClassResourceBundle() {
        return new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<ListableTypeImpl>.Value);
      }
      
      public virtual bool isRequired() {
        return required;
      }
      
      public virtual bool isList() {
        return list;
      }
      
      public virtual Type getType() {
        return type;
      }
      
      [LineNumberTable(new byte[]{
        160, 135, 104, 176
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      [Throws(new string[]{
        "es.quatavan.welvinia.melbevan.common.model.TypeFormatException"
      })]
      public virtual object valueOf(string @string) {
        if (list) {
          string message = "This method isn't implemented yet.";
          throw new IllegalStateException(message);
        } else {
          // Parsing is handed to the Type, which may throw TypeFormatException on text it cannot
          // read.
          return type.valueOf(@string);
        }
      }
            
      [LineNumberTable(new byte[]{
        160, 155, 131, 136, 207, 162, 136, 136, 
        108, 131, 205, 135, 144, 226, 60, 230, 
        74, 226, 69, 194
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public virtual bool isValidValue(object value) {
        // A null value passes outright when the slot is not required. For a required slot, the
        // Type decides whether null is acceptable, and this check runs before any list handling.
        if (value == null) {
          return !required || type.isValidValue(value);
        } else if (list) {
          // A list slot accepts only a Collection. An empty collection passes; otherwise every
          // element must pass the Type's check, and the loop stops at the first failure.
          if (!(value is Collection)) {
            return false;
          } else {
            object[] value_collection = ((Collection) value).toArray();
            if (value_collection == null) {
              return !required;
            } else {
              for (int i = 0; i < value_collection.Length; i++) {
                if (!type.isValidValue(value_collection[i])) {
                  return false;
                }
              }
              return true;
            }
          }
        } else {
          return type.isValidValue(value);
        }
      }
      
      [LineNumberTable(new byte[]{
        160, 213, 132, 130, 104, 103, 255, 20, 
        71
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override bool equals(object @object) {
        // Any ListableType can be equal, not only this class. The required and list flags are
        // compared first, then the type and the default value using the helper rules above.
        if (this == @object) {
          return true;
        } else if (@object is ListableType) {
          ListableType _element_ = (ListableType) @object;
          return required == _element_.isRequired() && list == _element_.isList() && equalsType(_element_) && equalsDefaultValue(_element_);
        } else {
          return false;
        }
      }
      
      [LineNumberTable(new byte[]{
        161, 42, 130, 101, 152, 101, 152, 101, 
        141, 113, 131, 169, 138, 174, 101, 136, 
        174
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override int hashCode() {
        // Each part is folded in with a multiplier of 31, and a Java Boolean hashes to 1231 for
        // true and 1237 for false. Example with both flags false and nothing else set: 1*31=31,
        // +1237=1268, *31=39308, +1237=40545, *31=1256895, null type adds 0, *31=38963745, and a
        // null default adds 0.
        int value = 1;
        value *= 31;
        value += new Boolean(required).hashCode();
        value *= 31;
        value += new Boolean(list).hashCode();
        value *= 31;
        // A NamedType adds only the hash of its name, and a null name adds nothing. Other types
        // add their own hash, and a null type adds zero.
        if (type is NamedType) {
          string name = ((NamedType) type).getName();
          if (name != null) {
            value += String.instancehelper_hashCode(name);
          }
        } else if (type != null) {
          value += Object.instancehelper_hashCode(type);
        }
        value *= 31;
        if (defaultValue != null) {
          value += Object.instancehelper_hashCode(defaultValue);
        }
        return value;
      }
      
      [LineNumberTable(new byte[]{
        161, 81, 134, 104, 172, 109, 153, 104, 
        113, 113, 136, 98, 183, 104, 172, 108, 
        141
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string toString() {
        StringBuffer buffer = new StringBuffer();
        // Builds text such as "@int[] = 5" for a required list of a named type called int whose
        // default prints as 5. The "@" marks required and the "[]" marks a list.
        if (required) {
          buffer.append("@");
        }
        string type_name;
        if (type is NamedType) {
          buffer.append(((NamedType) type).getName());
        } else if (type != null) {
          // Without a NamedType, the runtime class name after its last dot is used, so a class
          // a.b.Foo prints as Foo. A name with no dot is kept whole, because lastIndexOf gives -1
          // and the substring then starts at 0.
          type_name = Object.instancehelper_getClass(type).getName();
          type_name = String.instancehelper_substring(type_name, String.instancehelper_lastIndexOf(type_name, '.') + 1);
          buffer.append(type_name);
        } else {
          // A missing type prints the localized DEFAULT_TYPE text.
          buffer.append(properties.getValue("DEFAULT_TYPE"));
        }
        if (list) {
          buffer.append("[]");
        }
        buffer.append(" = ");
        // The default value is appended as it is, so a null default shows as "null".
        buffer.append(defaultValue);
        return buffer.toString();
      }
    }
}
