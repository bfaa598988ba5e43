/*
 * Keeps a wizard step's title, editor component and links to the previous and next steps in plain
 * fields. Every constructor funnels into the four-argument one, which stores each value through a
 * setter. When the wizard asks for the editor, the step records the wizard and sets the buttons
 * from its links. Previous is shown only when a previous step exists. Next is shown with Finish
 * hidden when a next step exists, and the reverse when it does not. Cancel is shown in every case.
 * Equality compares both links and the title, and the editor is ignored.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.awt;

namespace es.quatavan.welvinia.renvilor.wizard
{
	/// <summary>
	/// The Signature attribute records a type parameter bounded by Component. In C# the editor
	/// members use Component directly.
	/// </summary>
	[Signature("<T:Ljava/awt/Component;>Les/quatavan/welvinia/renvilor/wizard/AbstractWizardStep;")]
	public class DefaultWizardStep : AbstractWizardStep
	{
		/// <summary>
		/// Only stores the link. The buttons reflect it the next time getWizardStepEditor runs, and
		/// the other step's nextStep is left unchanged.
		/// </summary>
		public virtual void setPreviousStep(WizardStep previousStep)
		{
			this.previousStep = previousStep;
		}

		/// <summary>
		/// Setting null makes this step show Finish instead of Next on its next display.
		/// </summary>
		public virtual void setNextStep(WizardStep nextStep)
		{
			this.nextStep = nextStep;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Les/quatavan/welvinia/renvilor/wizard/WizardStep;Ljava/lang/String;Les/quatavan/welvinia/renvilor/wizard/WizardStep;TT;)V")]
		public DefaultWizardStep(WizardStep previousStep, string title, WizardStep nextStep, Component editor) : base()
		{
			// Goes through the virtual setters, so a subclass override of any setter also receives
			// these constructor values.
			setPreviousStep(previousStep);
			setStepTitle(title);
			setNextStep(nextStep);
			setEditorComponent(editor);
		}

		public virtual void setStepTitle(string title)
		{
			this.stepTitle = title;
		}

		[Signature("(TT;)V")]
		public virtual void setEditorComponent(Component component)
		{
			this.editorComponent = component;
		}

		[Signature("()TT;")]
		public virtual Component getEditorComponent()
		{
			return this.editorComponent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equalsPreviousStep(WizardStep step)
		{
			bool result;
			// A null step never matches. Two null links count as equal; otherwise the stored
			// step's equals decides.
			if (step == null)
			{
				result = false;
			}
			else
			{
				if (this.previousStep == null)
				{
					result = (step.getPreviousStep() == null);
				}
				else
				{
					result = java.lang.Object.instancehelper_equals(this.previousStep, step.getPreviousStep());
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equalsStepTitle(WizardStep step)
		{
			bool result;
			if (step == null)
			{
				result = false;
			}
			else
			{
				// Uses String.equals, so the comparison is case-sensitive: "Name" and "name" do
				// not match.
				if (this.stepTitle == null)
				{
					result = (step.getStepTitle() == null);
				}
				else
				{
					result = java.lang.String.instancehelper_equals(this.stepTitle, step.getStepTitle());
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equalsNextStep(WizardStep step)
		{
			bool result;
			if (step == null)
			{
				result = false;
			}
			else
			{
				// Matches when both next links are null, or when the stored link's equals accepts
				// the other step's link.
				if (this.nextStep == null)
				{
					result = (step.getNextStep() == null);
				}
				else
				{
					result = java.lang.Object.instancehelper_equals(this.nextStep, step.getNextStep());
				}
			}
			return result;
		}

		/// <summary>
		/// Leaves every field null. With null links, getWizardStepEditor hides Previous and Next
		/// and shows Finish and Cancel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultWizardStep() : this(null, null, null, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultWizardStep(string title) : this(null, title, null, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;TT;)V")]
		public DefaultWizardStep(string title, Component editor) : this(null, title, null, editor)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultWizardStep(string title, WizardStep nextStep) : this(null, title, nextStep, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;Les/quatavan/welvinia/renvilor/wizard/WizardStep;TT;)V")]
		public DefaultWizardStep(string title, WizardStep nextStep, Component editor) : this(null, title, nextStep, editor)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultWizardStep(WizardStep previousStep, string title) : this(previousStep, title, null, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Les/quatavan/welvinia/renvilor/wizard/WizardStep;Ljava/lang/String;TT;)V")]
		public DefaultWizardStep(WizardStep previousStep, string title, Component editor) : this(previousStep, title, null, editor)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultWizardStep(WizardStep previousStep, string title, WizardStep nextStep) : this(previousStep, title, nextStep, null)
		{
		}

		public override WizardStep getNextStep()
		{
			return this.nextStep;
		}

		public override WizardStep getPreviousStep()
		{
			return this.previousStep;
		}

		public override string getStepTitle()
		{
			return this.stepTitle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getWizardStepEditor(Wizard wizard)
		{
			// Example: with previousStep set and nextStep null, this shows Previous, hides Next,
			// shows Finish and shows Cancel. With a null wizard, all button changes are skipped
			// and only the editor is returned.
			this.setWizard(wizard);
			// Tests the field as stored by setWizard rather than the parameter.
			if (this.wizard != null)
			{
				if (this.previousStep == null)
				{
					this.invisiblePrevious();
				}
				else
				{
					this.visiblePrevious();
				}
				if (this.nextStep == null)
				{
					this.invisibleNext();
					this.visibleFinish();
				}
				else
				{
					this.visibleNext();
					this.invisibleFinish();
				}
				this.visibleCancel();
			}
			return this.getEditorComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object @object)
		{
			bool result;
			if (this == @object)
			{
				result = true;
			}
			else
			{
				// Accepts any WizardStep, not only DefaultWizardStep, and reads the other step
				// through its getters. The editor component plays no part.
				if (@object is WizardStep)
				{
					WizardStep step = (WizardStep) @object;
					result = (this.equalsPreviousStep(step) && this.equalsStepTitle(step) && this.equalsNextStep(step));
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Hashes the title that Equals compares and, for each neighbouring step, only whether it is
		/// present (counting as 1), with a null counting as 0. With
		/// everything null the result is 1·31·31·31 = 29791. Arithmetic is unchecked, so large sums
		/// wrap rather than throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			int result = 1;
			result *= 31;
			if (this.previousStep != null)
			{
				result += 1;
			}
			result *= 31;
			if (this.stepTitle != null)
			{
				result += java.lang.String.instancehelper_hashCode(this.stepTitle);
			}
			result *= 31;
			if (this.nextStep != null)
			{
				result += 1;
			}
			return result;
		}

		/// <summary>
		/// A null value here hides Previous in getWizardStepEditor.
		/// </summary>
		protected internal WizardStep previousStep;

		/// <summary>
		/// A null value here turns Next into Finish in getWizardStepEditor.
		/// </summary>
		protected internal WizardStep nextStep;

		protected internal string stepTitle;

		/// <summary>
		/// Returned unchanged by getWizardStepEditor, and may be null.
		/// </summary>
		[Signature("TT;")]
		protected internal Component editorComponent;
	}
}
