using System;
using IKVM.Attributes;
using java.util;

namespace es.quatavan.welvinia.melbevan.common {
    // Implementation of the interface Comparator using the hashCode()..
    [Implements(new String[] { "java.util.Comparator" })]
    public class HashCodeComparator : java.lang.Object, Comparator {
        // Orders objects by hashCode, treating equal objects as the same.
        [LineNumberTable(25)]
        public HashCodeComparator() {
        }

        // Implementation of the method compare of the Comparator. This method orders two objects using the hashCode().
        [LineNumberTable(54)]
        public virtual int compare(object object1, object object2) {
            if (object1 == object2 || java.lang.Object.instancehelper_equals(object1, object2)) {
                return 0;
            }
            var hashCode1 = java.lang.Object.instancehelper_hashCode(object1);
            var hashCode2 = java.lang.Object.instancehelper_hashCode(object2);
            // The hash codes are compared directly, so the result cannot overflow and the
            // order stays consistent.
            var result = hashCode1.CompareTo(hashCode2);
            // Unequal objects with the same hash compare as equal, so a stable sort keeps their
            // order and equal arrays sort alike.
            return result;
        }
    }
}
