/*
 * Holds one TaskGenerator reference and defines copying, cloning, equality and hashing by that
 * reference alone. The copy constructor and clone share the same generator object with the source.
 * Two actions are equal when their generators are equal or both null.
 */
using System;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	public class LaunchTaskAction : java.lang.Object, TaskAction, java.lang.Cloneable.__Interface
	{
		private TaskGenerator generator;
		
		/// <returns> the generator
		/// </returns>
		public virtual TaskGenerator getGenerator()
		{
			return generator;
		}
		
		public LaunchTaskAction(LaunchTaskAction action)
		{
			// A null source leaves generator null, so copying null gives an action with no
			// generator.
			if (action != null)
			{
				generator = action.generator;
			}
		}
		
		/// <summary>
		/// Two nulls are equal and null against non-null is not; the same reference returns true
		/// before Equals runs.
		/// </summary>
		protected internal virtual bool equals(System.Object object1, System.Object object2)
		{
			if (object1 == null)
			{
				return !(object2 != null);
			}
			if (object1 == object2)
			{
				return true;
			}
			return object1.Equals(object2);
		}
		
		public LaunchTaskAction()
		{
			generator = null;
		}
		
		/// <param name="generator">
		/// the generator to set
		/// </param>
		public LaunchTaskAction(TaskGenerator generator)
		{
			this.generator = generator;
		}
		
		public override System.String toString()
		{
			return "LaunchTaskAction()";
		}
		
		public override System.Object clone()
		{
			return new LaunchTaskAction(this);
		}
		
		public override bool equals(System.Object @object)
		{
			if (@object == null || !(@object is LaunchTaskAction))
			{
				return false;
			}
			LaunchTaskAction action = (LaunchTaskAction) @object;
			return equals(this.generator, action.getGenerator());
		}
		
		public override int hashCode()
		{
			// With no generator the hash is 31; a generator hashing to 5 gives 36.
			int result = 31;
			if (generator != null)
			{
				result += generator.hashCode();
			}
			return result;
		}
	}
}
