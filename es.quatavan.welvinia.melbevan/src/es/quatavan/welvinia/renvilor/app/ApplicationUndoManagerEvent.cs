/*
 * Carries an undo manager notification: the manager as event source and the edit concerned, which
 * is null when the one-argument constructor is used. toString shows both parts, which is what the
 * manager's error logs print.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.lang;
using IKVM.Attributes;

namespace es.quatavan.welvinia.renvilor.app
{
	[Serializable]
	public class ApplicationUndoManagerEvent : java.util.EventObject
	{
		private const long serialVersionUID = 1L;

		protected internal javax.swing.undo.UndoableEdit edit;

		public virtual javax.swing.undo.UndoableEdit getEdit()
		{
			return this.edit;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			53,
			105,
			135
		})]
		public ApplicationUndoManagerEvent(ApplicationUndoManager source, javax.swing.undo.UndoableEdit edit) : base(source)
		{
			this.edit = edit;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			38,
			136
		})]
		public ApplicationUndoManagerEvent(ApplicationUndoManager source) : this(source, null)
		{
		}

		[LineNumberTable(122)]
		public virtual ApplicationUndoManager getApplicationUndoManager()
		{
			// The cast holds for events built by the two public constructors, since both accept
			// only an ApplicationUndoManager as source.
			return (ApplicationUndoManager)this.source;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(145)]
		public override string toString()
		{
			return "ApplicationUndoManagerEvent(manager:" + this.source + ", edit:" + this.edit + ")";
		}

		[HideFromJava]
		protected ApplicationUndoManagerEvent(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
