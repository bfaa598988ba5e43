/*
 * Returns the model Type for one table cell, given two int indices.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.islander.views {
    public interface TableCellTyper {
        es.quatavan.welvinia.melbevan.common.model.Type getTableCellType(int i1, int i2);
    }
}
