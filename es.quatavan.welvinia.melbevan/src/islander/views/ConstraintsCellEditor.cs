using System;
using System.Runtime.CompilerServices;
namespace es.quatavan.welvinia.melbevan.islander.views
{
using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

using IKVM.Attributes;

using Component = java.awt.Component;

using Locale = java.util.Locale;

using List = java.util.List;

using ArrayList = java.util.ArrayList;

using String = java.lang.String;

using StringBuffer = java.lang.StringBuffer;

using StringBuilder = java.lang.StringBuilder;

using AbstractCellEditor = javax.swing.AbstractCellEditor;

using JButton = javax.swing.JButton;

using JOptionPane = javax.swing.JOptionPane;

using JScrollPane = javax.swing.JScrollPane;

using JTable = javax.swing.JTable;

using JTextArea = javax.swing.JTextArea;

using AbstractButton = javax.swing.AbstractButton;

using JTextComponent = javax.swing.text.JTextComponent;

[Implements(new string[] {"javax.swing.table.TableCellEditor", "java.awt.event.ActionListener"})]
[Serializable]
public class ConstraintsCellEditor : AbstractCellEditor, javax.swing.table.TableCellEditor, java.awt.@event.ActionListener
{ /// <summary>
  /// Resources
  /// </summary>
  protected internal DoubleResourceBundle l10nResources;

  /// <summary>
  /// Editor variables
  /// </summary>
  protected internal List editingConstraints;
  protected internal JButton button;

  /// <summary>
  /// ConstraintCellEditor constructor.
  /// </summary>
  public ConstraintsCellEditor()
  {
    this.l10nResources = new DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<ConstraintsCellEditor>.Value);
    this.button = null;
    this.editingConstraints = null;
  }

  /// <summary>
  /// Set current locale.
  /// </summary>
  /// <exception cref="java.util.MissingResourceException"> When the given
  /// locale has no l10n resourses.</exception>
  public virtual void setLocale(Locale locale)
  {
    // The reference check skips the equals call when the same Locale object is passed again;
    // resources are reloaded only on a real change.
    if (this.l10nResources.getLocale() != locale)
    {
      if (this.l10nResources.getLocale() == null || !this.l10nResources.getLocale().equals(locale))
      {
        this.l10nResources.setLocale(locale);
      }
    }
  }

  /// <summary>
  /// Get current locale.
  /// </summary>
  /// <returns> The current locale.
  /// </returns>
  public virtual Locale getLocale()
  {
    return this.l10nResources.getLocale();
  }

  /// <summary>
  /// Returns an ordered list whose elements are the constraints formatted as
  /// an HTML section ("<html><body>..."), each constraint in a different
  /// line ("<br>").
  /// </summary>
  /// <param name="constraints"> List of constringts.
  /// </param>
  /// <returns> A constraints list formatted for HTML.
  /// </returns>
  public virtual string formatConstraintsInHTML(List constraints)
  {
    // Shown as the button text, so each constraint appears on its own line in the cell.
    if (constraints != null && !constraints.isEmpty())
    {
      StringBuffer sb = new StringBuffer();
      sb.append("<HTML><BODY>");
      int index = 0;
      int count = constraints.size();
      while (index < count)
      {
        string value = (string) constraints.get(index);
        value = String.instancehelper_trim(value);
        // Blank constraints produce no line; null or empty lists give "" with no HTML wrapper.
        if (!String.instancehelper_equals("", value))
        {
          // replace to provide the correct format
          value = String.instancehelper_replaceAll(value, "&", "&amp;");
          value = String.instancehelper_replaceAll(value, "<", "&lt;");
          value = String.instancehelper_replaceAll(value, ">", "&gt;");
          sb.append(value);
          sb.append("<BR>");
        }
        index++;
      }
      sb.append("</BODY></HTML>");
      return sb.toString();
    }
    else
    {
      return "";
    }
  }

  /// <summary>
  /// Returns a string formatted from the given constraints.
  /// </summary>
  /// <param name="constraints"> Input constraint.
  /// </param>
  /// <returns> The constraints list formatted as a table cell.
  /// </returns>
  public virtual string formatConstraints(List constraints)
  {
    // Text for the edit dialog, one trimmed non-blank constraint per line; unformatConstraints
    // reads this back.
    if (constraints != null && !constraints.isEmpty())
    {
      StringBuffer sb = new StringBuffer();
      int index = 0;
      int count = constraints.size();
      while (index < count)
      {
        string value = (string) constraints.get(index);
        value = String.instancehelper_trim(value);
        if (!String.instancehelper_equals("", value))
        {
          sb.append(value);
          sb.append("\n");
        }
        index++;
      }
      return sb.toString();
    }
    else
    {
      return "";
    }
  }

  /// <summary>
  /// Turns a formatted input string into a constraints list where each
  /// element is a constraint.
  /// </summary>
  /// <param name="value"> The input constraint.
  /// </param>
  /// <see cref="formatConstraints"/>
  protected internal virtual void unformatConstraints(string value)
  {
    // Always replaces the list with a new one, so the list passed in by the table is never
    // changed; empty or blank input gives an empty list, not null.
    this.editingConstraints = new ArrayList();
    value = String.instancehelper_trim(value);
    if (!String.instancehelper_equals("", value))
    {
      // Splits on newline (character 10), the separator formatConstraints writes after each
      // constraint. Blank lines are dropped and each constraint is trimmed.
      int indexSep = String.instancehelper_indexOf(value, 10);
      while (indexSep != -1)
      {
        string line = value;
        line = String.instancehelper_trim(String.instancehelper_substring(line, 0, indexSep));
        string nextPart = value;
        nextPart = String.instancehelper_trim(String.instancehelper_substring(nextPart, indexSep + 1));
        if (String.instancehelper_endsWith(line, "||") || String.instancehelper_endsWith(line, "&&") || String.instancehelper_startsWith(nextPart, "||") || String.instancehelper_startsWith(nextPart, "&&"))
        {
          // A line ending in "||" or "&&", or a next part starting with one, is joined to the next
          // part with a space so one constraint can span several lines; the search then resumes
          // after the joined line, e.g. "a &&" and "b" become "a && b".
          value = new StringBuilder().append(line).append(" ").append(nextPart).toString();
          indexSep = String.instancehelper_indexOf(value, "\n", String.instancehelper_length(line) + 1);
        }
        else
        {
          value = nextPart;
          if (!String.instancehelper_equals("", line))
          {
            this.editingConstraints.add(line);
          }
          indexSep = String.instancehelper_indexOf(value, "\n");
        }
      }
      // Whatever follows the last newline is the final constraint, unless it is blank.
      value = String.instancehelper_trim(value);
      if (!String.instancehelper_equals("", value))
      {
        this.editingConstraints.add(value);
      }
    }
  }

  public virtual Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
  {
    // Assumes the cell value is a List of strings or null; it is kept as is until the dialog is
    // confirmed.
    this.editingConstraints = (List) value;
    // Build the button
    if (this.button == null)
    {
      this.button = new JButton();
      this.button.addActionListener(this);
    }
    this.button.setText(this.formatConstraintsInHTML(this.editingConstraints));
    // Return the button
    return this.button;
  }

  public override object getCellEditorValue()
  {
    return this.editingConstraints;
  }

  /// <summary>
  /// Handles the button action. The dialog to edit the constraints is shown
  /// when the editor button is pressed.
  /// </summary>
  public virtual void actionPerformed(java.awt.@event.ActionEvent @event)
  {
    if (@event.getSource() == this.button)
    {
      JTextArea textArea = new JTextArea();
      textArea.setText(this.formatConstraints(this.editingConstraints));
      textArea.setToolTipText(this.l10nResources.getValue("CONSTRAINTS_TEXT_AREA_HELP"));
      JScrollPane scrollPane = new JScrollPane(textArea);
      scrollPane.setPreferredSize(new java.awt.Dimension(this.l10nResources.getIntValue("CONSTRAINTS_TEXT_AREA_WIDTH"), this.l10nResources.getIntValue("CONSTRAINTS_TEXT_AREA_HEIHT")));
      // Cancel or closing keeps the constraints as they were.
      int returnValue = JOptionPane.showConfirmDialog(this.button, scrollPane, this.l10nResources.getValue("CONSTRAINTS_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
      if (returnValue == JOptionPane.OK_OPTION)
      {
        this.unformatConstraints(textArea.getText());
      }
      // Editing stops whether or not the dialog was confirmed, so the table reads
      // getCellEditorValue in both cases.
      this.fireEditingStopped();
    }
  }

  // These explicit interface members forward to the inherited AbstractCellEditor methods.
  [HideFromJava]
  bool javax.swing.CellEditor.stopCellEditing()
  {
    return this.stopCellEditing();
  }

  [HideFromJava]
  void javax.swing.CellEditor.removeCellEditorListener(javax.swing.@event.CellEditorListener arg_1)
  {
    this.removeCellEditorListener(arg_1);
  }

  [HideFromJava]
  void javax.swing.CellEditor.addCellEditorListener(javax.swing.@event.CellEditorListener arg_1)
  {
    this.addCellEditorListener(arg_1);
  }

  [HideFromJava]
  void javax.swing.CellEditor.cancelCellEditing()
  {
    this.cancelCellEditing();
  }

  [HideFromJava]
  bool javax.swing.CellEditor.isCellEditable(java.util.EventObject arg_1)
  {
    return this.isCellEditable(arg_1);
  }

  [HideFromJava]
  bool javax.swing.CellEditor.shouldSelectCell(java.util.EventObject arg_1)
  {
    return this.shouldSelectCell(arg_1);
  }

  [HideFromJava]
  protected ConstraintsCellEditor(System.Runtime.Serialization.SerializationInfo arg_1, System.Runtime.Serialization.StreamingContext arg_2)
    : base(arg_1, arg_2)
  {
  }
}
}
