/*
 * Holds the geometry and text of a graph edge: a getter and setter for each of four
 * java.awt.geom.Point2D locations (source, target, first control and second control), plus a
 * String label with its own setter and getter.
 */
using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.grapheditor {
    public interface GraphEdgeData {
        java.awt.geom.Point2D getSourceLocation();
        void setSourceLocation(java.awt.geom.Point2D pd);
        java.awt.geom.Point2D getTargetLocation();
        void setTargetLocation(java.awt.geom.Point2D pd);
        java.awt.geom.Point2D getFirstControlLocation();
        void setFirstControlLocation(java.awt.geom.Point2D pd);
        java.awt.geom.Point2D getSecondControlLocation();
        void setSecondControlLocation(java.awt.geom.Point2D pd);
        void setLabel(String str);
        String getLabel();
    }
}
