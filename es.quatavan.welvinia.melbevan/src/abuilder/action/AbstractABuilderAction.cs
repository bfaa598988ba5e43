/*
 * Base for Swing actions bound to an AgentBuilder. Each action registers for changes to the user's
 * language preference and relabels itself from a resource bundle picked by its runtime class. It
 * also passes undoable edits on to the builder's undo manager.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.action
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using IKVM.Attributes;
	using global::java.lang;
	using global::javax.swing;
	using global::javax.swing.undo;

	using AbstractLocalizableAction = es.quatavan.welvinia.renvilor.i18n.AbstractLocalizableAction;

	using UserPreferenceChangedListener = es.quatavan.welvinia.renvilor.app.UserPreferenceChangedListener;

	using UserPreferenceChangedEvent = es.quatavan.welvinia.renvilor.app.UserPreferenceChangedEvent;

	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

	[Serializable, Implements(new string[] { "es.quatavan.welvinia.renvilor.app.UserPreferenceChangedListener" })]
	public abstract class AbstractABuilderAction : AbstractLocalizableAction, UserPreferenceChangedListener
	{
		// Instance fields
		protected internal AgentBuilder agentBuilder;

		// Instance Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			99, 140
		})]
		protected internal virtual DoubleResourceBundle getLocalizedResources()
		{
			ABuilderUserPreferences aBuilderUserPreferences = agentBuilder.getUserPreferences();
			// The bundle is looked up again on every call, keyed by the concrete subclass, so each
			// subclass gets its own texts in the language now chosen.
			return aBuilderUserPreferences.getLocalizationFor(global::java.lang.Object.instancehelper_getClass(this));
		}

		// Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			58, 136, 103, 140, 205, 146
		})]
		public AbstractABuilderAction(AgentBuilder agentBuilder)
		{
			this.agentBuilder = agentBuilder;
			ABuilderUserPreferences aBuilderUserPreferences = this.agentBuilder.getUserPreferences();
			// The listener is registered before the first localize call, so a language change that
			// comes after construction is never missed.
			aBuilderUserPreferences.addUserPreferenceChangedListener("aBuilder.user.language", this);
			// Localizing at once gives the action its texts before it is shown in any menu.
			localize(aBuilderUserPreferences.getLocalizationFor(global::java.lang.Object.instancehelper_getClass(this)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			88, 140
		})]
		public virtual void userPreferenceChanged(UserPreferenceChangedEvent @event)
		{
			// The event's contents are ignored. Any notification for the language key simply
			// reloads the bundle and relabels the action.
			localize(getLocalizedResources());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			114, 136, 194, 108
		})]
		protected internal virtual bool addEdit(UndoableEdit edit)
		{
			// With no builder there is no undo manager to reach, so both addEdit and removeEdit
			// report false.
			if (agentBuilder == null)
			{
				return false;
			}
			ABuilderUndoManager undoManager = agentBuilder.getUndoManager();
			// The result is whatever the builder's undo manager returns for the edit.
			return undoManager.addEdit(edit);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 71, 136, 194, 108
		})]
		protected internal virtual bool removeEdit(UndoableEdit edit)
		{
			if (agentBuilder == null)
			{
				return false;
			}
			ABuilderUndoManager undoManager = agentBuilder.getUndoManager();
			return undoManager.removeEdit(edit);
		}

		[HideFromJava]
		protected AbstractABuilderAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

	}
}
