/*
 * A task action with no state: every instance prints as ShutDownTaskAction(), equals any other,
 * and clone returns a fresh instance.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	public class ShutDownTaskAction : global::java.lang.Object, global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskAction, global::java.lang.Cloneable.__Interface
	{
		
		/// <summary>
		/// The copy constructor ignores its argument, since there are no fields to copy.
		/// </summary>
		public ShutDownTaskAction(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ShutDownTaskAction action)

		{
		}
		
		public ShutDownTaskAction()

		{
		}
		
		public override global::System.String toString()

		{
			return "ShutDownTaskAction()";
		}
		
		public override global::System.Object clone()

		{
			return new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ShutDownTaskAction(this);
		}
		
		public override bool equals(global::System.Object @object)

		{
			if (this == @object)
			{
				return true;
			}
			// Any non-null ShutDownTaskAction, including a subclass instance, counts as equal
			// because there is no state to compare.
			if ((@object == default(global::System.Object)) || (!(@object is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ShutDownTaskAction)))
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// A constant hash is consistent with equals, which treats every instance as equal.
		/// </summary>
		public override int hashCode()

		{
			return 31;
		}
	}
}
