/*
 * Holds a graph node's Point2D center location, its rotation angle as a double and a String label,
 * each with a getter and a setter.
 */
using System; 
using java.awt.geom;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.grapheditor {
    public interface GraphNodeData {
        Point2D getCenterLocation();
        void setCenterLocation(Point2D pd);
        double getRotationAngle();
        void setRotationAngle(double d);
        void setLabel(String str);
        String getLabel();
    }
}
