namespace es.quatavan.welvinia.melbevan.common.model.impl {

using System.Runtime.CompilerServices;

using IKVM.Attributes;

using es.quatavan.welvinia.melbevan.common.model;

    /// <summary>
    /// A listable type slot with a name (properties, data type elements, operation arguments).
    /// Equality adds the name to the four fields of ListableTypeImpl; the order is by name.
    /// </summary>
    [Implements(new string[]{ "es.quatavan.welvinia.melbevan.common.model.Named" })]
    public class ListableNamedTypeImpl : ListableTypeImpl, Named {
      protected internal string name;

      public ListableNamedTypeImpl(string name, bool isRequired, bool isList, Type type, object defaultValue) : base(isRequired, isList, type, defaultValue) {
        setName(name);
      }

      public ListableNamedTypeImpl() : this(null, false, false, null, null) {
      }

      public virtual string getName() {
        return name;
      }

      public virtual void setName(string name) {
        this.name = name;
      }

      public virtual bool equalsName(Named named) {
        // Null names match only other null names.
        if (name == null) {
          return named.getName() == null;
        }
        return java.lang.String.instancehelper_equals(name, named.getName());
      }

      /// <summary>
      /// Orders by name; a null name comes before any other name, and two null names are equal.
      /// </summary>
      public virtual int compareTo(object @object) {
        string other = ((Named) @object).getName();
        if (name == null) {
          return (other == null) ? 0 : -1;
        }
        if (other == null) {
          return 1;
        }
        return java.lang.String.instancehelper_compareTo(name, other);
      }

      public override bool equals(object @object) {
        if (this == @object) {
          return true;
        }
        return @object is Named && base.equals(@object) && equalsName((Named) @object);
      }

      public override int hashCode() {
        int value = base.hashCode() * 31;
        if (name != null) {
          value += java.lang.String.instancehelper_hashCode(name);
        }
        return value;
      }

      /// <summary>
      /// Gives the name before the text of ListableTypeImpl, e.g. <c>price: @Integer = null</c>.
      /// </summary>
      public override string toString() {
        return new java.lang.StringBuffer().append(name).append(": ").append(base.toString()).toString();
      }

      [HideFromJava]
      int global::System.IComparable.CompareTo(object obj) {
        return compareTo(obj);
      }
    }
}
