/*
 * Displays a role relation as a vertical stack of three labels: the source role name, the target
 * role name and the relation kind. The constructor builds the labels through initGUI. updatePane
 * then rewrites their text from the given RoleRelation and keeps a reference to it in rRelation.
 * The pane only displays values and has no editable fields.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.lang;
using cli;
using es.quatavan.welvinia.melbevan.common.model;
using java.awt;
using java.lang;
using java.util;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander
{
	[Serializable]
	public class InspectRoleRelationPane : AbstractInspectPane
	{
		/// <summary>
		/// Holds the last non-null relation passed to updatePane, and stays null until the first
		/// such call.
		/// </summary>
		protected internal RoleRelation rRelation;

		protected internal JLabel sourceLabel;

		protected internal JLabel targetLabel;

		protected internal JLabel relationLabel;

		[LineNumberTable(new byte[]
		{
			61,
			106,
			134
		})]
		public InspectRoleRelationPane(Islander islander, InspectPane inspectPane) : base(islander, inspectPane)
		{
			// The labels must exist before updatePane runs, because it calls setText on them
			// without checking for null.
			initGUI();
		}

		[LineNumberTable(new byte[]
		{
			106,
			134,
			135,
			102,
			216,
			159,
			2,
			140,
			102,
			216,
			159,
			2,
			140,
			215,
			176,
			194,
			240,
			72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void updatePane(RoleRelation rRelation)
		{
			// A null relation leaves the labels and the stored relation unchanged.
			if (rRelation != null)
			{
				this.rRelation = rRelation;

				// A missing source or source name shows the prefix alone, e.g. "Source role: ".
				string value = "Source role: ";
				if ((rRelation != null) && (rRelation.getSource() != null) && (rRelation.getSource().getName() != null))
				{
					// For example, a source named Buyer gives the label text "Source role: Buyer".
					value = value + rRelation.getSource().getName();
				}
				sourceLabel.setText(value);

				value = "Target role: ";
				if ((rRelation != null) && (rRelation.getTarget() != null) && (rRelation.getTarget().getName() != null))
				{
					value = value + rRelation.getTarget().getName();
				}
				targetLabel.setText(value);

				// Only types 1 and 2 have text; any other value leaves the relation label showing
				// whatever the previous relation set.
				int relType = rRelation.getRelationType();
				switch (relType)
				{
					case 1:
						relationLabel.setText("Relation: static separation of duties (ssd)");
						break;
					case 2:
						relationLabel.setText("Relation: dynamic separation of duties (dsd)");
						break;
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			76,
			107,
			173,
			112,
			144,
			112,
			144,
			112,
			144,
			109,
			113,
			109,
			113,
			141,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void initGUI()
		{
			setBorder(GUIConstants.emptyBorder5);
			setLayout(new BoxLayout(this, BoxLayout.Y_AXIS));
			sourceLabel = new JLabel("Source role:");
			// Every child is left-aligned at 0.0; BoxLayout misplaces children whose alignments
			// differ.
			sourceLabel.setAlignmentX(0.0f);
			targetLabel = new JLabel("Target role:");
			targetLabel.setAlignmentX(0.0f);
			relationLabel = new JLabel("Relation:");
			relationLabel.setAlignmentX(0.0f);
			add(sourceLabel);
			// Each rigid area adds a fixed gap between two labels. The final vertical glue takes
			// up any extra height, so the labels stay together at the top.
			add(Box.createRigidArea(GUIConstants.smallVerticalSpace));
			add(targetLabel);
			add(Box.createRigidArea(GUIConstants.smallVerticalSpace));
			add(relationLabel);
			add(Box.createVerticalGlue());
		}
	}
}
