using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// Implementation of the list pattern component: one type pattern per list element, in
	/// order. The getter hands out the live list.
	/// </summary>
	/// <seealso cref= ListPattern </seealso>
	public class ListPatternImpl : java.lang.Object , ListPattern {
		protected internal java.util.List elementPatterns;
		
		public ListPatternImpl() {
			elementPatterns = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
		}
		
		public virtual java.util.List getElementPatterns() {
			return elementPatterns;
		}

		/// <summary>
		/// Equal to any list pattern with equal element patterns in the same order.
		/// </summary>
		public override bool equals(object @object) {
			if (@object is ListPattern) {
				return java.lang.Object.instancehelper_equals(elementPatterns, ((ListPattern) @object).getElementPatterns());
			} else
				return false;
		}

		public override int hashCode() {
			return 31 + java.lang.Object.instancehelper_hashCode(elementPatterns);
		}

		public override string toString() {
			return java.lang.Object.instancehelper_toString(elementPatterns);
		}
	}
}
