/*
 * Models an arc of a scene: a named, describable transition from a source state to a target state,
 * holding a list of arc actions. The states are set at construction or through setters and may
 * stay null. equals requires the describable base to agree, then compares actions, source and
 * target in that order, each through a helper that accepts null. hashCode folds the same three
 * values into the base hash by repeated multiply-by-31, so equal arcs hash alike. toString prints
 * the arc with its source and target names and its action list.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	[Implements(new[]{"es.quatavan.welvinia.melbevan.common.model.SceneArc"})]
	public class SceneArcImpl : DefaultNamedAndDescribable, SceneArc, SceneTypeComponent, Describable, Named, Comparable
	{
		// Live synchronized list returned by getArcActions. Unlike the lists in the arc-action
		// classes, it is compared in order.
		protected internal List actions;

		protected internal SceneState source;

		protected internal SceneState target;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 87, 137, 113, 103, 135 })]
		public SceneArcImpl(string name, SceneState source, SceneState target)
			: base(name)
		{
			// The list starts empty. Source and target are stored as given, including the null
			// that the shorter constructors pass.
			actions = Collections.synchronizedList(new ArrayList(0));
			this.source = source;
			this.target = target;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 63, 137 })]
		public SceneArcImpl()
			: this(null, null, null)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 74, 137 })]
		public SceneArcImpl(string name)
			: this(name, null, null)
		{
		}

		public virtual SceneState getSourceState()
		{
			return source;
		}

		public virtual void setSourceState(SceneState state)
		{
			source = state;
		}

		public virtual SceneState getTargetState()
		{
			return target;
		}

		public virtual void setTargetState(SceneState state)
		{
			target = state;
		}

		public virtual List getArcActions()
		{
			return actions;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 121, 132, 130, 177, 103, 255, 1,
			70
		})]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj is SceneArc && base.equals(obj))
			{
				SceneArc other = (SceneArc)obj;
				// Each helper runs only if the one before it returned true.
				return (this.equalsArcActions(other) ? 1 : 0) != 0 && (this.equalsSourceState(other) ? 1 : 0) != 0 && (this.equalsTargetState(other) ? 1 : 0) != 0;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 218, 135, 101, 136, 174, 101, 104,
			174, 101, 104, 174
		})]
		public override int hashCode()
		{
			// With base hash h, the result is ((h*31 + actions)*31 + source)*31 + target, where a
			// null field adds 0 at its step.
			int hash = base.hashCode();
			hash *= 31;
			if (actions != null)
			{
				// The list hash depends on element order, which matches the ordered comparison in
				// equalsArcActions.
				hash += Object.instancehelper_hashCode(actions);
			}
			hash *= 31;
			if (source != null)
			{
				hash += Object.instancehelper_hashCode(source);
			}
			hash *= 31;
			if (target != null)
			{
				hash += Object.instancehelper_hashCode(target);
			}
			return hash;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 152, 136, 205
		})]
		protected internal virtual bool equalsArcActions(SceneArc sceneArc)
		{
			// Two nulls count as equal. Otherwise list equals compares size and then elements
			// position by position, so [a, b] and [b, a] differ.
			if (actions == null)
			{
				return ((sceneArc.getArcActions() == null) ? 1 : 0) != 0;
			}
			return Object.instancehelper_equals(actions, sceneArc.getArcActions());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 174, 136, 205
		})]
		protected internal virtual bool equalsSourceState(SceneArc sceneArc)
		{
			// Null on both sides is equal, but a null source against a set one is not.
			if (source == null)
			{
				return ((sceneArc.getSourceState() == null) ? 1 : 0) != 0;
			}
			return Object.instancehelper_equals(source, sceneArc.getSourceState());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 196, 136, 205
		})]
		protected internal virtual bool equalsTargetState(SceneArc sceneArc)
		{
			if (target == null)
			{
				return ((sceneArc.getTargetState() == null) ? 1 : 0) != 0;
			}
			return Object.instancehelper_equals(target, sceneArc.getTargetState());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 245, 102, 108, 109, 108, 136, 146,
			108, 136, 146, 108, 141
		})]
		public override string toString()
		{
			StringBuffer buffer = new StringBuffer();
			buffer.append("\n SceneArc '");
			buffer.append(name);
			buffer.append("' from '");
			// A missing state leaves its quotes empty, for example from '' to 'B'.
			if (source != null)
			{
				buffer.append(source.getName());
			}
			buffer.append("' to '");
			if (target != null)
			{
				buffer.append(target.getName());
			}
			buffer.append("':\n\t actions: ");
			buffer.append(this.actions);
			return buffer.toString();
		}

		// Forwards .NET comparisons to compareTo so both sides sort arcs the same way.
		[HideFromJava]
		int System.IComparable.CompareTo(object obj)
		{
			return this.compareTo(obj);
		}
	}
}
