/*
 * Represents a task action that holds a single SceneGenerator. Equality, hashing and cloning all
 * rest on that one reference. The text form is the generator's class name, or an empty string when
 * either the generator or its class name is null.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskAction"
	})]
	public class LaunchScenePerfAction : java.lang.Object, TaskAction, java.lang.Cloneable.__Interface
	{
		
		
		private SceneGenerator generator;
		
		public virtual SceneGenerator getGenerator()
		{
			return generator;
		}

		[LineNumberTable(42), MethodImpl(MethodImplOptions.NoInlining)]
		public LaunchScenePerfAction(LaunchScenePerfAction action)
		{
			
			// A null source leaves generator null. This constructor does not chain to the default
			// one and relies on the field's default value.
			if (action != null)
			{
				generator = action.generator;
			}
		}

		[LineNumberTable(new byte[]
		{
			106, 99, 136, 132, 162
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool equals(object object1, object object2)
		{
			// Null matches only null, and the same reference matches at once; in all other cases
			// object1's own equals decides.
			if (object1 == null)
			{
				return object2 == null;
			}
			if (object1 == object2)
			{
				return true;
			}
			return java.lang.Object.instancehelper_equals(object1, object2);
		}

		[LineNumberTable(20), MethodImpl(MethodImplOptions.NoInlining)]
		public LaunchScenePerfAction()
		{
			
			generator = null;
		}
		
		[LineNumberTable(31), MethodImpl(MethodImplOptions.NoInlining)]
		public LaunchScenePerfAction(SceneGenerator generator)
		{
			
			this.generator = generator;
		}
		
		[LineNumberTable(110), MethodImpl(MethodImplOptions.NoInlining)]
		public override object clone()
		{
			return new LaunchScenePerfAction(this);
		}

		[LineNumberTable(new byte[]
		{
			83, 139, 162, 103
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if (@object == null || !(@object is LaunchScenePerfAction))
			{
				return false;
			}
			LaunchScenePerfAction other = (LaunchScenePerfAction)@object;
			// Going through the helper lets two actions with null generators compare as equal.
			return equals(generator, other.getGenerator());
		}
		
		[LineNumberTable(new byte[]
		{
			125, 99, 104, 142
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// A null generator gives 31; otherwise the result is 31 plus the generator's hash.
			int hash = 31;
			if (generator != null)
			{
				hash += generator.hashCode();
			}
			return hash;
		}

		[LineNumberTable(new byte[]
		{
			160, 77, 136, 108, 131, 198, 226, 69
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// The result is never null: a missing generator or a missing class name both give "".
			if (generator != null)
			{
				string className = generator.getClassName();
				if (className == null)
				{
					return "";
				}
				return className;
			}
			else
			{
				return "";
			}
		}
	}
}
