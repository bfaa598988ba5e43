/*
 * Renders class generators in a list or combo box as text with a type-specific icon, and shows
 * plain strings as they are. The three icons are loaded once from a DoubleResourceBundle bound to
 * this class. Each call first lets the list renderer set colours and reset the icon, then
 * overwrites the text and icon for a generator value.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
    public class ActionComboBoxRenderer : javax.swing.DefaultListCellRenderer
    {
        public ActionComboBoxRenderer()
        {
            global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle doubleResourceBundle = new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::java.lang.Object.instancehelper_getClass(this));
            
            javax.swing.ImageIcon imageIcon = new javax.swing.ImageIcon(doubleResourceBundle.getResource("TASK.ICON"));
			this.taskIcon = imageIcon;
            
            imageIcon = new javax.swing.ImageIcon(doubleResourceBundle.getResource("SCENE.ICON"));
            this.sceneIcon = imageIcon;
            
            imageIcon = new javax.swing.ImageIcon(doubleResourceBundle.getResource("TRANSITION.ICON"));
            this.transitionIcon = imageIcon;
            setOpaque(true);
        }

        public override java.awt.Component getListCellRendererComponent(javax.swing.JList list, object value, int index, bool isSelected, bool cellHasFocus)
        {
            // The base call sets the selection colours and, for a value that is not an Icon,
            // clears the icon, so a non-generator row or a generator of another kind is left
            // without one.
            base.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);
            if (value is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator)
            {
                global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator classGenerator = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator)value;
                // Null parts are skipped: name Intro with no package gives "Intro", no name with
                // package demo gives "::demo", and both null give an empty string.
                java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
                string className = classGenerator.getClassName();
                if (className != null)
                {
                    stringBuffer.append(className);
                }
                string classPackage = classGenerator.getClassPackage();
                if (classPackage != null)
                {
                    stringBuffer.append("::");
                    stringBuffer.append(classPackage);
                }
                setText(stringBuffer.toString());
                // The icon is chosen by the generator's runtime type; a ClassGenerator that
                // matches none of the three keeps the empty icon left by the base call.
                if (value is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator)
                {
                    setIcon(sceneIcon);
                }
                else if (value is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TransitionGenerator)
                {
                    setIcon(transitionIcon);
                }
                else if (value is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator)
                {
                    setIcon(taskIcon);
                }
            }
            else if (value is string)
            {
                // Plain strings are shown unchanged and without an icon.
                setText((string)value);
            }
            else
            {
                // Any other value, null included, shows as empty text.
                setText("");
            }
            return this;
        }

        private javax.swing.ImageIcon sceneIcon;

        private javax.swing.ImageIcon transitionIcon;

        private javax.swing.ImageIcon taskIcon;
    }
}
