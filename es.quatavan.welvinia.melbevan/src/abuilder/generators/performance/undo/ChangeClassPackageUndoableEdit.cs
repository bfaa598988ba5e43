/*
 * Undoable edit that moves a ClassGenerator to another package, storing the old and new package
 * values. doEdit writes newPackage to the model, and undo restores oldPackage after the base undo.
 * One two-argument constructor reads the old package from the model and must run before the
 * change. The other reads the new package and must run after it.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	[Serializable]
	public class ChangeClassPackageUndoableEdit : AbstractClassGeneratorUndoableEdit
	{
		/// <summary>
		/// Meant for use before the change: the model's current package becomes oldPackage. A null
		/// model gives null.
		/// </summary>
		[LineNumberTable(new byte[] { 79, 105, 131, 206, 135, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChangeClassPackageUndoableEdit(ClassGenerator model, string newPackage)
			: base(model)
		{
			if (model != null)
				setOldPackage(model.getClassPackage());
			else
				setOldPackage(null);
			setNewPackage(newPackage);
		}

		[LineNumberTable(new byte[] { 160, 122, 145 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			model.setClassPackage(newPackage);
		}

		/// <summary>
		/// Uses both package values as given and reads nothing from the model.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 60, 105, 103, 135 })]
		public ChangeClassPackageUndoableEdit(string oldPackage, ClassGenerator model, string newPackage)
			: base(model)
		{
			setOldPackage(oldPackage);
			setNewPackage(newPackage);
		}

		protected internal string oldPackage;

		protected internal string newPackage;

		public virtual void setOldPackage(string oldPackage)
		{
			this.oldPackage = oldPackage;
		}

		public virtual void setNewPackage(string newPackage)
		{
			this.newPackage = newPackage;
		}

		/// <summary>
		/// Leaves model and both packages null; they must be set before the edit can act.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 43, 137 })]
		public ChangeClassPackageUndoableEdit()
			: this(null, null, null)
		{
		}

		/// <summary>
		/// Meant for use after the change is applied: the model's current package becomes
		/// newPackage. A null model gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 105, 105, 103, 131, 206, 167 })]
		public ChangeClassPackageUndoableEdit(string oldPackage, ClassGenerator model)
			: base(model)
		{
			setOldPackage(oldPackage);
			if (model != null)
				setNewPackage(model.getClassPackage());
			else
				setNewPackage(null);
		}

		public virtual string getOldPackage()
		{
			return oldPackage;
		}

		public virtual string getNewPackage()
		{
			return newPackage;
		}

		/// <summary>
		/// Skipped when model is null. If oldPackage was never set, undo writes null as the class
		/// package.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 109, 102, 136, 177 })]
		public override void undo()
		{
			base.undo();
			if (model != null)
				model.setClassPackage(oldPackage);
		}

		[HideFromJava]
		protected ChangeClassPackageUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
