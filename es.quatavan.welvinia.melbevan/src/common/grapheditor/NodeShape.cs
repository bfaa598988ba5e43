/*
 * Holds a node's outline path, two text anchor points and ordered lists of input and output port
 * points. Ports are appended with addInputPort and addOutputPort, which also bump the public
 * counters. getInputPort and getOutputPort fetch a port by index, checking it against those
 * counters rather than against the list sizes. The path and shape id can be replaced after
 * construction, while the second text anchor is read through getText2X and getText2Y.
 */
using System;
using System.Collections;
using ikvm.@internal;
using System.Runtime.CompilerServices;
using IKVM.Attributes;


namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
    /// <summary>
    /// Outline path of a node plus port positions and two text anchor points.
    /// </summary>
    public class NodeShape : java.lang.Object
    {
        internal System.String nodeShapeId;
        /// <summary>
        /// Held by reference, so getPath returns this same object and changes made to it alter the
        /// shape.
        /// </summary>
        internal java.awt.geom.GeneralPath path;
        /// <summary>
        /// Public counters kept in step with the port lists only by the add methods; changing them
        /// directly desynchronises the bounds checks in the getters.
        /// </summary>
        public int numInputPorts;
        public int numOutputPorts;
        internal java.util.ArrayList inputPorts;
        internal java.util.ArrayList outputPorts;
        /// <summary>
        /// The first text anchor comes from the constructor's x1 and y1, and the second from x2 and
        /// y2.
        /// </summary>
        internal float text1x;
        internal float text2x;
        internal float text1y;
        internal float text2y;
        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 159, 184, 104, 103, 103, 107, 107, 103, 103, 104, 105, 105, 105 })]
        public NodeShape(System.String shapeId, java.awt.geom.GeneralPath generalPath, float x1, float y1, float x2, float y2)
        {
            // Both port lists start empty with their counters at zero, so every port index is out
            // of range until a port is added.
            nodeShapeId = shapeId;
            path = generalPath;
            inputPorts = new java.util.ArrayList();
            outputPorts = new java.util.ArrayList();
            numInputPorts = 0;
            numOutputPorts = 0;
            text1x = x1;
            text1y = y1;
            text2x = x2;
            text2y = y2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 27, 117, 110 })]
        public virtual void  addOutputPort(float x, float y)
        {
            // Ports are indexed in insertion order, so the n-th call defines port n-1.
            this.outputPorts.add(new java.awt.geom.Point2D.Float((float) x, (float) y));
            // Incremented after the add, so the counter equals the list size as long as ports are
            // added only through this method.
            numOutputPorts++;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 22, 117, 110 })]
        public virtual void  addInputPort(float x, float y)
        {
            // Same ordering rule as output ports: the first call defines input port 0.
            this.inputPorts.add(new java.awt.geom.Point2D.Float((float) x, (float) y));
            numInputPorts++;
        }
		
        public virtual float getText2X()
        {
            return text2x;
        }
        public virtual float getText2Y()
        {
            return text2y;
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 32, 105, 98 })]
        public virtual java.awt.geom.Point2D.Float getInputPort(int index)
        {
            // Out-of-range indices yield null rather than throwing.
            if (index < 0 || index >= this.numInputPorts)

                return null;

            else
            {

                // With two input ports, index 1 reaches here and returns the second point, while
                // index 2 has already returned null above.
                return (java.awt.geom.Point2D.Float) this.inputPorts.get(index);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 38, 105, 98 })]
        public virtual java.awt.geom.Point2D.Float getOutputPort(int index)
        {
            // Same bounds rule as getInputPort, checked against numOutputPorts.
            if (index < 0 || index >= this.numOutputPorts)

                return null;
            else
            {
                // The list is untyped, so the element is cast; it holds Point2D.Float values as
                // long as it is filled by addOutputPort.
                return (java.awt.geom.Point2D.Float) this.outputPorts.get(index);
            }
        }

        public virtual java.awt.geom.GeneralPath getPath()
        {
            return path;
        }

        public virtual System.String getNodeShapeId()
        {
            return nodeShapeId;
        }
        public virtual void  setNodeShapeId(System.String shapeId)
        {
            nodeShapeId = shapeId;
        }

        /// <summary>
        /// Replaces the outline without touching the ports or text anchors, which keep their
        /// coordinates.
        /// </summary>
        public virtual void  setPath(java.awt.geom.GeneralPath generalPath)
        {
            path = generalPath;
        }
        /// <summary>
        /// Returns the live list; adding through it bypasses numInputPorts.
        /// </summary>
        public virtual java.util.ArrayList getInputPorts()
        {
            return inputPorts;
        }
        /// <summary>
        /// Like getInputPorts, this returns the live list, so direct additions are not counted by
        /// numOutputPorts and cannot be reached through getOutputPort.
        /// </summary>
        public virtual java.util.ArrayList getOutputPorts()
        {
            return outputPorts;
        }
    }
}
