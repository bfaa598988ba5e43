using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// Implementation of the instance pattern component: matches exactly one value.
	/// </summary>
	/// <seealso cref= InstancePattern </seealso>
	public class InstancePatternImpl : java.lang.Object , InstancePattern {
		protected internal object instance;
		
		public InstancePatternImpl(object instance) {
			setInstance(instance);
		}
		
		public InstancePatternImpl() : this(null) {
		}
		
		public virtual object getInstance() {
			return instance;
		}

		public virtual void setInstance(object instance) {
			this.instance = instance;
		}

		/// <summary>
		/// Equal to any instance pattern holding an equal value (null equals null).
		/// </summary>
		public override bool equals(object @object) {
			if (@object is InstancePattern) {
				object other = ((InstancePattern) @object).getInstance();
				return (instance == null) ? other == null : java.lang.Object.instancehelper_equals(instance, other);
			} else
				return false;
		}

		public override int hashCode() {
			int code = 31;
			if (instance != null)
				code += java.lang.Object.instancehelper_hashCode(instance);
			return code;
		}

		public override string toString() {
			return java.lang.String.valueOf(instance);
		}
	}
}
