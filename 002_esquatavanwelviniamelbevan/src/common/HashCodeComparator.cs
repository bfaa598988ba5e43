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
            // Subtraction can overflow, e.g. Integer.MAX_VALUE minus -1 wraps to a negative, so
            // the order may not be consistent.
            var flag = hashCode1 - hashCode2;
            // Unequal objects with the same hash return that hash, so with a zero hash they
            // compare as equal and with others the result depends on argument order.
            if (flag == 0) {
                return hashCode1;
            }
            return flag;
        }
    }
}
