using System;
using IKVM.Attributes;
using StringBuffer = java.lang.StringBuffer;
using Object = java.lang.Object;
using Collections = java.util.Collections;
using ArrayList = java.util.ArrayList;

namespace es.quatavan.welvinia.melbevan.common.model.impl {
	/// <summary>
	/// A call of a function type: the function name and its arguments in order. Equality and
	/// hashing use the name and the arguments.
	/// </summary>
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.FunctionInstance"})]
	public class FunctionInstanceImpl:DefaultNamed, es.quatavan.welvinia.melbevan.common.model.FunctionInstance, System.IComparable {

		/// <summary>The arguments in order; never null.</summary>
		protected internal java.util.List arguments;

		public FunctionInstanceImpl():this(null) {
		}

		public FunctionInstanceImpl(String name):base(name) {
			// Synchronized list so single calls are atomic; scans lock on the list itself.
			arguments = Collections.synchronizedList(new ArrayList(0));
		}

		public FunctionInstanceImpl(String name, java.util.List arguments):this(name) {
			if (arguments != null) {
				this.arguments.addAll(arguments);
			}
		}

		/// <summary>
		/// Replaces the arguments by the elements of the given list (kept in a list of its own).
		/// </summary>
		protected internal virtual void setArgumentsList(java.util.List arguments) {
			lock (this.arguments) {
				this.arguments.clear();
				if (arguments != null) {
					this.arguments.addAll(arguments);
				}
			}
		}

		public virtual object[] getArguments() {
			return arguments.toArray();
		}

		public virtual int getArgumentsCount() {
			return arguments.size();
		}

		public virtual object getArgument(int i) {
			return arguments.get(i);
		}

		public virtual void addArgument(object argument) {
			arguments.add(argument);
		}

		public virtual void addArgument(int i, object argument) {
			arguments.add(i, argument);
		}

		public virtual bool removeArgument(object argument) {
			return arguments.remove(argument);
		}

		public virtual object removeArgument(int i) {
			return arguments.remove(i);
		}

		public override bool equals(object @object) {
			if (this == @object) {
				return true;
			}
			if (@object is es.quatavan.welvinia.melbevan.common.model.FunctionInstance && base.equals(@object)) {
				es.quatavan.welvinia.melbevan.common.model.FunctionInstance other = (es.quatavan.welvinia.melbevan.common.model.FunctionInstance) @object;
				object[] thisArguments = getArguments();
				object[] otherArguments = other.getArguments();
				if (thisArguments.Length != otherArguments.Length) {
					return false;
				}
				for (int i = 0; i < thisArguments.Length; i++) {
					// Reference-equal arguments, including both null, match.
					if (thisArguments[i] != otherArguments[i]) {
						if (thisArguments[i] == null || !Object.instancehelper_equals(thisArguments[i], otherArguments[i])) {
							return false;
						}
					}
				}
				return true;
			}
			return false;
		}

		public override int hashCode() {
			int result = base.hashCode();
			object[] values = getArguments();
			for (int i = 0; i < values.Length; i++) {
				result *= 31;
				if (values[i] != null) {
					result += Object.instancehelper_hashCode(values[i]);
				}
			}
			return result;
		}

		/// <summary>
		/// Gives <c>name(argument1, argument2, ...)</c>; a null name or argument prints as null.
		/// </summary>
		public override String toString() {
			StringBuffer sb = new StringBuffer();
			sb.append(name);
			sb.append("(");
			object[] values = getArguments();
			for (int i = 0; i < values.Length; i++) {
				if (i > 0) {
					sb.append(", ");
				}
				sb.append(values[i]);
			}
			sb.append(")");
			return sb.toString();
		}

		[HideFromJava]
		int System.IComparable.CompareTo(System.Object p0) {
			return this.compareTo(p0);
		}
	}
}
