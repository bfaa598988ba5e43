/*
 * Provides an abstract Swing panel for editors that keeps an AgentBuilder, the model being edited
 * and a ModelChangedSupport registry. The constructor sets up the shared state, has the subclass
 * build its components, localizes them and only then stores the model. The undo helpers pass edits
 * to the AgentBuilder's undo manager when an AgentBuilder is present. The listener methods and
 * fireModelChanged delegate to the registry, keyed by the current model unless a model is passed
 * in explicitly.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

using java.awt;
using java.beans;
using java.io;
using java.util;
using javax.swing;
using javax.swing.undo;

using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.editor {

	[Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.editor.ABuilderEditor" })]
	[Serializable]
	public abstract class AbstractABuilderPanelEditor : JPanel, ABuilderEditor, ModelEditor, Editor
	{
		// Each undo helper checks this for null and falls back to a false or null result, but
		// localize and getLocalization call it directly.
		protected internal AgentBuilder agentBuilder;

		protected internal object model;

		// This is created in the constructor before buildComponents runs, so subclass setup code
		// can already register or fire listeners.
		protected internal ModelChangedSupport listeners;

		// This only stores the reference and fires no event. It is called last in the constructor,
		// so an override can fill in components that already exist.
		public virtual void setModel(object model)
		{
			this.model = model;
		}

		[LineNumberTable(new byte[] { 73, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AbstractABuilderPanelEditor(AgentBuilder agentBuilder) : this(agentBuilder, null)
		{
		}

		public virtual object getModel()
		{
			return model;
		}

		[LineNumberTable(new byte[] { 160, 88, 103, 134 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setLocale(Locale locale)
		{
			base.setLocale(locale);
			// This rereads the localized strings so the visible text follows the new locale.
			localize();
		}

		[LineNumberTable(216)]
	[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DoubleResourceBundle getLocalization()
		{
			// The lookup is keyed by the runtime class, so each concrete subclass gets its own
			// bundle rather than this base class's.
			return agentBuilder.getLocalizationFor(java.lang.Object.instancehelper_getClass(this));
		}

		[LineNumberTable(new byte[] { 160, 134, 136, 108, 202 })]
	[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool addEdit(UndoableEdit edit)
		{
			if (agentBuilder != null)
			{
				ABuilderUndoManager aBuilderUndoManager = agentBuilder.getUndoManager();
				return aBuilderUndoManager.addEdit(edit);
			}
			// With no AgentBuilder the edit is not recorded anywhere, and false tells the caller
			// so.
			return false;
		}

		[LineNumberTable(new byte[] { 160, 158, 136, 108, 103, 194 })]
	[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool undoAndRemoveTo(UndoableEdit edit)
		{
			if (agentBuilder != null)
			{
				ABuilderUndoManager aBuilderUndoManager = agentBuilder.getUndoManager();
				aBuilderUndoManager.undoAndRemoveTo(edit);
				// True only means an undo manager existed and was called, not that any edit was
				// actually undone.
				return true;
			}
			return false;
		}

		[LineNumberTable(new byte[] { 160, 181, 136, 108, 201 })]
	[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual UndoableEdit getCurrentUndoEdit()
		{
			if (agentBuilder != null)
			{
				ABuilderUndoManager aBuilderUndoManager = agentBuilder.getUndoManager();
				return aBuilderUndoManager.getCurrentUndoEdit();
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(321)]
		public virtual bool addModelChangedListener(ModelChangedListener listener)
		{
			// The one-argument overloads bind to whatever the model field holds now, so after
			// setModel swaps the model, a remove must pass the old model explicitly to reach a
			// listener added earlier.
			return listeners.addModelChangedListener(model, listener);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(342)]
		public virtual bool addModelChangedListener(object model, ModelChangedListener listener)
		{
			return listeners.addModelChangedListener(model, listener);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(359)]
		public virtual bool removeModelChangedListener(ModelChangedListener listener)
		{
			return listeners.removeModelChangedListener(model, listener);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(380)]
		public virtual bool removeModelChangedListener(object model, ModelChangedListener listener)
		{
			return listeners.removeModelChangedListener(model, listener);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(403)]
		public virtual bool addModelChangedListener(string attribute, ModelChangedListener listener)
		{
			return listeners.addModelChangedListener(model, attribute, listener);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(432)]
		public virtual bool addModelChangedListener(object model, string attribute, ModelChangedListener listener)
		{
			return listeners.addModelChangedListener(model, attribute, listener);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(459)]
		public virtual bool removeModelChangedListener(string attribute, ModelChangedListener listener)
		{
			return listeners.removeModelChangedListener(model, attribute, listener);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(488)]
		public virtual bool removeModelChangedListener(object model, string attribute, ModelChangedListener listener)
		{
			return listeners.removeModelChangedListener(model, attribute, listener);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(512)]
		protected internal virtual int fireModelChanged(string attribute, object oldValue, object newValue)
		{
			// The model passed along is the current field, and the int returned is whatever the
			// registry reports.
			return listeners.fireModelChanged(model, attribute, oldValue, newValue);
		}

		[LineNumberTable(new byte[] { 85, 109, 103, 139, 102, 134, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AbstractABuilderPanelEditor(AgentBuilder agentBuilder, object model) : base(new GridBagLayout())
		{
			// The order matters here: agentBuilder and listeners must exist before
			// buildComponents, components must exist before localize, and setModel comes last.
			this.agentBuilder = agentBuilder;
			listeners = new ModelChangedSupport();
			buildComponents();
			localize();
			setModel(model);
		}

	[LineNumberTable(new byte[] { 160, 114, 151 })]
	[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void localize()
		{
			// This uses the same per-class lookup as getLocalization, then hands the bundle to the
			// subclass's localize.
			localize(agentBuilder.getLocalizationFor(java.lang.Object.instancehelper_getClass(this)));
		}

		[HideFromReflection]
		public abstract bool stopEditing();

		protected internal abstract void buildComponents();

		protected internal abstract void localize(DoubleResourceBundle drb);

		[IKVM.Attributes.HideFromJava]
		protected AbstractABuilderPanelEditor(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
