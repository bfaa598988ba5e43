/*
 * Exports one scene type of the open project's electronic institution to a file with the LCC
 * extension from the bundle. The scene type comes from selectedSceneType when the action is
 * triggered inside a popup menu, and that value is cleared after one use. Otherwise it comes from
 * showSelectSceneType, which lists the institution's scene types and asks the user when there is
 * more than one. A file chooser that starts in the user's work directory picks the target, and
 * SceneTypeToTransition converts the scene type and writes it. The action listens for
 * "islanderProject" and is enabled only while a project is set.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.islander.action
{
    [Serializable()]
    public class FileExportLCCAction : AbstractIslanderAction
    {
        #region Fields
		/// <summary>
		/// Preset scene type, used only when the action is triggered from inside a popup menu; null
		/// means the user is asked.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.common.model.SceneType selectedSceneType;
		#endregion

		#region Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileExportLCCAction(Islander islander) : 
			base(islander)
		{
			this.setEnabled(false);
			((java.awt.Window)((Object)this.islander)).addPropertyChangeListener("islanderProject", this);
			this.setSelectedSceneType(null);
		}
		#endregion

		#region Properties
		public virtual void setSelectedSceneType(es.quatavan.welvinia.melbevan.common.model.SceneType sceneType)
		{
			this.selectedSceneType = sceneType;
		}
		#endregion

		#region Other Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.common.model.SceneType showSelectSceneType(java.awt.@event.ActionEvent @event)
		{
			javax.swing.JComboBox combobox = new javax.swing.JComboBox();
			// The action is enabled only while a project is set, so a project is expected here; a
			// missing institution or scene type list just leaves the combo box empty.
			es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution institution = this.islander.getIslanderProject().getEInstitution();
			if (institution != null)
			{
				java.util.List sceneTypes = institution.getSceneTypes();
				if (sceneTypes != null)
				{
					java.util.Iterator sceneTypeIterator = sceneTypes.iterator();
					while (sceneTypeIterator.hasNext())
					{
						object sceneType = sceneTypeIterator.next();
						combobox.addItem(sceneType);
					}
				}
			}
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle localization = this.getLocalization();
			int itemCount = combobox.getItemCount();
			// Zero scene types shows an error and returns null, one is returned without asking,
			// and more than one opens the selection dialog.
			if (itemCount == 0)
			{
				global::javax.swing.JOptionPane.showMessageDialog(this.getComponentFrom(@event), localization.getValue("NOT_DEFINED_SCENE_TYPES_ERROR_MESSAGE"), localization.getValue("NOT_DEFINED_SCENE_TYPES_ERROR_TITLE"), global::javax.swing.JOptionPane.ERROR_MESSAGE);
				return null;
			}
			else if (itemCount == 1)
			{
				// The first item added to an empty JComboBox becomes its selection, so this
				// returns the single scene type.
				return (es.quatavan.welvinia.melbevan.common.model.SceneType)combobox.getSelectedItem();
			}
			else
			{
				combobox.setRenderer(new es.quatavan.welvinia.melbevan.common.gui.NamedListCellRenderer());
				javax.swing.JPanel main = new javax.swing.JPanel();
				// Builds a vertical stack: a centred label, a 5-pixel gap, then the centred combo
				// box, whose entries are drawn by NamedListCellRenderer.
				main.setLayout(new javax.swing.BoxLayout(main, 1));
				global::javax.swing.JLabel lblText = new javax.swing.JLabel(localization.getValue("SELECT_SCENE_LABEL_TEXT"));
				lblText.setToolTipText(localization.getValue("SELECT_SCENE_LABEL_TOOL_TIP_TEXT"));
				lblText.setAlignmentX(0.5f);
				main.add(lblText);
				main.add(javax.swing.Box.createRigidArea(new global::java.awt.Dimension(0, 5)));
				combobox.setAlignmentX(0.5f);
				main.add(combobox);
				// The plain message type shows no icon; only OK returns the selection.
				int option = global::javax.swing.JOptionPane.showConfirmDialog(this.getComponentFrom(@event), main, localization.getValue("SELECT_SCENE_TYPE_DIALOG_TITLE"), global::javax.swing.JOptionPane.OK_CANCEL_OPTION, global::javax.swing.JOptionPane.PLAIN_MESSAGE, null);
				if (option == global::javax.swing.JOptionPane.OK_OPTION)
				{
					return (es.quatavan.welvinia.melbevan.common.model.SceneType)combobox.getSelectedItem();
				}
				else
				{
					return null;
				}
			}
        }
        #endregion
		#region Delegationss
		#region PropertyChangeListener Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void propertyChange(java.beans.PropertyChangeEvent @event)
		{
			if ("islanderProject".Equals(@event.getPropertyName()))
			{
				bool enabled = @event.getNewValue() != null;
				this.setEnabled(enabled);
			}
			else
			{
				base.propertyChange(@event);
			}
		}
		#endregion

		#region ActionListener Members
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void actionPerformed(java.awt.@event.ActionEvent @event)
        {
            es.quatavan.welvinia.melbevan.common.model.SceneType sceneType;
            // The preset is taken only for popup invocations and is cleared as soon as it is used;
            // other invocations ignore it and ask the user.
            if (this.isPopUpAction(@event) && this.selectedSceneType != null)
            {
                sceneType = this.selectedSceneType;
                this.setSelectedSceneType(null);
            }
            else
                sceneType = this.showSelectSceneType(@event);
            // Null comes from having no scene types, a cancelled dialog or no selection, and in
            // each case nothing is exported.
            if (sceneType != null)
            {
                DoubleResourceBundle localization = this.getLocalization();
                es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser fc = new es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser(this.islander.getUserPreferneces().getWorkDirectory(), islander.getLocale());
                fc.addFilterByExtension(localization.getValue("LCC_FILE_EXTENSION"), localization.getValue("LCC_FILE_EXTENSION_EXPLANATION"));
                // The chooser is parented on the event's component; a null result skips writing.
                java.io.File file = fc.showStoreDialog(this.getComponentFrom(@event));
                if (file != null)
                {
                    es.quatavan.welvinia.melbevan.extras.lcc.SceneTypeToTransition sceneTypeToLcc = new es.quatavan.welvinia.melbevan.extras.lcc.SceneTypeToTransition();
                    // toTransitions converts the scene type, and store writes the result to the
                    // chosen file.
                    sceneTypeToLcc.store(sceneTypeToLcc.toTransitions(sceneType), file);
                }
            }
        }
        #endregion
        #endregion
        #region Serialization Support
		[HideFromJava]
		protected FileExportLCCAction(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
		}
		#endregion
    }
}
