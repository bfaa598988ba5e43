/*
 * Holds a protocol node's timer settings, its multiple-instance flag, a static node type and a
 * list of allowed node types, on top of the name, description and properties kept by the base
 * class. Every constructor routes its arguments through the setters, which store the given
 * references as they are, so lists the caller changes later change this node too. Equality first
 * requires base equality and then runs one helper per field, and hashCode mirrors those helpers
 * field by field so that equal nodes hash alike. Node types are looked up by name, and toString
 * prints a labelled multi-line dump.
 */
namespace es.quatavan.welvinia.melbevan.common.model.impl {

using System.Runtime.CompilerServices;

using IKVM.Attributes;

using es.quatavan.welvinia.melbevan.common.model;

using java.lang;

using java.util;

    /// <summary>
    /// A protocol node with an optional timer (time expression, constraints, actions), a
    /// multiple-instance flag, a static node type and a list of allowed node types.
    /// </summary>
    [Implements(new string[]{ "es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode" })]
    public class MultipleProtocolNodeImpl : DefaultNamedDescribableAndPropertyable, MultipleProtocolNode {
      // Time expression kept as a plain string. It is compared exactly and case-sensitively, and
      // is never parsed here.
      protected internal string timerTime;
      public virtual void setTimerTimeExpression(string timeExpression) {
        timerTime = timeExpression;
      }
      // Stores the caller's list itself, not a copy; the same holds for the actions and node type
      // lists.
      public virtual void setTimerConstraints(List constraints) {
        timerConstraints = constraints;
      }
      // Constraint and action lists are compared with List equality, so order and element equality
      // both matter.
      protected internal List timerConstraints;
      public virtual void setTimerActions(List actions) {
        timerActions = actions;
      }
      public virtual void setMultipleInstanciable(bool multiple) {
        this.multiple = multiple;
      }
      public virtual void setStaticNodeType(ProtocolNodeType nodeType) {
        staticNodeType = nodeType;
      }
      public virtual void setNodeTypes(List types) {
        nodeTypes = types;
      }
      protected internal List timerActions;
      protected internal bool multiple;
      protected internal ProtocolNodeType staticNodeType;
      // Elements are cast to ProtocolNodeType and asked for their name in lookup, equality,
      // hashing and printing, so every element must be a non-null ProtocolNodeType.
      protected internal List nodeTypes;
      
      [LineNumberTable(new byte[]{
        161, 55, 103, 136, 168
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected internal virtual bool equalsTimerTime(MultipleProtocolNode node) {
        // A null expression equals only another null expression.
        string node_time = node.getTimerTimeExpression();
        if (timerTime == null) {
          return node_time == null;
        } else {
          return String.instancehelper_equals(timerTime, node_time);
        }
      }
      
      [LineNumberTable(new byte[]{
        161, 75, 103, 136, 136, 214, 194
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected internal virtual bool equalsTimerConstraints(MultipleProtocolNode node) {
        // A null list equals only a null list, and a list never equals a null one.
        List node_constraints = node.getTimerConstraints();
        if (timerConstraints == null) {
          return node_constraints == null;
        } else if (node_constraints == null || timerConstraints.size() != node_constraints.size()) {
          return false;
        } else {
          // The size test above only short-circuits. List equality is still order-sensitive
          // element by element.
          return Object.instancehelper_equals(timerConstraints, node_constraints);
        }
      }
      
      [LineNumberTable(new byte[]{
        161, 102, 103, 136, 136, 214, 194
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected internal virtual bool equalsTimerActions(MultipleProtocolNode node) {
        // Follows the same null, size and order rules as equalsTimerConstraints.
        List node_actions = node.getTimerActions();
        if (timerActions == null) {
          return node_actions == null;
        } else if (node_actions == null || timerActions.size() != node_actions.size()) {
          return false;
        } else {
          return Object.instancehelper_equals(timerActions, node_actions);
        }
      }
      
      [LineNumberTable(new byte[]{
        161, 172, 103, 136, 136, 131, 194, 108, 
        131, 173
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected internal virtual bool equalsStaticNodeType(MultipleProtocolNode node) {
        // Either side being null gives false unless both are null.
        ProtocolNodeType node_staticNodeType = node.getStaticNodeType();
        if (staticNodeType == null) {
          return node_staticNodeType == null;
        } else if (node_staticNodeType == null) {
          return false;
        } else {
          // Static node types are compared by name only, so two different type objects with the
          // same name count as equal.
          string type_name = staticNodeType.getName();
          // Two types with null names count as equal here, matching hashCode, which adds nothing
          // for a null name.
          if (type_name == null) {
            return node_staticNodeType.getName() == null;
          } else {
            return String.instancehelper_equals(type_name, node_staticNodeType.getName());
          }
        }
      }
      
      [LineNumberTable(new byte[]{
        161, 130, 103, 136, 136, 214, 162, 108, 
        103, 134, 115, 238, 61, 230, 71, 134, 
        110, 238, 61, 230, 71
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected internal virtual bool equalsNodeTypes(MultipleProtocolNode node) {
        List node_nodeTypes = node.getNodeTypes();
        if (nodeTypes == null) {
          return node_nodeTypes == null;
        } else if (node_nodeTypes == null || nodeTypes.size() != node_nodeTypes.size()) {
          return false;
        } else {
          // Node types compare as a multiset of names, ignoring order. Each name from the other
          // list removes one matching occurrence. For example, [A, A, B] against [A, B, B] leaves
          // one A, so the result is false.
          int c = nodeTypes.size();
          // Sizes are already equal at this point, and each remove takes out at most one
          // occurrence, so an empty list at the end means every name was matched exactly once.
          ArrayList set = new ArrayList(c);
          for (int i = 0; i < c; i++) {
            ProtocolNodeType type = (ProtocolNodeType) nodeTypes.get(i);
            set.add(type.getName());
          }
          for (int i = 0; i < c; i++) {
            ProtocolNodeType type = (ProtocolNodeType) node_nodeTypes.get(i);
            // A name with no remaining match is simply not removed, and it leaves this list's
            // extra occurrence behind, which makes the result false.
            set.remove(type.getName());
          }
          return set.isEmpty();
        }
      }
      
      // Creates an unnamed node with no timer, no types and the multiple flag off.
      [LineNumberTable(77)]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public MultipleProtocolNodeImpl() : this(null, null, null, null, null, false, null, null) {
      }
      
      [LineNumberTable(88)]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public MultipleProtocolNodeImpl(string name) : this(name, null, null, null, null, false, null, null) {
      }
      
      // The base constructor sets the name and description first. The virtual setters then run, so
      // overrides in subclasses are already called during construction.
      [LineNumberTable(100)]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public MultipleProtocolNodeImpl(string name, string description, string timerTime, List timerConstraints, List timerActions, bool multiple, ProtocolNodeType staticNodeType, List nodeTypes) : base(name, description) {
        setTimerTimeExpression(timerTime);
        setTimerConstraints(timerConstraints);
        setTimerActions(timerActions);
        setMultipleInstanciable(multiple);
        setStaticNodeType(staticNodeType);
        setNodeTypes(nodeTypes);
      }
      
      public virtual string getTimerTimeExpression() {
        return timerTime;
      }
      
      public virtual List getTimerConstraints() {
        return timerConstraints;
      }
      
      public virtual List getTimerActions() {
        return timerActions;
      }
      
      public virtual bool isMultipleInstanciable() {
        return multiple;
      }
      
      public virtual ProtocolNodeType getStaticNodeType() {
        return staticNodeType;
      }
      
      public virtual List getNodeTypes() {
        return nodeTypes;
      }
      
      [LineNumberTable(new byte[]{
        160, 242, 155, 141, 108, 147, 114, 104, 
        210, 255, 4, 56, 244, 77, 213
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public virtual ProtocolNodeType getNodeType(string name) {
        // A null or empty list returns null without taking the lock.
        if (nodeTypes != null && !nodeTypes.isEmpty()) {
          // Locks the list object itself. Writers must lock the same list for this to exclude
          // them, and a list swapped in by setNodeTypes is not covered.
          lock (nodeTypes) {
            // The size is read inside the lock, so the loop bound matches the list as it stands
            // while the lock is held.
            int c = nodeTypes.size();
            for (int i = 0; i < c; i++) {
              ProtocolNodeType type = (ProtocolNodeType) nodeTypes.get(i);
              string type_name = type.getName();
              // Returns the first type whose name matches. A null name matches a type with a null
              // name.
              if (!(name == (object) type_name || name != null && String.instancehelper_equals(name, type_name))) {
                continue;
              }
              return type;
            }
          }
        }
        return null;
      }
      
      [LineNumberTable(new byte[]{
        161, 23, 132, 130, 180, 103, 255, 33, 
        74
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override bool equals(object @object) {
        // Identity short-circuits every field comparison.
        if (this == @object) {
          return true;
        } else if (@object is MultipleProtocolNode && base.equals(@object)) {
          MultipleProtocolNode node = (MultipleProtocolNode) @object;
          // The base comparison has already run in the condition above, so only this class's own
          // fields are checked here.
          return equalsTimerTime(node) && equalsTimerConstraints(node) && equalsTimerActions(node) && multiple == node.isMultipleInstanciable() && equalsStaticNodeType(node) && equalsNodeTypes(node);
        } else {
          return false;
        }
      }
      
      [LineNumberTable(new byte[]{
        161, 206, 135, 101, 104, 174, 101, 104, 
        174, 101, 104, 174, 101, 152, 101, 136, 
        108, 131, 201, 101, 136, 108, 134, 115, 
        101, 105, 132, 234, 57, 230, 77
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override int hashCode() {
        // For example, with every field null and the flag false, the result is (b*31^4 +
        // 1237)*31^2, where b is the base hash and 1237 is the hash of false.
        int value = base.hashCode();
        value *= 31;
        if (timerTime != null) {
          value += String.instancehelper_hashCode(timerTime);
        }
        value *= 31;
        // Lists hash with List hashing, which depends on order, as their List equality does.
        if (timerConstraints != null) {
          value += Object.instancehelper_hashCode(timerConstraints);
        }
        value *= 31;
        if (timerActions != null) {
          value += Object.instancehelper_hashCode(timerActions);
        }
        value *= 31;
        value += new Boolean(multiple).hashCode();
        value *= 31;
        if (staticNodeType != null) {
          // The static type is hashed by name, matching equalsStaticNodeType. A null name adds
          // nothing.
          string type_name = staticNodeType.getName();
          if (type_name != null) {
            value += String.instancehelper_hashCode(type_name);
          }
        }
        value *= 31;
        // Each element multiplies by 31 again, and the type name hashes are summed separately so
        // that this hash ignores order, as equalsNodeTypes does.
        if (nodeTypes != null) {
          int c = nodeTypes.size();
          int types_hash = 0;
          for (int i = 0; i < c; i++) {
            ProtocolNodeType node_type = (ProtocolNodeType) nodeTypes.get(i);
            // Multiplying once per element depends only on the count, and equal multisets have
            // equal counts, so order does not change the result.
            value *= 31;
            string type_name = node_type.getName();
            if (type_name != null) {
              types_hash += String.instancehelper_hashCode(type_name);
            }
          }
          value += types_hash;
        }
        return value;
      }
      
      [LineNumberTable(new byte[]{
        162, 7, 102, 108, 141, 108, 141, 108, 
        141, 108, 141, 108, 136, 178, 108, 155, 
        114, 108, 141, 108, 134, 114, 108, 237, 
        60, 230, 71, 140, 98, 172, 108, 141, 
        108, 141, 108, 141, 108
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string toString() {
        // Fields are printed in a fixed order, each on its own line behind a tab and label.
        // StringBuffer prints a null name, description, properties, constraint list, action list
        // or time as "null".
        StringBuffer buffer = new StringBuffer();
        buffer.append("MultipleProtocolNode(\n\t name:");
        buffer.append(name);
        buffer.append("\n\t description:");
        buffer.append(textDescription);
        buffer.append("\n\t properties:");
        buffer.append(this.properties);
        buffer.append("\n\t multiple:");
        buffer.append(multiple);
        buffer.append("\n\t static node type:");
        // A missing static type leaves its label followed by nothing.
        if (staticNodeType != null) {
          buffer.append(staticNodeType.getName());
        }
        buffer.append("\n\t types:");
        // An empty or null type list both print as "null".
        if (nodeTypes != null && !nodeTypes.isEmpty()) {
          // The first name is printed without a separator and later ones follow ", ", e.g. "[A,
          // B]". A null name prints as "null".
          ProtocolNodeType type = (ProtocolNodeType) nodeTypes.get(0);
          buffer.append("[");
          buffer.append(type.getName());
          int c = nodeTypes.size();
          for (int i = 1; i < c; i++) {
            type = (ProtocolNodeType) nodeTypes.get(i);
            buffer.append(", ");
            buffer.append(type.getName());
          }
          buffer.append("]");
        } else {
          buffer.append("null");
        }
        buffer.append("\n\t timerConstraints:");
        buffer.append(timerConstraints);
        buffer.append("\n\t timerTime:");
        buffer.append(timerTime);
        buffer.append("\n\t timerActions:");
        buffer.append(timerActions);
        buffer.append("\n)");
        return buffer.toString();
      }

      // Lets .NET comparisons of this node go through the same compareTo that Java-side callers
      // use.
      [HideFromJava]
      int global::System.IComparable.CompareTo(object a) {
        return this.compareTo(a);
      }
    }
}
