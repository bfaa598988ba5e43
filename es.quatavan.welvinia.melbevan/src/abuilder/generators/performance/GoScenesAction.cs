/*
 * Mutable holder of an outRole, a through string, an accessScenes flag and an array of way
 * patterns. The copy constructor, which clone uses, copies outRole and each pattern into new
 * objects and shares the string. equals and hashCode use outRole, through and wayPatterns, with
 * patterns compared as an unordered collection. accessScenes takes no part, so actions that differ
 * only in it are equal and hash alike. Setters and the four-argument constructor store the given
 * references, including the array, without copying.
 */
using System;
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
using IKVM.Attributes;


namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskAction" })]
	public class GoScenesAction : java.lang.Object, TaskAction, java.lang.Cloneable.__Interface
	{
		// Starts with null references and accessScenes set to true.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			59, 168, 103, 103, 103, 135
		})]
		public GoScenesAction()
		{
			this.outRole = null;
			this.through = null;
			this.accessScenes = true;
			this.wayPatterns = null;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute getOutRole()
		{
			return this.outRole;
		}

		public virtual string getThrough()
		{
			return this.through;
		}

		public virtual bool getAccessScenes()
		{
			return this.accessScenes;
		}

		public virtual WayAttributePattern[] getWayPatterns()
		{
			return this.wayPatterns;
		}

		// Null-safe equality: two nulls are equal and a null and a non-null are not. The same
		// reference is equal without calling equals; otherwise Java equals of object1 decides.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 167, 99, 136, 132, 162
		})]
		protected internal virtual bool equals(object object1, object object2)
		{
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

		// Lengths must match before matching starts. For [a, b] against [b, a], each element finds
		// a partner, giving true. For [a, a] against [a, b], the second a finds its only equal
		// slot already used, giving false. Null elements match null elements, and the search is
		// quadratic in the length.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 192, 99, 136, 131, 130, 132, 130, 134, 162,
			102, 102
		})]
		protected internal virtual bool equals(object[] object1, object[] object2)
		{
			if (object1 == null)
			{
				return object2 == null;
			}
			if (object2 == null)
			{
				return false;
			}
			if (object1 == object2)
			{
				return true;
			}
			if (object1.Length != object2.Length)
			{
				return false;
			}
			// Arrays are compared ignoring order by matching each element with an unused equal
			// element of the other array; neither array is modified.
			bool[] used = new bool[object2.Length];
			for (int i = 0; i < object1.Length; i++)
			{
				int j = 0;
				while (j < object2.Length && (used[j] || !this.equals(object1[i], object2[j])))
				{
					j++;
				}
				if (j == object2.Length)
				{
					return false;
				}
				used[j] = true;
			}
			return true;
		}

		// Chains to the default constructor, so a null action yields the defaults, and a null
		// outRole or pattern array in action stays null here.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			103, 104, 134, 104, 177, 140, 140, 103, 99, 109,
			108, 48, 230, 70
		})]
		public GoScenesAction(GoScenesAction action) : this()
		{
			if (action != null)
			{
				if (action.getOutRole() != null)
				{
					this.outRole = new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute(action.getOutRole());
				}
				this.through = action.getThrough();
				this.accessScenes = action.getAccessScenes();
				WayAttributePattern[] wayPatterns = action.getWayPatterns();
				if (wayPatterns != null)
				{
					// A fresh array of fresh pattern copies keeps later changes to either action's
					// patterns from reaching the other.
					this.wayPatterns = new WayAttributePattern[wayPatterns.Length];
					for (int i = 0; i < this.wayPatterns.Length; i++)
					{
						this.wayPatterns[i] = new WayAttributePattern(wayPatterns[i]);
					}
				}
			}
		}

		// Unlike the copy constructor, this keeps the caller's outRole and array, so later changes
		// to them show through this action.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 109, 99, 168, 103, 103, 103, 136
		})]
		public GoScenesAction(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute outRole, string through, bool accessScenes, WayAttributePattern[] wayPatterns)
		{
			this.outRole = outRole;
			this.through = through;
			this.accessScenes = accessScenes;
			this.wayPatterns = wayPatterns;
		}

		public virtual void setOutRole(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute outRole)
		{
			this.outRole = outRole;
		}

		public virtual void setThrough(string through)
		{
			this.through = through;
		}

		public virtual void setAccessScenes(bool accessScenes)
		{
			this.accessScenes = accessScenes;
		}

		public virtual void setWayPatterns(WayAttributePattern[] wayPatterns)
		{
			this.wayPatterns = wayPatterns;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 142, 139, 162, 103
		})]
		public override bool equals(object @object)
		{
			// Any GoScenesAction, including a subclass instance, can be equal. The other object's
			// getters are used, so subclass overrides of them take effect.
			return @object != null && @object is GoScenesAction && (this.equals(this.outRole, ((GoScenesAction)@object).getOutRole()) && this.equals(this.through, ((GoScenesAction)@object).getThrough()) && this.equals(this.wayPatterns, ((GoScenesAction)@object).getWayPatterns()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 220, 99, 104, 174, 101, 104, 174, 101, 104,
			179
		})]
		public override int hashCode()
		{
			// Mixes the three compared fields by multiply-by-31 steps. With all three null, the
			// result is 31 × 31 × 31 × 31 = 923521.
			int hash = 31;
			if (this.outRole != null)
			{
				hash += this.outRole.hashCode();
			}
			hash *= 31;
			if (this.through != null)
			{
				hash += java.lang.String.instancehelper_hashCode(this.through);
			}
			hash *= 31;
			if (this.wayPatterns != null)
			{
				// Element hashes are summed so the result does not depend on order, matching equals.
				for (int i = 0; i < this.wayPatterns.Length; i++)
				{
					if (this.wayPatterns[i] != null)
					{
						hash += java.lang.Object.instancehelper_hashCode(this.wayPatterns[i]);
					}
				}
			}
			return hash * 31;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 245, 102, 108, 104, 148, 172, 108, 141, 108,
			104, 185, 172, 140
		})]
		public override string toString()
		{
			// Builds "GoScenesAction(outRole: …, through: …, wayPatterns: [...])", listing the
			// patterns through Arrays.asList; accessScenes is not shown.
			StringBuffer stringBuffer = new StringBuffer();
			stringBuffer.append("GoScenesAction(outRole: ");
			if (this.outRole != null)
			{
				stringBuffer.append(this.outRole.toString());
			}
			else
			{
				stringBuffer.append("null");
			}
			stringBuffer.append(", through: ");
			stringBuffer.append(this.through);
			stringBuffer.append(", wayPatterns: ");
			if (this.wayPatterns != null)
			{
				stringBuffer.append(java.lang.Object.instancehelper_toString(Arrays.asList(this.wayPatterns)));
			}
			else
			{
				stringBuffer.append("null");
			}
			stringBuffer.append(")");
			return stringBuffer.toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(389)]
		public override object clone()
		{
			// Returns a copy made by the copy constructor rather than a field-by-field copy, so
			// outRole and the patterns are new objects.
			return new GoScenesAction(this);
		}

		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute outRole;

		protected internal string through;

		protected internal bool accessScenes;

		protected internal WayAttributePattern[] wayPatterns;
	}
}
