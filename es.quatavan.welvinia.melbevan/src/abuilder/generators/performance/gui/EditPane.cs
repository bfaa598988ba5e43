/*
 * Base panel for editors that show one element and report edits to registered EditPaneListeners.
 * Subclasses supply updatePane, getEditElement and storeData, and stopEditing just calls
 * storeData. The constructor installs an EditPaneChangeListener bound to this pane, so document,
 * action and table events wired to subclass widgets become dataChanged calls on every registered
 * listener. Model-changed listeners are kept separately in a ModelChangedSupport keyed by model,
 * and the overloads that take no model use whatever getEditElement returns at the moment of the
 * call.
 */
using System;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences;
using es.quatavan.welvinia.renvilor.app;
using UserPreferences = es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.extensions;
using java.util;
using javax.swing;
using javax.swing.undo;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[Serializable]
	public abstract class EditPane : JPanel,Editor
	{
		
		/// <summary>
		/// Loaded for the runtime class, since getClass returns the concrete subclass, so each pane
		/// reads its own bundle.
		/// </summary>
		protected internal DoubleResourceBundle paneProperties;

		
		protected internal EditPaneChangeListener changeListener;

		
		protected internal ProjectGenerator projectGenerator;

		
		protected internal UserPreferences userPreferences;

		
		/// <summary>
		/// Created lazily by addListener and reset to null when the last listener is removed, which
		/// is why every notifier and getListeners checks for null first.
		/// </summary>
		protected internal List listenerList;

		
		/// <summary>
		/// Stays null until setUndoManager is called; until then addEdit drops edits without error.
		/// </summary>
		protected internal UndoManager undoManager;

		
		protected internal ModelChangedSupport listeners;

		public EditPane(UserPreferences userPreferences)
			: base()
		{
			this.userPreferences = userPreferences;
			paneProperties = new DoubleResourceBundle(this.getClass());
			projectGenerator = null;
			listenerList = null;
			// Goes through the virtual setter, so a subclass override of setChangeListener runs
			// before the subclass constructor body.
			setChangeListener(new EditPaneChangeListener(this));
			listeners = new ModelChangedSupport();
		}


		public virtual void setChangeListener(EditPaneChangeListener changeListener)
		{
			this.changeListener = changeListener;
		}


		public virtual void setUndoManager(UndoManager undoManager)
		{
			this.undoManager = undoManager;
		}


		
		/// <summary>
		/// Always reports that editing may stop; nothing is validated here.
		/// </summary>
		public virtual bool stopEditing()
		{
			storeData();
			return true;
		}


		public abstract void updatePane(object obj);

		public abstract object getEditElement();

		public abstract void storeData();

		
		/// <summary>
		/// Calls listeners in registration order; the three inform methods share this shape and
		/// differ only in the callback used.
		/// </summary>
		protected internal virtual void informListenersDataChanged(object @object)
		{
			if (listenerList == null)
			{
				return;
			}
			Iterator iter = listenerList.iterator();
			while (iter.hasNext())
			{
				((EditPaneListener)iter.next()).dataChanged(this, @object);
			}
		}


		
		protected internal virtual void informListenersDataStored(object @object)
		{
			if (listenerList == null)
			{
				return;
			}
			Iterator iter = listenerList.iterator();
			while (iter.hasNext())
			{
				((EditPaneListener)iter.next()).dataStored(this, @object);
			}
		}


		
		protected internal virtual void informListenersPaneUpdated(object @object)
		{
			if (listenerList == null)
			{
				return;
			}
			Iterator iter = listenerList.iterator();
			while (iter.hasNext())
			{
				((EditPaneListener)iter.next()).paneUpdated(this, @object);
			}
		}


		protected internal virtual void setProjectGenerator(ProjectGenerator projectGenerator)
		{
			this.projectGenerator = projectGenerator;
		}


		
		public virtual void addListener(EditPaneListener l)
		{
			if (l == null)
			{
				return;
			}
			if (listenerList == null)
			{
				// LinkedList keeps duplicates, so a listener added twice is called twice per
				// event.
				listenerList = new LinkedList();
			}
			listenerList.add(l);
		}


		
		public virtual void removeListener(EditPaneListener l)
		{
			if (l == null)
			{
				return;
			}
			if (listenerList == null)
			{
				return;
			}
			// Only the first matching entry is removed; a listener added twice needs two removals.
			listenerList.remove(l);
			if (listenerList.size() == 0)
			{
				listenerList = null;
			}
		}


		
		public virtual EditPaneListener[] getListeners()
		{
			EditPaneListener[] result = new EditPaneListener[0];
			if (listenerList == null)
			{
				return result;
			}
			// Passing a zero-length typed array lets toArray allocate an EditPaneListener array of
			// the list's size.
			result = (EditPaneListener[])listenerList.toArray(result);
			return result;
		}


		
		public virtual void addEdit(UndoableEdit edit)
		{
			if (undoManager != null)
			{
				undoManager.addEdit(edit);
			}
		}


		
		public virtual bool removeModelChangedListener(object model, ModelChangedListener listener)
		{
			return listeners.removeModelChangedListener(model, listener);
		}


		
		/// <summary>
		/// The model is taken from getEditElement now; if the pane later edits another element, the
		/// same overload used for removal targets the new element instead.
		/// </summary>
		public virtual bool addModelChangedListener(ModelChangedListener listener)
		{
			return listeners.addModelChangedListener(getEditElement(), listener);
		}


		
		public virtual bool addModelChangedListener(string attribute, ModelChangedListener listener)
		{
			return listeners.addModelChangedListener(getEditElement(), attribute, listener);
		}


		
		public virtual bool addModelChangedListener(object model, string attribute, ModelChangedListener listener)
		{
			return listeners.addModelChangedListener(model, attribute, listener);
		}


		
		public virtual bool removeModelChangedListener(string attribute, ModelChangedListener listener)
		{
			return listeners.removeModelChangedListener(getEditElement(), attribute, listener);
		}


		
		public virtual bool removeModelChangedListener(object model, string attribute, ModelChangedListener listener)
		{
			return listeners.removeModelChangedListener(model, attribute, listener);
		}


		
		/// <summary>
		/// Fires for the current edit element; the int result is passed through unchanged from
		/// ModelChangedSupport.
		/// </summary>
		protected internal virtual int fireModelChanged(string attribute, object oldValue, object newValue)
		{
			return listeners.fireModelChanged(getEditElement(), attribute, oldValue, newValue);
		}

		
		public virtual bool removeModelChangedListener(ModelChangedListener listener)
		{
			return listeners.removeModelChangedListener(getEditElement(), listener);
		}


		protected EditPane(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
