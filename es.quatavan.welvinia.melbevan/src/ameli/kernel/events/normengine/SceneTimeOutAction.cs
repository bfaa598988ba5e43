/*
 * Norm-engine action for a scene timeout, carrying a conversation, a timestamp and the names of a
 * source and a target state. Constructors let the base store time and conversation, then set both
 * states through the virtual setters. equals and hashCode extend the base versions with the two
 * states, null-safely. As a result, two timeouts on the same conversation and time differ when
 * either state differs.
 */
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using java.util;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.norms;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction" })]
	public class SceneTimeOutAction : DefaultConversationEvent, NormEngineAction, NormEngineEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, ActionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent
	{
		// May be null; equality and hashing treat null as its own value.
		protected internal string sourceState;

		protected internal string targetState;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneTimeOutAction(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation,
			string sourceState, string targetState)
			: this(conversation, sourceState, targetState, java.lang.System.currentTimeMillis())
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneTimeOutAction(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation,
			string sourceState, string targetState, long time)
			: base(time, conversation)
		{
			// The setters are virtual, so a subclass override runs here, before that subclass's
			// own constructor body.
			setSourceState(sourceState);
			setTargetState(targetState);
		}
		
		public virtual void setSourceState(string sourceState)
		{
			this.sourceState = sourceState;
		}
		
		public virtual void setTargetState(string targetState)
		{
			this.targetState = targetState;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool equalsSourceState(SceneTimeOutAction a)
		{
			// Two null states count as equal, and a null state never equals a non-null one.
			if (sourceState == null)
				return a.getSourceState() == null ? true : false;
			
			// string.Equals is ordinal and case-sensitive, so "Open" and "open" differ.
			return sourceState.Equals(a.getSourceState());
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool equalsTargetState(SceneTimeOutAction a)
		{
			// Same null rule as the source state: both null matches, one null does not.
			if (targetState == null)
				return a.getTargetState() == null ? true : false;
			
			return targetState.Equals(a.getTargetState());
		}
		
		public virtual string getSourceState()
		{
			return sourceState;
		}
		
		public virtual string getTargetState()
		{
			return targetState;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneTimeOutAction()
			: this(null, null, null)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// The identity shortcut skips the base and state comparisons.
			if (this == @object)
				return true;
			
			// Here base.equals runs before the type test, the reverse of the order in the sibling
			// actions.
			if (base.equals(@object) && @object is SceneTimeOutAction)
			{
				SceneTimeOutAction a = (SceneTimeOutAction)@object;
				return this.equalsSourceState(a) && this.equalsTargetState(a) ? true : false;
			}
			
			return false;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Combines as ((base*31)+source)*31+target, with a null state adding 0. For example,
			// base 1, source "a" (Java hash 97) and a null target give 31, then 128, then 3968.
			int a = base.hashCode();
			a *= 31;
			if (sourceState != null)
				a += java.lang.String.instancehelper_hashCode(sourceState);
			
			a *= 31;
			if (targetState != null)
				a += java.lang.String.instancehelper_hashCode(targetState);
			
			return a;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Null fields print as the text null.
			return $"SceneTimeOutAction [conversation={(object) conversation ?? "null"}, " +
				   $"sourceState={sourceState ?? "null"}, " +
				   $"targetState={targetState ?? "null"}, " +
				   $"timeStamp={this.timeStamp}]";
		}
	}
}
