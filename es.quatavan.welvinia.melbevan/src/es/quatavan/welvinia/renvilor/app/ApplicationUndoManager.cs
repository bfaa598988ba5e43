/*
 * Extends the Swing undo manager so that outside code is told when an edit is undone, redone,
 * added or removed. Undo, redo and removal listeners, plus edit-added listeners without a filter,
 * share one EventListenerList keyed by listener type and created on first use. Edit-added
 * listeners paired with a filter live in a separate list of FilteredListener entries. The
 * overridden undo, redo and addEdit call the base class first and then the matching fire method,
 * while removeEdit and undoAndRemoveTo report removals. Each fire method builds one event holding
 * the manager and the edit, passes it to every listener, and logs a listener's exception instead
 * of letting it escape.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.runtime;
using ikvm.@internal;
using org.apache.log4j;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.renvilor.app
{
	[Serializable]
	public class ApplicationUndoManager : javax.swing.undo.UndoManager
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Holds every listener kind except filtered ones. It is null until the first add and is
		/// set back to null when a removal leaves no listener of any type, so every reader checks
		/// for null first.
		/// </summary>
		protected internal javax.swing.@event.EventListenerList listeners;

		/// <summary>
		/// Filter and listener pairs read by fireEditAdded. It is created as a synchronized list on
		/// first use and set back to null when its last entry is removed or all listeners are
		/// cleared.
		/// </summary>
		[Signature("Ljava/util/List<Les/quatavan/welvinia/renvilor/app/ApplicationUndoManager$FilteredListener;>;")]
		protected internal global::java.util.List editAddedListenersByFilter;

		/// <summary>
		/// Edit captured just before the latest undo or redo, exposed through
		/// getLastUndoOrRedoEdit; null until the first of them.
		/// </summary>
		protected internal javax.swing.undo.UndoableEdit lastUndoOrRedoEdit;

		/// <summary>
		/// Returns false only for null, otherwise true. Duplicates are not checked, and
		/// EventListenerList keeps a listener added twice as two entries, so it is notified twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			160,
			207,
			131,
			194,
			136,
			139,
			113
		})]
		public virtual bool addUndoActionListener(UndoActionListener listener)
		{
			if (listener == null)
			{
				return false;
			}
			if (this.listeners == null)
			{
				this.listeners = new javax.swing.@event.EventListenerList();
			}
			this.listeners.add(ClassLiteral<UndoActionListener>.Value, listener);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			161,
			88,
			131,
			194,
			136,
			139,
			113
		})]
		public virtual bool addRedoActionListener(RedoActionListener listener)
		{
			if (listener == null)
			{
				return false;
			}
			if (this.listeners == null)
			{
				this.listeners = new javax.swing.@event.EventListenerList();
			}
			this.listeners.add(ClassLiteral<RedoActionListener>.Value, listener);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			161,
			226,
			131,
			194,
			136,
			139,
			113
		})]
		public virtual bool addEditAddedListener(EditAddedListener listener)
		{
			if (listener == null)
			{
				return false;
			}
			if (this.listeners == null)
			{
				this.listeners = new javax.swing.@event.EventListenerList();
			}
			this.listeners.add(ClassLiteral<EditAddedListener>.Value, listener);
			return true;
		}

		/// <summary>
		/// Notifies each undo listener with one shared event and returns how many were registered,
		/// including any that threw. A listener's exception is logged at error level under the
		/// logger of the runtime class and the loop moves on to the next. With no listener list it
		/// returns 0 without building an event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			161,
			34,
			136,
			162,
			145,
			99,
			135,
			136,
			137,
			170,
			252,
			76,
			226,
			54,
			130,
			109,
			142,
			255,
			43,
			52,
			233,
			86
		})]
		protected internal virtual int fireUndoActionDone(javax.swing.undo.UndoableEdit edit)
		{
			if (this.listeners == null)
			{
				return 0;
			}
			// getListeners hands back a fresh array, so a listener that adds or removes listeners
			// during its callback does not change this loop.
			object[] undoListeners = this.listeners.getListeners(ClassLiteral<UndoActionListener>.Value);
			int count = undoListeners.Length;
			if (count > 0)
			{
				ApplicationUndoManagerEvent applicationUndoManagerEvent = new ApplicationUndoManagerEvent(this, edit);
				int i = 0;
				while (i < count)
				{
					UndoActionListener undoActionListener = (UndoActionListener)undoListeners[i];
					try
					{
						undoActionListener.undoActionDone(applicationUndoManagerEvent);
					}
					catch (Exception ex)
					{
						Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
						if (logger.isEnabledFor(Level.ERROR))
						{
							logger.error("The listener '" + undoActionListener + "' could not be informed about '" + applicationUndoManagerEvent + "', because :'" + global::java.lang.Throwable.instancehelper_getMessage(ex) + "'", ex);
						}
					}
					i++;
				}
			}
			return count;
		}

		/// <summary>
		/// Works like fireUndoActionDone, but for redo listeners and their redoActionDone callback.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			161,
			171,
			136,
			194,
			145,
			99,
			135,
			136,
			137,
			170,
			252,
			76,
			226,
			54,
			130,
			109,
			142,
			255,
			43,
			52,
			233,
			86
		})]
		protected internal virtual int fireRedoActionDone(javax.swing.undo.UndoableEdit edit)
		{
			if (this.listeners == null)
			{
				return 0;
			}
			object[] redoListeners = this.listeners.getListeners(ClassLiteral<RedoActionListener>.Value);
			int count = redoListeners.Length;
			if (count > 0)
			{
				ApplicationUndoManagerEvent applicationUndoManagerEvent = new ApplicationUndoManagerEvent(this, edit);
				int i = 0;
				while (i < count)
				{
					RedoActionListener redoActionListener = (RedoActionListener)redoListeners[i];
					try
					{
						redoActionListener.redoActionDone(applicationUndoManagerEvent);
					}
					catch (Exception ex)
					{
						Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
						if (logger.isEnabledFor(Level.ERROR))
						{
							logger.error("The listener '" + redoActionListener + "' could not be informed about '" + applicationUndoManagerEvent + "', because :'" + global::java.lang.Throwable.instancehelper_getMessage(ex) + "'", ex);
						}
					}
					i++;
				}
			}
			return count;
		}

		/// <summary>
		/// Notifies filtered listeners whose filter accepts the edit, and then every unfiltered
		/// edit-added listener. It returns the number of listeners called, counting those that
		/// threw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			162,
			142,
			176,
			194,
			134,
			136,
			108,
			134,
			146,
			105,
			132,
			233,
			57,
			230,
			77,
			136,
			151,
			153,
			9,
			232,
			71,
			103,
			135,
			137,
			139,
			175,
			253,
			76,
			226,
			54,
			130,
			109,
			142,
			255,
			44,
			52,
			235,
			86
		})]
		protected internal virtual int fireEditAdded(javax.swing.undo.UndoableEdit edit)
		{
			// Returns 0 only when both stores are absent; either one alone is enough to go on.
			if (this.listeners == null && this.editAddedListenersByFilter == null)
			{
				return 0;
			}
			// Recipients are gathered before any is called: accepted filtered listeners in
			// registration order, then the unfiltered ones. Example: filter A accepts, filter B
			// rejects, and one plain listener exists, so the list holds two entries and the method
			// returns 2.
			global::java.util.List list = new global::java.util.ArrayList();
			if (this.editAddedListenersByFilter != null)
			{
				int count = this.editAddedListenersByFilter.size();
				for (int i = 0; i < count; i++)
				{
					ApplicationUndoManager.FilteredListener filteredListener = (ApplicationUndoManager.FilteredListener)this.editAddedListenersByFilter.get(i);
					// apply returns the paired listener or null. A filter that throws is logged
					// inside apply and counts as a rejection.
					EditAddedListener editAddedListener = filteredListener.apply(edit);
					if (editAddedListener != null)
					{
						list.add(editAddedListener);
					}
				}
			}
			if (this.listeners != null)
			{
				// The cast holds because getListeners builds an array of the requested listener
				// type.
				EditAddedListener[] addedListeners = (EditAddedListener[])this.listeners.getListeners(ClassLiteral<EditAddedListener>.Value);
				int length = addedListeners.Length;
				int j = 0;
				while (j < length)
				{
					EditAddedListener listener = addedListeners[j];
					list.add(listener);
					j++;
				}
			}
			int size = list.size();
			if (size > 0)
			{
				ApplicationUndoManagerEvent applicationUndoManagerEvent = new ApplicationUndoManagerEvent(this, edit);
				int k = 0;
				while (k < size)
				{
					EditAddedListener editAddedListener = (EditAddedListener)list.get(k);
					try
					{
						editAddedListener.editAdded(applicationUndoManagerEvent);
					}
					catch (Exception ex)
					{
						Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
						if (logger.isEnabledFor(Level.ERROR))
						{
							logger.error("The listener '" + editAddedListener + "' could not be informed about '" + applicationUndoManagerEvent + "', because :'" + global::java.lang.Throwable.instancehelper_getMessage(ex) + "'", ex);
						}
					}
					k++;
				}
			}
			return size;
		}

		/// <summary>
		/// Works like fireUndoActionDone, but for removal listeners. removeEdit calls it once per
		/// call, and only for the edit that was asked for.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			163,
			151,
			136,
			162,
			145,
			99,
			135,
			136,
			137,
			202,
			252,
			76,
			226,
			54,
			130,
			109,
			142,
			255,
			43,
			51,
			233,
			87
		})]
		protected internal virtual int fireEditRemoved(javax.swing.undo.UndoableEdit edit)
		{
			if (this.listeners == null)
			{
				return 0;
			}
			object[] removedListeners = this.listeners.getListeners(ClassLiteral<EditRemovedListener>.Value);
			int count = removedListeners.Length;
			if (count > 0)
			{
				ApplicationUndoManagerEvent applicationUndoManagerEvent = new ApplicationUndoManagerEvent(this, edit);
				int i = 0;
				while (i < count)
				{
					EditRemovedListener editRemovedListener = (EditRemovedListener)removedListeners[i];
					try
					{
						editRemovedListener.editRemoved(applicationUndoManagerEvent);
					}
					catch (Exception ex)
					{
						Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
						if (logger.isEnabledFor(Level.ERROR))
						{
							logger.error("The listener '" + editRemovedListener + "' could not be informed about '" + applicationUndoManagerEvent + "', because :'" + global::java.lang.Throwable.instancehelper_getMessage(ex) + "'", ex);
						}
					}
					i++;
				}
			}
			return count;
		}

		[LineNumberTable(new byte[]
		{
			160,
			141,
			108,
			102,
			141
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			// The edit has to be captured before base.undo, because afterwards editToBeUndone
			// points at the edit before it. Listeners receive this captured edit. If base.undo
			// throws, the field has already changed but no listener is told.
			this.lastUndoOrRedoEdit = this.editToBeUndone();
			base.undo();
			this.fireUndoActionDone(this.lastUndoOrRedoEdit);
		}

		/// <summary>
		/// Looks for the edit by reference, starting from the newest end, and removes it together
		/// with every later edit through trimEdits, which also calls die on each removed edit.
		/// Example: edits [a, b, c] and removing b trims indexes 1 to 2, leaving [a]. Only b is
		/// reported to removal listeners, not c. Returns false for null or for an edit that is not
		/// held.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			162,
			222,
			131,
			194,
			110,
			134,
			143,
			104,
			104,
			226,
			58,
			230,
			76
		})]
		public virtual bool removeEdit(javax.swing.undo.UndoableEdit edit)
		{
			if (edit == null)
			{
				return false;
			}
			int last = this.edits.size() - 1;
			for (int i = last; i >= 0; i--)
			{
				if (edit == this.edits.elementAt(i))
				{
					this.trimEdits(i, last);
					this.fireEditRemoved(edit);
					return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160,
			101,
			136,
			103,
			103,
			135
		})]
		public ApplicationUndoManager()
		{
			// All stores start null; the add methods create them when first needed.
			this.listeners = null;
			this.editAddedListenersByFilter = null;
			this.lastUndoOrRedoEdit = null;
		}

		/// <summary>
		/// Removes every kind of listener at once. The filtered list is emptied before its
		/// reference is dropped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized), LineNumberTable(new byte[]
		{
			160,
			118,
			103,
			136,
			107,
			167
		})]
		protected internal virtual void clearAllListeners()
		{
			this.listeners = null;
			if (this.editAddedListenersByFilter != null)
			{
				this.editAddedListenersByFilter.clear();
				this.editAddedListenersByFilter = null;
			}
		}

		[LineNumberTable(new byte[]
		{
			160,
			161,
			108,
			102,
			141
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override void redo()
		{
			// Captured before base.redo for the same reason as in undo, because editToBeRedone
			// moves on once the redo is done.
			this.lastUndoOrRedoEdit = this.editToBeRedone();
			base.redo();
			this.fireRedoActionDone(this.lastUndoOrRedoEdit);
		}

		[LineNumberTable(new byte[]
		{
			160,
			180,
			137,
			194,
			104
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool addEdit(javax.swing.undo.UndoableEdit edit)
		{
			// Edit-added listeners fire only when the base manager accepts the edit. The base call
			// returns false, for example, once the manager is no longer in progress.
			if (!base.addEdit(edit))
			{
				return false;
			}
			this.fireEditAdded(edit);
			return true;
		}

		/// <summary>
		/// EventListenerList.remove ignores a listener it does not hold, so the type's count is
		/// compared before and after to tell whether anything was removed. Example: with two undo
		/// listeners, removing a registered one gives 2 then 1 and returns true, while an unknown
		/// one leaves 2 and returns false. The shared list is dropped only when the total over all
		/// types reaches 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			160,
			239,
			139,
			194,
			145,
			131,
			194,
			113,
			145,
			134,
			194,
			141,
			167
		})]
		public virtual bool removeUndoActionListener(UndoActionListener listener)
		{
			if (listener == null || this.listeners == null)
			{
				return false;
			}
			int listenerCount = this.listeners.getListenerCount(ClassLiteral<UndoActionListener>.Value);
			if (listenerCount == 0)
			{
				return false;
			}
			this.listeners.remove(ClassLiteral<UndoActionListener>.Value, listener);
			int listenerCount2 = this.listeners.getListenerCount(ClassLiteral<UndoActionListener>.Value);
			if (listenerCount - 1 != listenerCount2)
			{
				return false;
			}
			if (this.listeners.getListenerCount() == 0)
			{
				this.listeners = null;
			}
			return true;
		}

		/// <summary>
		/// Same count check as removeUndoActionListener, applied to redo listeners.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			161,
			120,
			139,
			194,
			145,
			131,
			194,
			113,
			145,
			134,
			194,
			141,
			167
		})]
		public virtual bool removeRedoActionListener(RedoActionListener listener)
		{
			if (listener == null || this.listeners == null)
			{
				return false;
			}
			int listenerCount = this.listeners.getListenerCount(ClassLiteral<RedoActionListener>.Value);
			if (listenerCount == 0)
			{
				return false;
			}
			this.listeners.remove(ClassLiteral<RedoActionListener>.Value, listener);
			int listenerCount2 = this.listeners.getListenerCount(ClassLiteral<RedoActionListener>.Value);
			if (listenerCount - 1 != listenerCount2)
			{
				return false;
			}
			if (this.listeners.getListenerCount() == 0)
			{
				this.listeners = null;
			}
			return true;
		}

		/// <summary>
		/// Both arguments are required. Each call appends a new entry, even for a pair already
		/// present, and returns the result of List.add.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			162,
			5,
			134,
			194,
			136,
			209
		})]
		public virtual bool addEditAddedListener(UndoableEditFilter filter, EditAddedListener listener)
		{
			if (listener == null || filter == null)
			{
				return false;
			}
			if (this.editAddedListenersByFilter == null)
			{
				this.editAddedListenersByFilter = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(1));
			}
			return this.editAddedListenersByFilter.add(new ApplicationUndoManager.FilteredListener(this, filter, listener));
		}

		/// <summary>
		/// Removes only a registration made without a filter. Pairs added with a filter need the
		/// two-argument overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			162,
			38,
			139,
			194,
			145,
			131,
			194,
			113,
			145,
			134,
			194,
			141,
			167
		})]
		public virtual bool removeEditAddedListener(EditAddedListener listener)
		{
			if (listener == null || this.listeners == null)
			{
				return false;
			}
			int listenerCount = this.listeners.getListenerCount(ClassLiteral<EditAddedListener>.Value);
			if (listenerCount == 0)
			{
				return false;
			}
			this.listeners.remove(ClassLiteral<EditAddedListener>.Value, listener);
			int listenerCount2 = this.listeners.getListenerCount(ClassLiteral<EditAddedListener>.Value);
			if (listenerCount - 1 != listenerCount2)
			{
				return false;
			}
			if (this.listeners.getListenerCount() == 0)
			{
				this.listeners = null;
			}
			return true;
		}

		/// <summary>
		/// Removes the first entry whose filter and listener are the same objects as those given,
		/// then returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			162,
			93,
			174,
			194,
			108,
			134,
			178,
			138,
			109,
			133,
			135,
			226,
			52,
			230,
			82
		})]
		public virtual bool removeEditAddedListener(UndoableEditFilter filter, EditAddedListener listener)
		{
			if (listener == null || filter == null || this.editAddedListenersByFilter == null)
			{
				return false;
			}
			int count = this.editAddedListenersByFilter.size();
			for (int i = 0; i < count; i++)
			{
				ApplicationUndoManager.FilteredListener filteredListener = (ApplicationUndoManager.FilteredListener)this.editAddedListenersByFilter.get(i);
				if (filteredListener.sameAs(filter, listener))
				{
					this.editAddedListenersByFilter.remove(i);
					// count is the size taken before removal, so count - 1 == 0 means the list is
					// now empty and can be dropped.
					if (count - 1 == 0)
					{
						this.editAddedListenersByFilter = null;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The edit the next undo would reverse, as reported by the base manager; null when there
		/// is none.
		/// </summary>
		[LineNumberTable(882), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual javax.swing.undo.UndoableEdit getCurrentUndoEdit()
		{
			return this.editToBeUndone();
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(896)]
		public virtual javax.swing.undo.UndoableEdit getCurrentRedoEdit()
		{
			return this.editToBeRedone();
		}

		/// <summary>
		/// Undoes and discards edits from the newest backward until the next edit to undo is the
		/// given one; that edit is neither undone nor removed. Each step fires undo listeners and
		/// then removal listeners. If the given edit is never reached, the loop stops when nothing
		/// more can be undone.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			163,
			27,
			103,
			140,
			102,
			104,
			201
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void undoAndRemoveTo(javax.swing.undo.UndoableEdit edit)
		{
			javax.swing.undo.UndoableEdit undoableEdit = this.editToBeUndone();
			while (this.canUndo())
			{
				if (undoableEdit == edit)
				{
					break;
				}
				this.undo();
				// undoableEdit was captured before undo, so the edit just undone is the one
				// removed.
				this.removeEdit(undoableEdit);
				undoableEdit = this.editToBeUndone();
			}
		}

		public virtual javax.swing.undo.UndoableEdit getLastUndoOrRedoEdit()
		{
			return this.lastUndoOrRedoEdit;
		}

		[LineNumberTable(new byte[]
		{
			163,
			68,
			131,
			194,
			136,
			139,
			113
		}), MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual bool addEditRemovedListener(EditRemovedListener listener)
		{
			// Returns false only for null. Like the other add methods, it does not check for
			// duplicates.
			if (listener == null)
			{
				return false;
			}
			if (this.listeners == null)
			{
				this.listeners = new javax.swing.@event.EventListenerList();
			}
			this.listeners.add(ClassLiteral<EditRemovedListener>.Value, listener);
			return true;
		}

		/// <summary>
		/// Same count check as removeUndoActionListener, applied to removal listeners.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			163,
			100,
			139,
			194,
			145,
			131,
			194,
			113,
			145,
			134,
			194,
			141,
			167
		}), MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual bool removeEditRemovedListener(EditRemovedListener listener)
		{
			if (listener == null || this.listeners == null)
			{
				return false;
			}
			int listenerCount = this.listeners.getListenerCount(ClassLiteral<EditRemovedListener>.Value);
			if (listenerCount == 0)
			{
				return false;
			}
			this.listeners.remove(ClassLiteral<EditRemovedListener>.Value, listener);
			int listenerCount2 = this.listeners.getListenerCount(ClassLiteral<EditRemovedListener>.Value);
			if (listenerCount - 1 != listenerCount2)
			{
				return false;
			}
			if (this.listeners.getListenerCount() == 0)
			{
				this.listeners = null;
			}
			return true;
		}

		[HideFromJava]
		protected ApplicationUndoManager(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Pairs a filter with the listener it guards. The manager reference is used only to pick
		/// the logger.
		/// </summary>
		[InnerClass(null, Modifiers.Protected)]
		[SourceFile("ApplicationUndoManager.java")]
		public class FilteredListener : global::java.lang.Object
		{
			protected internal UndoableEditFilter filter;

			protected internal EditAddedListener listener;

			[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
			internal ApplicationUndoManager manager;

			[LineNumberTable(new byte[]
			{
				61,
				143,
				103,
				135
			}), MethodImpl(MethodImplOptions.NoInlining)]
			public FilteredListener(ApplicationUndoManager aum, UndoableEditFilter filter, EditAddedListener listener)
			{
				this.manager = aum;
				this.filter = filter;
				this.listener = listener;
			}

			public virtual bool sameAs(UndoableEditFilter filter, EditAddedListener listener)
			{
				// Compares by reference, so equal but distinct filter or listener objects do not
				// match.
				return this.filter == filter && this.listener == listener;
			}

			[LineNumberTable(new byte[]
			{
				85,
				142,
				223,
				1,
				183,
				129,
				146,
				142,
				191,
				29
			}), MethodImpl(MethodImplOptions.NoInlining)]
			public virtual EditAddedListener apply(javax.swing.undo.UndoableEdit edit)
			{
				// An exception thrown by the filter is logged and turned into null, so
				// fireEditAdded skips this listener and goes on.
				try
				{
					if (this.filter.apply(edit))
					{
						return this.listener;
					}
					return null;
				}
				catch (Exception ex)
				{
					Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this.manager));
					if (logger.isEnabledFor(Level.ERROR))
					{
						logger.error("Could not apply the filter '" + this.filter + "', because :'" + global::java.lang.Throwable.instancehelper_getMessage(ex) + "'", ex);
					}
				}
				return null;
			}
		}
	}
}
