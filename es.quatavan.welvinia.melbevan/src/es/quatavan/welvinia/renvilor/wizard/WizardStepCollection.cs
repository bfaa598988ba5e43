/*
 * Presents an ordered list of wizard steps as one composite step that moves a cursor through the
 * list. currentStepIndex runs from -1 (before the first step) to size (past the last step).
 * getNextStep and getPreviousStep first ask the current step for its own successor or predecessor.
 * If that step is in the list, the cursor jumps to it. If it is outside the list, it becomes
 * branchStep and is followed until it returns null; then the cursor moves on from the step that
 * started the branch. Title and editor requests are delegated to whichever step is current.
 */
namespace es.quatavan.welvinia.renvilor.wizard {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;

    public class WizardStepCollection : AbstractWizardStep {
        [Signature("Ljava/util/List<Les/quatavan/welvinia/renvilor/wizard/WizardStep;>;")]
        protected internal java.util.List steps;
        /// <summary>
        /// Cursor into steps, starting at -1; navigation can move it to -1 or to size, where no
        /// step is current.
        /// </summary>
        protected internal int currentStepIndex;
        /// <summary>
        /// Step reached from outside the list; while it is non-null it takes precedence over
        /// currentStepIndex for navigation and getCurrentStep.
        /// </summary>
        protected internal WizardStep branchStep;

        [LineNumberTable(new byte[]{50, 136, 107, 103, 135})]
        public WizardStepCollection() {
            this.steps = new java.util.ArrayList();
            this.currentStepIndex = -1;
            this.branchStep = null;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]{160, 81, 141, 194})]
        public virtual bool add(WizardStep step) {
            // Rejects null and any step already present, so indexOf stays unambiguous.
            if (step == null || indexOf(step) >= 0) {
                return false;
            }

            return steps.add(step);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]{160, 103, 141, 194, 108, 105, 132, 109, 194})]
        public virtual bool addAsNextStep(WizardStep step) {
            if (step == null || indexOf(step) >= 0) {
                return false;
            }

            // The step goes right after the cursor, so the cursor itself does not move: with index
            // -1 and size 3 it goes to position 0, and with index 2 and size 3 it is appended.
            int size = steps.size();
            int index = currentStepIndex + 1;
            if (index < size) {
                steps.add(index, step);
                return true;
            } else {
                return steps.add(step);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]{160, 135, 141, 194, 108, 105, 132, 109, 194})]
        public virtual bool addAsPreviousStep(WizardStep step) {
            if (step == null || indexOf(step) >= 0) {
                return false;
            }

            int size = steps.size();
            int index = currentStepIndex;
            // Inserting at the cursor shifts the current step up by one, so the cursor is
            // incremented to keep pointing at it: index 1 becomes 2. With the cursor at -1 or past
            // the end, the step is appended instead.
            if (index >= 0 && index < size) {
                steps.add(index, step);
                currentStepIndex++;
                return true;
            } else {
                return steps.add(step);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]{160, 192, 103, 108, 132, 103, 215, 103})]
        public virtual WizardStep moveToFirstStep() {
            // Leaves any branch so the list cursor governs again.
            branchStep = null;
            int size0 = steps.size();
            if (size0 > 0) {
                currentStepIndex = 0;
                return (WizardStep)steps.get(currentStepIndex);
            } else {
                currentStepIndex = -1;
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]{161, 31, 136, 113, 139, 231, 70, 108, 146, 119, 103, 131, 104, 132, 103, 194, 103, 231, 73, 137, 110, 215, 136, 142})]
        public override WizardStep getPreviousStep() {
            // Inside a branch the branch step chooses the predecessor; when it returns null the
            // branch ends and control falls through to a plain decrement from the index that
            // opened it.
            if (branchStep != null) {
                branchStep = branchStep.getPreviousStep();
                if (branchStep != null) {
                    return branchStep;
                }
            } else {
                int size = steps.size();
                if (currentStepIndex >= 0 && currentStepIndex < size) {
                    WizardStep wizardStep = (WizardStep)steps.get(currentStepIndex);
                    WizardStep previousWizardStep = wizardStep.getPreviousStep();
                    // A null predecessor from the current step means it has no opinion, so the
                    // sequential move below is used.
                    if (previousWizardStep != null) {
                        int previousWizardIndex = indexOf(previousWizardStep);
                        if (previousWizardIndex >= 0) {
                            currentStepIndex = previousWizardIndex;
                            return previousWizardStep;
                        } else {
                            branchStep = previousWizardStep;
                            return branchStep;
                        }
                    }
                }
            }

            // Sequential fallback: from index 2, the cursor moves to 1. From index 0 it moves to
            // -1 and returns null, and from -1 it stays put.
            if (currentStepIndex > 0) {
                currentStepIndex--;
                return (WizardStep)steps.get(currentStepIndex);
            } else {
                if (currentStepIndex == 0) {
                    currentStepIndex--;
                }

                return null;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]{160, 220, 136, 113, 139, 231, 70, 108, 146, 119, 103, 131, 104, 132, 103, 194, 103, 231, 73, 110, 137, 110, 215, 137, 142})]
        public override WizardStep getNextStep() {
            // Mirrors getPreviousStep: a branch is followed until its step returns null, then the
            // cursor advances past the step that started the branch.
            if (branchStep != null) {
                branchStep = branchStep.getNextStep();
                if (branchStep != null) {
                    return branchStep;
                }
            } else {
                int size = steps.size();
                if (currentStepIndex >= 0 && currentStepIndex < size) {
                    WizardStep wizardStep = (WizardStep)steps.get(currentStepIndex);
                    WizardStep nextWizardStep = wizardStep.getNextStep();
                    if (nextWizardStep != null) {
                        int nextWizardIndex = indexOf(nextWizardStep);
                        if (nextWizardIndex >= 0) {
                            currentStepIndex = nextWizardIndex;
                            return nextWizardStep;
                        } else {
                            branchStep = nextWizardStep;
                            return branchStep;
                        }
                    }
                }
            }

            // With size 3, the cursor moves from 1 to 2 and returns that step. From 2 it moves to
            // 3 (past the end) and returns null. For an empty list lastStepIndex is -1, so the
            // cursor moves from -1 to 0 and null is returned.
            int lastStepIndex = steps.size() - 1;
            if (currentStepIndex < lastStepIndex) {
                currentStepIndex++;
                return (WizardStep)steps.get(currentStepIndex);
            } else {
                if (currentStepIndex == lastStepIndex) {
                    currentStepIndex++;
                }

                return null;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]{80, 136, 231, 70, 159, 16, 129})]
        public virtual WizardStep getCurrentStep() {
            if (branchStep != null) {
                return branchStep;
            }

            // A cursor of -1 or size makes the list throw IndexOutOfBoundsException, which is
            // turned into a null result.
            try {
                return (WizardStep)steps.get(currentStepIndex);
            } catch (Exception ex) when (ByteCodeHelper.MapException<java.lang.IndexOutOfBoundsException>(ex, ByteCodeHelper.MapFlags.Unused) != null) {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]{68, 139})]
        public virtual void clear() {
            steps.clear();
            currentStepIndex = -1;
            branchStep = null;
        }

        [LineNumberTable(515)]
        public virtual int size() {
            return steps.size();
        }

        [LineNumberTable(new byte[]{161, 161, 159, 11, 129})]
        public virtual WizardStep getWizardStep(int index) {
            // Any index outside 0..size-1 gives null instead of an exception.
            try {
                return (WizardStep)steps.get(index);
            } catch (Exception ex) when (ByteCodeHelper.MapException<java.lang.IndexOutOfBoundsException>(ex, ByteCodeHelper.MapFlags.Unused) != null) {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]{111, 131, 194, 108, 134, 114, 132, 226, 59, 230, 75})]
        public virtual int indexOf(WizardStep step) {
            if (step == null) {
                return -1;
            }

            int size = steps.size();
            int index = 0;
            while (index < size) {
                WizardStep wizardStep = (WizardStep)steps.get(index);
                // Compares references, not equals, so two distinct but equal steps can both be
                // added.
                if (wizardStep == step) {
                    return index;
                }

                index = index + 1;
            }

            return -1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]{160, 167, 104, 132, 194, 109, 137, 142})]
        public virtual bool remove(WizardStep step) {
            int index = indexOf(step);
            if (index < 0) {
                return false;
            }

            steps.remove(index);
            // Removing a step at or before the cursor shifts the later steps down. If the removed
            // step was current, the cursor lands on its predecessor: removing index 0 while at 0
            // leaves it at -1. branchStep is not touched.
            if (currentStepIndex >= index) {
                currentStepIndex--;
            }

            return true;
        }

        [LineNumberTable(new byte[]{161, 89, 103, 131, 201})]
        public override string getStepTitle() {
            // Returns the branch step's title while in a branch, otherwise the title of the list
            // step under the cursor.
            WizardStep currentStep = getCurrentStep();
            if (currentStep != null) {
                return currentStep.getStepTitle();
            } else {
                return null;
            }
        }

        [LineNumberTable(new byte[]{161, 114, 103, 103, 131, 202})]
        public override java.awt.Component getWizardStepEditor(Wizard wizard) {
            // The wizard is recorded on the collection through setWizard before the current step
            // is asked for its editor, and null is returned when no step is current.
            setWizard(wizard);
            WizardStep currentStep = getCurrentStep();
            if (currentStep != null) {
                return currentStep.getWizardStepEditor(wizard);
            } else {
                return null;
            }
        }

        [LineNumberTable(504)]
        public virtual bool isEmpty() {
            return steps.isEmpty();
        }

    }
}
