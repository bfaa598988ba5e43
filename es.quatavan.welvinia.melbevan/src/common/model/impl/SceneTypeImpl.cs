using System;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	/// <summary>
	/// A named, described scene type with properties: its dialogical framework, states, arcs
	/// and role constraints. The list getters hand out the live lists.
	/// </summary>
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.SceneType"})]
	public class SceneTypeImpl : DefaultNamedDescribableAndPropertyable, es.quatavan.welvinia.melbevan.common.model.SceneType
	{
		protected internal es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework;
		protected internal java.util.List states;
		protected internal java.util.List arcs;
		protected internal java.util.List roleConstraints;

		public SceneTypeImpl() : this((String)null)
		{
		}

		public SceneTypeImpl(String name) : base(name)
		{
			states = NamedLists.create();
			arcs = NamedLists.create();
			roleConstraints = NamedLists.create();
		}

		/// <summary>
		/// Copies a scene type: the same dialogical framework and new lists holding the same
		/// states, arcs and role constraints. A null source gives an empty scene type.
		/// </summary>
		public SceneTypeImpl(es.quatavan.welvinia.melbevan.common.model.SceneType sceneType) : base(sceneType)
		{
			states = NamedLists.create();
			arcs = NamedLists.create();
			roleConstraints = NamedLists.create();
			if (sceneType != null)
			{
				setDialogicalFramework(sceneType.getDialogicalFramework());
				states.addAll(sceneType.getStates());
				arcs.addAll(sceneType.getArcs());
				roleConstraints.addAll(sceneType.getRoleConstraints());
			}
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.DialogicalFramework getDialogicalFramework()
		{
			return dialogicalFramework;
		}

		public virtual void setDialogicalFramework(es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework)
		{
			this.dialogicalFramework = dialogicalFramework;
		}

		public virtual java.util.List getStates()
		{
			return states;
		}

		public virtual java.util.List getArcs()
		{
			return arcs;
		}

		public virtual java.util.List getRoleConstraints()
		{
			return roleConstraints;
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.SceneState getState(String name)
		{
			return (es.quatavan.welvinia.melbevan.common.model.SceneState)NamedLists.find(states, name);
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.SceneArc getArc(String name)
		{
			return (es.quatavan.welvinia.melbevan.common.model.SceneArc)NamedLists.find(arcs, name);
		}

		/// <summary>
		/// Equal when the base parts, the dialogical framework and the three lists (in order) are
		/// equal. The hash code stays the base one.
		/// </summary>
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is es.quatavan.welvinia.melbevan.common.model.SceneType && base.equals(@object))
			{
				es.quatavan.welvinia.melbevan.common.model.SceneType other = (es.quatavan.welvinia.melbevan.common.model.SceneType)@object;
				return ((dialogicalFramework == null) ? other.getDialogicalFramework() == null : java.lang.Object.instancehelper_equals(dialogicalFramework, other.getDialogicalFramework()))
					&& java.lang.Object.instancehelper_equals(states, other.getStates())
					&& java.lang.Object.instancehelper_equals(arcs, other.getArcs())
					&& java.lang.Object.instancehelper_equals(roleConstraints, other.getRoleConstraints());
			}
			return false;
		}

		[HideFromJava]
		int System.IComparable.CompareTo(object other)
		{
			return compareTo(other);
		}
	}
}
