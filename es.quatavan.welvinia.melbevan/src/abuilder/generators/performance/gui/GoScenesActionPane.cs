/*
 * Shows a GoScenesAction in editable fields and turns what the user typed back into changes of it.
 * updateData copies the through name, the out role and the ways into the fields, converting the
 * ways to text with waysToText. stopEditing reads the fields back, parsing the ways with
 * textToWays. For each value that differs it builds the matching undoable edit, applies it at once
 * and appends it to undoableEdits. The components are created in buildComponents, so setLayout,
 * updateProperties and updateData need it to have run first.
 */
using System;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.@internal;
using java.awt;
using java.awt.@event;
using java.lang;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	/// <summary>
	/// Edits a go-scenes task action: the transition to go through, the role to leave the scene
	/// with, and the ways (one per line: scene, role and destination, separated by blanks).
	/// Each change becomes an undoable edit of the action.
	/// </summary>
	[Serializable]
	public class GoScenesActionPane : TaskActionGeneratorPane
	{
		protected internal JLabel taskActionLabel;
		protected internal JLabel throughLabel;
		protected internal JTextField throughField;
		protected internal JLabel outRoleLabel;
		protected internal JTextField outRoleField;
		protected internal JLabel waysLabel;
		protected internal JTextArea waysArea;

		public GoScenesActionPane(TaskActionGenerator generator) : base(generator, true)
		{
			this.properties.setGrandParent(new DoubleResourceBundle(ClassLiteral<TaskActionGeneratorPane>.Value));
			if (!(this.generator.getAction() is GoScenesAction))
			{
				// Other action kinds are rejected here because getAction casts without checking.
				throw new ClassCastException("The action of the generator is not a GoScenesAction.");
			}
		}

		protected internal virtual GoScenesAction getAction()
		{
			return (GoScenesAction)this.generator.getAction();
		}

		protected internal override void buildComponents()
		{
			base.buildComponents();
			taskActionLabel = new JLabel("");
			throughLabel = new JLabel("");
			throughField = new JTextField();
			outRoleLabel = new JLabel("");
			outRoleField = new JTextField();
			waysLabel = new JLabel("");
			waysArea = new JTextArea(4, 20);
		}

		protected internal override void setLayout()
		{
			base.setLayout();
			GridBagConstraints c = new GridBagConstraints();
			c.fill = GridBagConstraints.HORIZONTAL;
			c.insets = new Insets(5, 5, 5, 5);
			c.gridx = 0;
			// The rows start at grid row 5: the title label spans all four columns, then each row
			// puts its label in column 0 and its field across columns 1 to 3.
			c.gridy = 5;
			c.gridwidth = 4;
			this.add(taskActionLabel, c);
			c.gridwidth = 1;
			c.gridy = 6;
			this.add(throughLabel, c);
			c.gridx = 1;
			c.gridwidth = 3;
			this.add(throughField, c);
			c.gridx = 0;
			c.gridy = 7;
			c.gridwidth = 1;
			this.add(outRoleLabel, c);
			c.gridx = 1;
			c.gridwidth = 3;
			this.add(outRoleField, c);
			c.gridx = 0;
			c.gridy = 8;
			c.gridwidth = 1;
			this.add(waysLabel, c);
			c.gridx = 1;
			c.gridwidth = 3;
			// BOTH lets the scrolled ways area grow in height as well as width.
			c.fill = GridBagConstraints.BOTH;
			this.add(new JScrollPane(waysArea), c);
		}

		protected internal override void updateProperties()
		{
			base.updateProperties();
			taskActionLabel.setText(this.properties.getValue("TASK_ACTION"));
			taskActionLabel.setToolTipText(this.properties.getValue("TASK_ACTION_HELP"));
			throughLabel.setText(this.properties.getValue("THROUGH"));
			throughField.setToolTipText(this.properties.getValue("THROUGH_HELP"));
			outRoleLabel.setText(this.properties.getValue("OUT_ROLE"));
			outRoleField.setToolTipText(this.properties.getValue("OUT_ROLE_HELP"));
			waysLabel.setText(this.properties.getValue("WAY_PATTERNS"));
			waysArea.setToolTipText(this.properties.getValue("WAY_PATTERNS_HELP"));
		}

		protected internal override void updateData()
		{
			base.updateData();
			GoScenesAction action = getAction();
			throughField.setText(action.getThrough() == null ? "" : action.getThrough());
			AgentAttribute outRole = action.getOutRole();
			// A missing out role and a role attribute with no role both show as an empty field.
			outRoleField.setText(outRole == null || outRole.getRole() == null ? "" : outRole.getRole());
			waysArea.setText(waysToText(action.getWayPatterns()));
		}

		protected internal static string waysToText(WayAttributePattern[] ways)
		{
			StringBuilder text = new StringBuilder();
			if (ways != null)
			{
				for (int i = 0; i < ways.Length; i++)
				{
					if (ways[i] == null)
					{
						continue;
					}
					// A null role or destination is written as the word null, which textToWays
					// reads back as null; for example a way with scene s1, no role and destination
					// d1 becomes the line "s1 null d1". The instance expression is not written.
					text.append(ways[i].getSceneName()).append(" ").append(ways[i].getRole()).append(" ").append(ways[i].getDestination()).append("\n");
				}
			}
			return text.toString();
		}

		/// <summary>
		/// The ways of the text: one per non-empty line, "scene [role [destination]]".
		/// </summary>
		protected internal static WayAttributePattern[] textToWays(string text)
		{
			java.util.ArrayList ways = new java.util.ArrayList();
			string[] lines = java.lang.String.instancehelper_split(text == null ? "" : text, "\n");
			for (int i = 0; i < lines.Length; i++)
			{
				// Each line is trimmed and split on runs of whitespace; a blank line gives one
				// empty part and is skipped, and words after the third are ignored.
				string[] parts = java.lang.String.instancehelper_split(lines[i].Trim(), "\\s+");
				if (parts.Length == 0 || parts[0].Length == 0)
				{
					continue;
				}
				// For example "s2 buyer" gives role buyer and no destination, and every parsed way
				// gets a null instance expression.
				string role = parts.Length > 1 && !"null".Equals(parts[1]) ? parts[1] : null;
				string destination = parts.Length > 2 && !"null".Equals(parts[2]) ? parts[2] : null;
				ways.add(new WayAttributePattern(destination, role, parts[0], null));
			}
			WayAttributePattern[] result = new WayAttributePattern[ways.size()];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = (WayAttributePattern)ways.get(i);
			}
			return result;
		}

		public virtual void stopEditingAction()
		{
			if (this.generator == null)
			{
				return;
			}
			GoScenesAction action = getAction();
			string through = throughField.getText().Trim();
			// An empty field counts as null, so clearing it and leaving it unset are the same
			// value.
			through = through.Length == 0 ? null : through;
			if (!equal(through, action.getThrough()))
			{
				ChangeGoScenesActionThroughUndoableEdit edit = new ChangeGoScenesActionThroughUndoableEdit(action, through);
				// Each edit is applied before it is recorded in undoableEdits, so the action
				// already holds the new value.
				edit.doEdit();
				this.undoableEdits.add(edit);
			}
			string role = outRoleField.getText().Trim();
			role = role.Length == 0 ? null : role;
			string oldRole = action.getOutRole() == null ? null : action.getOutRole().getRole();
			if (!equal(role, oldRole))
			{
				// The new out role carries only the role name.
				ChangeGoScenesActionOutRoleUndoableEdit edit = new ChangeGoScenesActionOutRoleUndoableEdit(action, role == null ? null : new AgentAttribute(null, role));
				edit.doEdit();
				this.undoableEdits.add(edit);
			}
			WayAttributePattern[] ways = textToWays(waysArea.getText());
			// Ways are compared through their text form, so changes that only alter spacing create
			// no edit.
			if (!waysToText(ways).Equals(waysToText(action.getWayPatterns())))
			{
				ChangeGoScenesActionWayPatternsUndoableEdit edit = new ChangeGoScenesActionWayPatternsUndoableEdit(action, ways);
				edit.doEdit();
				this.undoableEdits.add(edit);
			}
		}

		protected internal static bool equal(string a, string b)
		{
			return a == null ? b == null : a.Equals(b);
		}

		public override bool stopEditing()
		{
			// Without a generator nothing is read back and false is returned.
			if (this.generator != null)
			{
				base.stopEditing();
				stopEditingAction();
				return true;
			}
			return false;
		}

		protected GoScenesActionPane(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
