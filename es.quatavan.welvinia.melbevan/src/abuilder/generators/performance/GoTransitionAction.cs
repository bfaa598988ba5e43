/*
 * Represents a task action made of a transition name and a TransitionGenerator, and gives it
 * copying, value equality, hashing, a text form and cloning, all built on those two fields. Both
 * fields start null and can be replaced through the setters at any time. equals and hashCode read
 * the same two fields with the same null handling, so equal actions hash alike. clone goes through
 * the copy constructor.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{

	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskAction"
	})]
	public class GoTransitionAction : java.lang.Object, TaskAction, java.lang.Cloneable.__Interface
	{
		protected internal string transition;

		protected internal TransitionGenerator transitionGenerator;

		[LineNumberTable(31), MethodImpl(MethodImplOptions.NoInlining)]
		public GoTransitionAction()
		{
			
			transition = null;
			transitionGenerator = null;
		}
		
		public virtual string getTransition()
		{
			return transition;
		}
		
		public virtual TransitionGenerator getTransitionGenerator()
		{
			return transitionGenerator;
		}
		
		[LineNumberTable(64), MethodImpl(MethodImplOptions.NoInlining)]
		public GoTransitionAction(GoTransitionAction action) : this()
		{
			
			// A null source is allowed; it leaves both fields null, as already set by the chained
			// default constructor.
			if (action != null)
			{
				transition = action.getTransition();
				transitionGenerator = action.getTransitionGenerator();
			}
		}
		
		[LineNumberTable(48), MethodImpl(MethodImplOptions.NoInlining)]
		public GoTransitionAction(string transition, TransitionGenerator transitionGenerator) : this()
		{
			
			this.transition = transition;
			this.transitionGenerator = transitionGenerator;
		}
		
		public virtual void setTransition(string transition)
		{
			this.transition = transition;
		}
		
		public virtual void setTransitionGenerator(TransitionGenerator transitionGenerator)
		{
			this.transitionGenerator = transitionGenerator;
		}
		
		[LineNumberTable(new byte[]
		{
			126, 139, 162, 103, 103, 223, 2, 103, 
			255, 7, 69
		}), MethodImpl(MethodImplOptions.NoInlining)]
		
		public override bool equals(object @object)
		{
			if (@object == null || !(@object is GoTransitionAction))
			{
				return false;
			}
			GoTransitionAction other = (GoTransitionAction)@object;
			string otherTransition = other.getTransition();
			// Transitions match when their text is equal or both are null; a null on only one side
			// fails at once without looking at the generators.
			if ((transition != null && java.lang.String.instancehelper_equals(transition, otherTransition)) || (transition == null && otherTransition == null))
			{
				TransitionGenerator otherGenerator = other.getTransitionGenerator();
				// Generators follow the same rule: the generator's own equals decides, and two
				// nulls also count as a match.
				return (this.transitionGenerator != null && this.transitionGenerator.equals(otherGenerator)) || (this.transitionGenerator == null && otherGenerator == null);
			}
			return false;
		}
		
		[LineNumberTable(new byte[]
		{
			160, 90, 130, 104, 142, 133, 104, 142
		}), MethodImpl(MethodImplOptions.NoInlining)]
		
		public override int hashCode()
		{
			// With both fields null the result is (1 * 31) * 31 = 961; otherwise it is ((1 +
			// transition hash) * 31 + generator hash) * 31.
			int hash = 1;
			if (transition != null)
			{
				hash += java.lang.String.instancehelper_hashCode(transition);
			}
			hash *= 31;
			if (transitionGenerator != null)
			{
				hash += transitionGenerator.hashCode();
			}
			return hash * 31;
		}
		
		[LineNumberTable(225), MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Null fields are appended as the text "null" by the Java StringBuilder.
			return new java.lang.StringBuilder().append("GoTransitionAction(transition: ").append(transition).append(" ,transitionGenerator: ").append(transitionGenerator).append(")").toString();
		}
		
		[LineNumberTable(235), MethodImpl(MethodImplOptions.NoInlining)]
		public override object clone()
		{
			// The clone gets the same transition and generator values through the copy
			// constructor.
			return new GoTransitionAction(this);
		}
	}
}
