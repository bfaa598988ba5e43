/*
 * Lets the user pick, replace or clear the event constraint of a scene-actions graph element
 * through Swing option dialogs. The public showEditorDialogFor lists twelve constraint classes by
 * labels looked up in the controller view's properties under each class's simple name, and builds
 * a new instance of the class the user picks. When the old and new constraint are of the same
 * kind, it copies name and role, or the illocution pattern, into the new one. It then passes agent
 * and message constraints to the matching overload for detail editing, and that overload writes
 * values back only on OK. AgentConstraintEditor is the panel used for agent constraints, and it
 * reads name and role from its child components.
 */
using IKVM.Attributes;
using System;
using System.Runtime;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views
{
	public partial class EventConstraintEditor : global::java.lang.Object
	{
		public partial class AgentConstraintEditor : global::javax.swing.JPanel
		{
			internal EventConstraintEditor owner;

			/// <summary>
			/// Builds an editable combo whose first item is an empty string, followed by every role
			/// name that an agent variable of any I/O action in any state of sceneType refers to.
			/// Each name is wrapped in double quotes. The TreeSet drops duplicates and sorts the
			/// names in natural order, so roles Seller, Buyer, Seller give the items "",
			/// "\"Buyer\"", "\"Seller\"". A null sceneType gives a combo that holds only the empty
			/// item, and because the combo is editable the user can still type any text.
			/// </summary>
			public virtual global::javax.swing.JComboBox buildRoleCombo(global::es.quatavan.welvinia.melbevan.common.model.SceneType sceneType)
			{
				global::javax.swing.JComboBox jComboBox = new global::javax.swing.JComboBox();
				jComboBox.setEditable(true);
				jComboBox.addItem("");
				if (sceneType != null)
				{
					global::java.util.TreeSet treeSet = new global::java.util.TreeSet();
					global::java.util.List states = sceneType.getStates();
					int size = states.size();
					for (int i = 0; i < size; i++)
					{
						global::es.quatavan.welvinia.melbevan.common.model.SceneState sceneState = (global::es.quatavan.welvinia.melbevan.common.model.SceneState)states.get(i);
						global::java.util.List iOActions = sceneState.getIOActions();
						int actionCount = iOActions.size();
						for (int j = 0; j < actionCount; j++)
						{
							global::es.quatavan.welvinia.melbevan.common.model.SceneIOAction sceneIOAction = (global::es.quatavan.welvinia.melbevan.common.model.SceneIOAction)iOActions.get(j);
							global::es.quatavan.welvinia.melbevan.common.model.AgentVariable agentVariable = sceneIOAction.getAgentVariable();
							// An action with no agent variable, or with a variable that has no
							// role, adds no item.
							if (agentVariable != null && agentVariable.getRole() != null)
							{
								((global::java.util.Set)treeSet).add(agentVariable.getRole().getName());
							}
						}
					}
					global::java.util.Iterator iterator = ((global::java.util.Set)treeSet).iterator();
					while (iterator.hasNext())
					{
						string name = (string)iterator.next();
						jComboBox.addItem(new global::java.lang.StringBuilder().append("\"").append(name).append("\"").toString());
					}
				}
				return jComboBox;
			}

			/// <summary>
			/// Because this overrides Component.getName, any Swing code that asks this panel for
			/// its name gets this value. It is the text of child component 1, which must be a
			/// JTextField, trimmed, with blank or whitespace-only text mapped to null so the
			/// constraint's name is cleared instead of set to an empty string.
			/// </summary>
			public override string getName()
			{
				global::javax.swing.JTextField jTextField = (global::javax.swing.JTextField)getComponent(1);
				string text = jTextField.getText();
				if (text != null)
				{
					text = global::java.lang.String.instancehelper_trim(text);
					if (global::java.lang.String.instancehelper_equals("", text))
					{
						text = null;
					}
				}
				return text;
			}

			/// <summary>
			/// Reads the selected item of child component 3, which must be a JComboBox holding
			/// strings, such as the one from buildRoleCombo (in an editable combo that includes
			/// typed text). The value is trimmed and blank becomes null. The double quotes that
			/// buildRoleCombo adds stay in the returned role.
			/// </summary>
			public virtual string getRole()
			{
				global::javax.swing.JComboBox jComboBox = (global::javax.swing.JComboBox)getComponent(3);
				string text = (string)jComboBox.getSelectedItem();
				if (text != null)
				{
					text = global::java.lang.String.instancehelper_trim(text);
					if (global::java.lang.String.instancehelper_equals("", text))
					{
						text = null;
					}
				}
				return text;
			}
		}

		/// <summary>
		/// Empty CallerID subclass. getCallerId keeps its single instance and passes it to
		/// Class.newInstance when a chosen constraint class is instantiated.
		/// </summary>
		private sealed class CallerIdImpl : ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}

		/// <summary>
		/// Supplies the view, which is the dialog parent and the source of localized properties,
		/// plus the scene type and role that the message editor panel uses.
		/// </summary>
		protected internal global::es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphController controller;

		private static ikvm.@internal.CallerID callerId;

		public EventConstraintEditor(global::es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphController controller)
		{
			this.controller = controller;
		}

		/// <summary>
		/// Returns the constraint the user ends up with. That is the original constraint when the
		/// chooser is cancelled, null when the empty first entry is picked, the same object when
		/// its own label is picked again, and otherwise a fresh instance of the picked class. The
		/// detail dialog's OK or Cancel result is discarded, so cancelling it still returns the
		/// constraint chosen in the first dialog.
		/// </summary>
		public virtual global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint showEditorDialogFor(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint constraint)
		{
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties = controller.getView().getProperties();
			string currentLabel = "";
			// With no current constraint, the empty entry is preselected.
			if (constraint != null)
			{
				string className = global::java.lang.Object.instancehelper_getClass(constraint).getName();
				// Keeps the text after the last dot. A name with no dot stays whole, because
				// lastIndexOf gives -1 and the substring then starts at 0.
				className = global::java.lang.String.instancehelper_substring(className, global::java.lang.String.instancehelper_lastIndexOf(className, ".") + 1);
				currentLabel = properties.getValue(className);
			}
			global::java.lang.Class[] constraintClasses = new global::java.lang.Class[12]
			{
				ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EnteredAgentConstraint).TypeHandle),
				ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExitedAgentConstraint).TypeHandle),
				ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExitedConstraint).TypeHandle),
				ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExitFailedConstraint).TypeHandle),
				ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ReadyToSayConstraint).TypeHandle),
				ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ReceivedMsgConstraint).TypeHandle),
				ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SaidMsgConstraint).TypeHandle),
				ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SayFailedMsgConstraint).TypeHandle),
				ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StayedAndGoneConstraint).TypeHandle),
				ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StayAndGoFailedConstraint).TypeHandle),
				ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SceneTimeoutConstraint).TypeHandle),
				ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.TimerTimeoutConstraint).TypeHandle)
			};
			int count = constraintClasses.Length;
			// One extra slot: twelve classes give 13 labels, with labels[0] as the empty
			// no-constraint choice, so labels[i] belongs to constraintClasses[i - 1].
			string[] labels = new string[1 + count];
			labels[0] = "";
			for (int i = 1; i <= count; i++)
			{
				string name = constraintClasses[i - 1].getName();
				name = global::java.lang.String.instancehelper_substring(name, global::java.lang.String.instancehelper_lastIndexOf(name, ".") + 1);
				labels[i] = properties.getValue(name);
			}
			// Returns null on cancel or close; otherwise it returns one of the labels.
			string selected = (string)global::javax.swing.JOptionPane.showInputDialog(controller.getView(), properties.getValue("EVENT_CONSTRAINTS_EDITOR_MESSAGE"), properties.getValue("EVENT_CONSTRAINTS_EDITOR_TITLE"), global::javax.swing.JOptionPane.PLAIN_MESSAGE, null, labels, currentLabel);
			if (selected == null)
			{
				return constraint;
			}
			if (global::java.lang.String.instancehelper_equals("", selected))
			{
				return null;
			}
			global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint eventConstraint = null;
			// The match is by label text, so picking the current label again keeps the existing
			// object and all of its settings.
			if (global::java.lang.String.instancehelper_equals(currentLabel, selected))
			{
				eventConstraint = constraint;
			}
			else
			{
				// The loop breaks only after a successful instantiation. If newInstance throws,
				// the stack trace is printed and the search continues, and eventConstraint stays
				// null when no later label matches. If two classes share a label, the first one in
				// array order wins.
				for (int i = 1; i <= count; i++)
				{
					if (global::java.lang.String.instancehelper_equals(labels[i], selected))
					{
						try
						{
							eventConstraint = (global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint)constraintClasses[i - 1].newInstance(getCallerId());
							break;
						}
						catch (System.Exception ex)
						{
							global::java.lang.Throwable.instancehelper_printStackTrace(ex);
						}
					}
				}
				// Carries shared fields over only when both the old and the new object are
				// AgentConstraints, or both are MessageConstraints. A switch between kinds starts
				// from the new object's own defaults.
				if (constraint is global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint && eventConstraint is global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint)
				{
					global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint agentConstraint = (global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint)constraint;
					global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint newAgentConstraint = (global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint)eventConstraint;
					newAgentConstraint.setName(agentConstraint.getName());
					newAgentConstraint.setRole(agentConstraint.getRole());
				}
				else if (constraint is global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.MessageConstraint && eventConstraint is global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.MessageConstraint)
				{
					// Only the illocution pattern is copied; bindings are not carried over.
					global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.MessageConstraint messageConstraint = (global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.MessageConstraint)constraint;
					((global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.MessageConstraint)eventConstraint).setIllocutionPattern(messageConstraint.getIllocutionPattern());
				}
			}
			// Opens the detail dialog even when the user kept the original constraint. A null
			// result skips both branches.
			if (eventConstraint is global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint)
			{
				showEditorDialogFor((global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint)eventConstraint);
			}
			else if (eventConstraint is global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.MessageConstraint)
			{
				showEditorDialogFor((global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.MessageConstraint)eventConstraint);
			}
			return eventConstraint;
		}

		/// <summary>
		/// Shows an AgentConstraintEditor for constraint in an OK/Cancel dialog with no parent
		/// component. On OK it writes the panel's name and role into constraint and returns true.
		/// </summary>
		protected internal virtual bool showEditorDialogFor(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint constraint)
		{
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties = controller.getView().getProperties();
			AgentConstraintEditor agentConstraintEditor = new AgentConstraintEditor(this, constraint);
			// Any result other than OK, including closing the window, leaves the constraint as it
			// was.
			int answer = global::javax.swing.JOptionPane.showConfirmDialog(null, agentConstraintEditor, properties.getValue("AGENT_CONSTRAINT_EDITOR_TITLE"), global::javax.swing.JOptionPane.OK_CANCEL_OPTION, global::javax.swing.JOptionPane.PLAIN_MESSAGE, null);
			if (answer == global::javax.swing.JOptionPane.OK_OPTION)
			{
				// A blank field stores null, as getName and getRole map blank to null.
				constraint.setName(agentConstraintEditor.getName());
				constraint.setRole(agentConstraintEditor.getRole());
				return true;
			}
			return false;
		}

		/// <summary>
		/// Edits a DefaultReactiveMessagePattern made from constraint in a
		/// ReactiveMessagePatternEditorPanel. The last panel argument is false only for a
		/// ReceivedMsgConstraint. On OK the pattern's illocution pattern and bindings are written
		/// into constraint and the method returns true; on any other answer it returns false.
		/// </summary>
		protected internal virtual bool showEditorDialogFor(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.MessageConstraint constraint)
		{
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties = controller.getView().getProperties();
			global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.DefaultReactiveMessagePattern defaultReactiveMessagePattern = new global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.DefaultReactiveMessagePattern(constraint);
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ReactiveMessagePatternEditorPanel reactiveMessagePatternEditorPanel = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ReactiveMessagePatternEditorPanel(new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ReactiveMessagePatternEditorPanelModel(defaultReactiveMessagePattern), controller.getSceneType(), controller.getRole(), !(constraint is global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ReceivedMsgConstraint));
			global::java.util.Locale locale = properties.getLocale();
			if (locale != null)
			{
				// Passes only the language of the properties locale and drops country and variant,
				// so es_ES becomes es.
				reactiveMessagePatternEditorPanel.setLocale(new global::java.util.Locale(locale.getLanguage()));
			}
			reactiveMessagePatternEditorPanel.setPreferredSize(new global::java.awt.Dimension(properties.getIntValue("MESSAGE_CONSTRAINT_EDITOR_PREFERRED_X"), properties.getIntValue("MESSAGE_CONSTRAINT_EDITOR_PREFERRED_Y")));
			int answer = global::javax.swing.JOptionPane.showConfirmDialog(controller.getView(), reactiveMessagePatternEditorPanel, properties.getValue("MESSAGE_CONSTRAINT_EDITOR_TITLE"), global::javax.swing.JOptionPane.OK_CANCEL_OPTION, global::javax.swing.JOptionPane.PLAIN_MESSAGE, null);
			// Called for every answer, before the pattern is read back.
			reactiveMessagePatternEditorPanel.stopEditing();
			if (answer == global::javax.swing.JOptionPane.OK_OPTION)
			{
				constraint.setIllocutionPattern(((global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ReactiveMessagePattern)defaultReactiveMessagePattern).getIllocutionPattern());
				constraint.setBindings(((global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ReactiveMessagePattern)defaultReactiveMessagePattern).getBindings());
				return true;
			}
			return false;
		}

		/// <summary>
		/// Creates the CallerIdImpl on the first call and returns that same instance on every later
		/// call.
		/// </summary>
		private static ikvm.@internal.CallerID getCallerId()
		{
			if (callerId == null)
			{
				callerId = new CallerIdImpl();
			}
			return callerId;
		}
	}
}
