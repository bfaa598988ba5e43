/*
 * Undoable edit that renames a ClassGenerator, storing the old and new class names. doEdit writes
 * newName to the model, and undo writes oldName back after the base undo. The two-argument
 * constructors differ in which name they read from the model's current class name, so one must be
 * built after the rename and the other before it.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	[Serializable]
	public class ChangeClassNameUndoableEdit : AbstractClassGeneratorUndoableEdit
	{
		/// <summary>
		/// Meant for use after the rename is already applied: the model's current name is taken as
		/// newName. With a null model, newName is null.
		/// </summary>
		[LineNumberTable(new byte[] { 105, 105, 103, 131, 206, 167 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChangeClassNameUndoableEdit(string oldName, ClassGenerator model)
			: base(model)
		{
			setOldName(oldName);
			if (model != null)
				setNewName(model.getClassName());
			else
				setNewName(null);
		}

		[LineNumberTable(new byte[] { 160, 122, 145 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			model.setClassName(newName);
		}

		/// <summary>
		/// Meant for use before the rename: the model's current name is captured as oldName. A null
		/// model gives a null oldName.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 79, 105, 131, 206, 135, 135 })]
		public ChangeClassNameUndoableEdit(ClassGenerator model, string newName)
			: base(model)
		{
			if (model != null)
				setOldName(model.getClassName());
			else
				setOldName(null);
			setNewName(newName);
		}

		/// <summary>
		/// Takes both names as given and reads nothing from the model.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 60, 105, 103, 135 })]
		public ChangeClassNameUndoableEdit(string oldName, ClassGenerator model, string newName)
			: base(model)
		{
			setOldName(oldName);
			setNewName(newName);
		}

		protected internal string oldName;

		protected internal string newName;

		public virtual void setOldName(string oldName)
		{
			this.oldName = oldName;
		}

		public virtual void setNewName(string newName)
		{
			this.newName = newName;
		}

		/// <summary>
		/// Leaves model and both names null; they must be set before doEdit or undo can act.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 43, 137 })]
		public ChangeClassNameUndoableEdit()
			: this(null, null, null)
		{
		}

		public virtual string getOldName()
		{
			return oldName;
		}

		public virtual string getNewName()
		{
			return newName;
		}

		/// <summary>
		/// Does nothing to the model when it is null. If oldName was never set, null is written
		/// back as the class name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 109, 102, 136, 177 })]
		public override void undo()
		{
			base.undo();
			if (model != null)
				model.setClassName(oldName);
		}

		[HideFromJava]
		protected ChangeClassNameUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
