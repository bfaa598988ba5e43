/*
 * Presents a list of agent properties as a two-column table model, with each row bound to the list
 * entry at the same index and cast to Property. The name column is read-only, and the value column
 * reads and writes the property's default value through a shared ValueCellEditor. That editor is
 * built from an EditorsFactory and this model, so both must exist before the table asks for
 * editors. A locale change goes first to the base model and then to the factory and the editor.
 * Cell text quotes plain string values and leaves every other case to the base class.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    
    
    #line 1 "ReactiveAgentPropertiesEditorPanelModel.java"
    [Implements(new string[] {
                "es.quatavan.welvinia.melbevan.islander.views.TableCellTyper"})]
    public class ReactiveAgentPropertiesEditorPanelModel : es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel, es.quatavan.welvinia.melbevan.islander.views.TableCellTyper {
        
        // Column indexes; the switch statements below test the matching literals 0 and 1 rather
        // than these names.
        public const int NAME_COLUMN = 0;
        
        public const int VALUE_COLUMN = 1;
        
        // Stored as given, not copied: value edits write into its Property objects, and the row
        // count follows its current size. Every element must be a Property, or the casts below
        // fail.
        protected internal java.util.List agentProperties;
        
        protected internal es.quatavan.welvinia.melbevan.islander.views.ValueCellEditor valueEditor;
        
        protected internal es.quatavan.welvinia.melbevan.islander.views.EditorsFactory factory;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    95, 168, 186, 144, 114, 135})]
        public ReactiveAgentPropertiesEditorPanelModel(java.util.List agentProperties) {
            properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel>.Value));
            this.factory = new es.quatavan.welvinia.melbevan.islander.views.EditorsFactory(es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
            // Needs the factory from the line above, so these two steps must stay in this order.
            this.valueEditor = new es.quatavan.welvinia.melbevan.islander.views.ValueCellEditor(this, this.factory);
            this.agentProperties = agentProperties;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    125, 255, 15, 69, 103, 108, 172})]
        public override void setLocale(java.util.Locale locale) {
            // The reference check skips the work when the same Locale object is passed again.
            if ((!(properties.getLocale() == locale))) {
                // A null current locale always propagates. Otherwise equals() filters out equal
                // but distinct instances, so a second en_US object passed after en_US does
                // nothing.
                if (((properties.getLocale() == null) 
                            || (!(properties.getLocale().equals(locale))))) {
                    base.setLocale(locale);
                    this.factory.setLocale(locale);
                    this.valueEditor.setLocale(locale);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(192)]
        public override int getRowCount() {
            // One row per list entry; an empty list gives zero rows.
            return this.agentProperties.size();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 91, 139, 199})]
        public override javax.swing.table.TableCellEditor getColumnEditor(int column) {
            switch (column) {
                case 1:
                    // All value cells share this one editor; other columns get the base class's
                    // editor.
                    return this.valueEditor;
                default:
                    return base.getColumnEditor(column);
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 116, 104, 114})]
        public virtual es.quatavan.welvinia.melbevan.common.model.Type getTableCellType(int row, int column) {
            this.checkCell(row, column);
            // The column is ignored: both cells of a row report the row's Property itself as their
            // Type.
            es.quatavan.welvinia.melbevan.common.model.Property property = ((es.quatavan.welvinia.melbevan.common.model.Property)(this.agentProperties.get(row)));
            return property;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 136, 104})]
        public override bool isCellEditable(int row, int column) {
            this.checkCell(row, column);
            // Only the value column is editable, so the name column is read-only.
            return (column == 1);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 152, 104, 114, 178, 169, 201})]
        public override object getCellValue(int row, int column) {
            this.checkCell(row, column);
            es.quatavan.welvinia.melbevan.common.model.Property property = ((es.quatavan.welvinia.melbevan.common.model.Property)(this.agentProperties.get(row)));
            switch (column) {
                case 0:
                    return property.getName();
                case 1:
                    // The value column shows the default value, not a current value; columns other
                    // than 0 and 1 yield null.
                    return property.getDefaultValue();
                default:
                    return null;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 182, 104, 114, 171, 231, 72})]
        public override void setCellValue(object value, int row, int column) {
            this.checkCell(row, column);
            es.quatavan.welvinia.melbevan.common.model.Property property = ((es.quatavan.welvinia.melbevan.common.model.Property)(this.agentProperties.get(row)));
            switch (column) {
                case 1:
                    // Only the value column is written; a write to the name column or any other
                    // column is silently ignored.
                    property.setDefaultValue(value);
                    break;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 211, 103, 114, 171, 255, 11, 70, 255, 18, 69})]
        public override string getCellText(int row, int column) {
            // Only the row is checked here, unlike the other cell methods, which check both row
            // and column.
            this.checkRow(row);
            es.quatavan.welvinia.melbevan.common.model.Property property = ((es.quatavan.welvinia.melbevan.common.model.Property)(this.agentProperties.get(row)));
            switch (column) {
                case 1:
                    // Quoting applies only to a non-null, non-list default value of a string type
                    // that is not an identifier. For example, hello becomes "hello". Identifiers,
                    // lists, nulls and other types use the base text.
                    if (((((property.getType() is es.quatavan.welvinia.melbevan.common.model.StringType) 
                                && (!(property.getType() is es.quatavan.welvinia.melbevan.common.model.IdentifierType))) 
                                && (!(property.getDefaultValue() == null))) 
                                && (!(property.isList())))) {
                        return new java.lang.StringBuilder().append("\"").append(((string)(property.getDefaultValue()))).append("\"").ToString();
                    }
                    break;
            }
            return base.getCellText(row, column);
        }
    }
}
