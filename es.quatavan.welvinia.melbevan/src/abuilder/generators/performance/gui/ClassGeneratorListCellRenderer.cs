/*
 * Renders a list of class generators by class name only, showing an empty row for a null value or
 * for a generator without a name. Any other kind of value is rejected with an
 * IllegalArgumentException that names the value, so the list must hold only ClassGenerator objects
 * or nulls.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
    public class ClassGeneratorListCellRenderer : javax.swing.DefaultListCellRenderer
    {
        public ClassGeneratorListCellRenderer()
        {
        }

        public override java.awt.Component getListCellRendererComponent(javax.swing.JList list, object value, int index, bool isSelected, bool cellHasFocus)
        {
            // Null is let through here and drawn as an empty row rather than rejected.
            if (value == null || value is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator)
            {
                base.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);
                if (value == null)
                {
                    setText("");
                }
                else
                {
                    string className = ((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator)value).getClassName();
                    if (className == null)
                    {
                        setText("");
                    }
                    else
                    {
                        setText(className);
                    }
                }
                return this;
            }
            // Reached only for a non-null value of another type.
            string message = new global::java.lang.StringBuilder().append("The value '").append(value).append("' is not a ClassGenerator object.").toString();
            throw new global::java.lang.IllegalArgumentException(message);
        }
    }
}
