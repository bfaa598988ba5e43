/*
 * Renders table cells that hold scene, transition or task generators as an icon followed by
 * "name::package" text. The constructor loads the three icons once through a DoubleResourceBundle
 * bound to this class. Each paint call picks one icon by the runtime type of the model value.
 * Swing reuses this single component for every cell it draws, so each call sets both the icon and
 * the text.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
    public class ActionCellRenderer : javax.swing.table.DefaultTableCellRenderer
    {
        public ActionCellRenderer()
        {
            // The bundle is created from this renderer's class, so TASK.ICON, SCENE.ICON and
            // TRANSITION.ICON are looked up in the resources that belong to it.
            global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle doubleResourceBundle = new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::java.lang.Object.instancehelper_getClass(this));
            
            javax.swing.ImageIcon imageIcon = new javax.swing.ImageIcon(doubleResourceBundle.getResource("TASK.ICON"));
            this.taskIcon = imageIcon;
            
            imageIcon = new javax.swing.ImageIcon(doubleResourceBundle.getResource("SCENE.ICON"));
            this.sceneIcon = imageIcon;
            
            imageIcon = new javax.swing.ImageIcon(doubleResourceBundle.getResource("TRANSITION.ICON"));
            this.transitionIcon = imageIcon;
            // Opaque so the background and selection colours chosen by the base call are actually
            // painted behind the icon and text.
            setOpaque(true);
        }

        public override java.awt.Component getTableCellRendererComponent(javax.swing.JTable table, object color, bool isSelected, bool hasFocus, int row, int column)
        {
            // The value passed in is used only for base styling; the text and icon come from the
            // table model at this row and column. The view indices are converted to model indices
            // so that sorting and column reordering are honoured.
            base.getTableCellRendererComponent(table, color, isSelected, hasFocus, row, column);
            object valueAt = table.getModel().getValueAt(table.convertRowIndexToModel(row), table.convertColumnIndexToModel(column));
            // Each branch builds the text as class name, "::", then package; a scene named Intro
            // in package demo.scenes reads "Intro::demo.scenes".
            if (valueAt is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator)
            {
                setIcon(sceneIcon);
                setText(new global::java.lang.StringBuilder().append(((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator)valueAt).getClassName()).append("::").append(((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator)valueAt).getClassPackage()).toString());
            }
            else if (valueAt is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TransitionGenerator)
            {
                setIcon(transitionIcon);
                setText(new global::java.lang.StringBuilder().append(((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TransitionGenerator)valueAt).getClassName()).append("::").append(((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TransitionGenerator)valueAt).getClassPackage()).toString());
            }
            else if (valueAt is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator)
            {
                setIcon(taskIcon);
                setText(new global::java.lang.StringBuilder().append(((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator)valueAt).getClassName()).append("::").append(((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator)valueAt).getClassPackage()).toString());
            }
            else
            {
                // The icon is cleared explicitly because the base call only sets text, and the
                // shared component would otherwise keep the icon of the last cell it drew.
                setIcon(null);
                setText("");
            }
            return this;
        }
        /// <summary>
        /// Icons are loaded once in the constructor and shared by every cell this renderer draws.
        /// </summary>
        private javax.swing.ImageIcon sceneIcon;

        private javax.swing.ImageIcon transitionIcon;

        private javax.swing.ImageIcon taskIcon;
    }
}
