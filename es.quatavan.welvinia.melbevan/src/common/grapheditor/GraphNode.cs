/*
 * Stores one graph node's shape, center position, rotation, scale and text on top of the shared
 * graph element properties. When the user object is a GraphNodeData, the setters for x, y,
 * rotation and text copy each new value into it, and setUserObject synchronises the two in one
 * direction or the other. Stream serialization writes the base fields first and then the node
 * fields, and reading expects that same order. clone copies the node fields itself and then calls
 * copy for the base fields. Nodes are ordered by the truncated distance between their locations.
 */
using System;
using System.Runtime.Serialization;
using java.awt.geom;

namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
    /**
     * An instance of this class represents a node of the graph. It can store
     * user data, not directly related to the graph structure.
     */
    [Serializable]
    public class GraphNode : GraphElement, java.lang.Comparable, java.util.Comparator
    {
        #region Properties
        protected internal String shapeId;
        /// <summary>
        /// x and y hold the node's center. Whenever the user object is a GraphNodeData, setX and
        /// setY also mirror them into its center location.
        /// </summary>
        protected internal float x;
        protected internal float y;
        protected internal float rotation;
        protected internal float xScale;
        protected internal float yScale;
        protected internal String text;
        protected internal String auxText;
        protected internal int textSize;

        public virtual void setShapeId(String shapeId)
        {
            this.shapeId = shapeId;
        }

        public virtual String getShapeId()
        {
            return shapeId;
        }

        /// <summary>
        /// The base class stores the object first. A GraphNodeData that already has a center
        /// overwrites this node's x, y, rotation and text. A GraphNodeData without a center is
        /// instead filled from this node. Scales, auxText and textSize are never exchanged.
        /// </summary>
        public override void setUserObject(object @object)
        {
            base.setUserObject(@object);
            if (@object is  GraphNodeData)
            {
                es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData nodeData =
                    (es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData)@object;
                java.awt.geom.Point2D center = nodeData.getCenterLocation();
                if (center != null)
                {
                    // The doubles from the data are narrowed to float. For example, a data center
                    // of (5.0, 7.0) sets x=5 and y=7.
                    x = (float)nodeData.getCenterLocation().getX();
                    y = (float)nodeData.getCenterLocation().getY();
                    rotation = (float)nodeData.getRotationAngle();
                    text = nodeData.getLabel();
                }
                else
                {
                    // With no center in the data, the node's current values are pushed into it. A
                    // node built by the no-arg constructor therefore fills it with (0,0), rotation
                    // 0 and a null label.
                    nodeData.setCenterLocation(new java.awt.geom.Point2D.Double(x, y));
                    nodeData.setRotationAngle(rotation);
                    nodeData.setLabel(text);
                }
            }
        }

        public override void writeObjectOutputStream(java.io.ObjectOutputStream s)
        {
            try
            {
                // This write order must match readObjectInputStream field for field. Swapping any
                // two writes would make reads assign values to the wrong fields.
                base.writeObjectOutputStream(s);
                s.writeObject(shapeId);
                s.writeFloat(x);
                s.writeFloat(y);
                s.writeFloat(rotation);
                s.writeFloat(xScale);
                s.writeFloat(yScale);
                s.writeObject(text);
                s.writeObject(auxText);
                s.writeInt(textSize);
            }
            catch (java.io.IOException exc)
            {
                // Write errors are printed and passed on to the caller, since the stream may hold
                // only part of the node.
                java.lang.System.err.println(exc);
                throw;
            }
        }
        #endregion Properties

        /**
         * Constructor.
         */
        public GraphNode()
            : base()
        {
            shapeId = null;
            x = 0;
            y = 0;
            xScale = 1;
            yScale = 1;
            text = null;
            auxText = null;
            // The default text size is 10 and both scales default to 1, while the position and
            // rotation start at zero.
            textSize = 10;
            rotation = 0;
        }

        /* java.io.Serializable interface */

        public override void readObjectInputStream(java.io.ObjectInputStream s)
        {
            try
            {
                // The base fields are read first, mirroring the write order.
                base.readObjectInputStream(s);
                shapeId = (String)s.readObject();
                x = s.readFloat();
                y = s.readFloat();
                rotation = s.readFloat();
                xScale = s.readFloat();
                yScale = s.readFloat();
                text = (String)s.readObject();
                auxText = (String)s.readObject();
                textSize = s.readInt();
            }
            catch (java.io.IOException exc)
            {
                // Read errors are printed and not rethrown. Fields read before the failure keep
                // their new values, and the remaining fields keep whatever they held before.
                java.lang.System.err.println(exc);
            }
            catch (java.lang.ClassNotFoundException exc)
            {
                java.lang.ClassNotFoundException cfe = exc;
                java.lang.System.err.println(cfe);
            }
        }
        /* java.io.Serializable interface */

        /**
         * @return a clone of this node.
         */
        public override object clone()
        {
            // The clone is made through the no-arg constructor, and its fields are assigned
            // directly rather than through the setters. No GraphNodeData is touched while the node
            // fields are copied.
            es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode node = new es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode();
            if (shapeId != null)
                node.shapeId = new String(shapeId.ToCharArray());
            node.x = x;
            node.y = y;
            node.rotation = rotation;
            node.xScale = xScale;
            node.yScale = yScale;
            if (text != null)
                node.text = new String(text.ToCharArray());
            if (auxText != null)
                node.auxText = new String(auxText.ToCharArray());
            node.textSize = textSize;
            // copy fills in the base fields and assigns userObject directly instead of calling
            // setUserObject. The clone's x, y, rotation and text are therefore not replaced by the
            // shared data's values.
            copy(node);
            return node;
        }

        public virtual void setText(String text)
        {
            this.text = text;
            // The label of an attached GraphNodeData is kept in step with the node text.
            if (userObject is GraphNodeData)
            {
                es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData nodeData = (es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData)userObject;
                nodeData.setLabel(text);
            }
        }

        /**
         * Constructor. It is left just for backward compatibility.
         * @param nodeData
         */
        public GraphNode(GraphNodeData nodeData)
            : this()
        {
            // This runs after this() has set the defaults. Data without a center therefore
            // receives (0,0), rotation 0 and a null label, while data with a center sets those
            // values on the node.
            setUserObject(nodeData);
        }

        public virtual float getX()
        {
            return x;
        }

        public virtual float getY()
        {
            return y;
        }

        /**
         * Compares every property of this node with those of the given one,
         * and then the properties of the graph element.
         * Note: this function assumes the node has no been modified since added to
         * the collection. Changes to the node, specially to its userObject, can
         * break the invariant under collection, making node inaccessible.
         * @param obj an instance of {@link GraphNode}.
         * @see Object#equals(Object)
         */
        public override bool equals(object obj)
        {
            if (obj == null)
                return false;

            // obj must be an instance of this node's runtime class, so a plain GraphNode does not
            // equal an instance of a subclass.
            if (!getClass().isInstance(obj))
                return false;

            GraphNode graphNode = (GraphNode)obj;
            if (shapeId == null && graphNode.shapeId != null)
                return false;
            if (shapeId != null && !shapeId.Equals(graphNode.shapeId))
                return false;

            // Coordinates, rotation and scales are compared exactly, with no tolerance.
            if (x != graphNode.x)
                return false;

            if (y != graphNode.y)
                return false;

            if (rotation != graphNode.rotation)
                return false;

            if (xScale != graphNode.xScale)
                return false;

            if (yScale != graphNode.yScale)
                return false;

            if (text == null && graphNode.text != null)
                return false;
            if (text != null && !text.Equals(graphNode.text))
                return false;

            if (auxText == null && graphNode.auxText != null)
                return false;
            if (auxText != null && !auxText.Equals(graphNode.auxText))
                return false;

            if (textSize != graphNode.textSize)
                return false;

            // The base check compares id, the colors, strokeId and userId by value, and userObject
            // by reference.
            return base.equals(graphNode);
        }

        public virtual void setX(float x)
        {
            this.x = x;
            if (userObject is GraphNodeData)
            {
                es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData nodeData = (es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData)userObject;
                java.awt.geom.Point2D point = nodeData.getCenterLocation();
                // Only the x part of the data's center changes. For example, a data center of
                // (3,9) becomes (4,9) after setX(4). If the data has no center, the node's own y
                // fills in the missing part.
                if (point == null)
                    nodeData.setCenterLocation(new java.awt.geom.Point2D.Double((float)x, this.y));
                else
                    nodeData.setCenterLocation(new java.awt.geom.Point2D.Double((float)x, point.getY()));
            }
        }

        public virtual void setY(float y)
        {
            this.y = y;
            if (userObject is GraphNodeData)
            {
                es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData nodeData = (es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData)userObject;
                java.awt.geom.Point2D point = nodeData.getCenterLocation();
                // Only the y part of the data's center changes. If the data has no center, the
                // node's own x fills in the missing part.
                if (point == null)
                    nodeData.setCenterLocation(new java.awt.geom.Point2D.Double(this.x, (float)y));
                else
                    nodeData.setCenterLocation(new java.awt.geom.Point2D.Double(point.getX(), (float)y));
            }
        }
        /**
         * Compares this node to another one by their distance.
         * @param object the {@link GraphNode} to be compared to this one.
         * @return 0 if the argument object is this very node, otherwise the
         * distance between both nodes, truncated to an integer.
         * @see Comparable#compareTo(Object)
         */
        public virtual int compareTo(object @object)
        {
            // Only the same reference gives an early 0. Any other argument is cast to GraphNode,
            // and the result is the distance, which is never negative. Distinct nodes less than 1
            // apart also give 0, for example 0.9 truncates to 0.
            if (this == @object)
                return 0;

            return (int)distance((es.quatavan.welvinia.melbevan.common.grapheditor.GraphNode)@object);
        }

        public virtual float getRotation()
        {
            return rotation;
        }

        public virtual String getText()
        {
            return text;
        }

        public virtual String getAuxText()
        {
            return auxText;
        }

        public virtual void setLocation(float x, float y)
        {
            // Going through setX and setY keeps an attached GraphNodeData's center in step with
            // the node.
            setX((float)x);
            setY((float)y);
        }

        public virtual void setRotation(float theta)
        {
            rotation = theta;
            // The rotation angle of an attached GraphNodeData follows the node's rotation.
            if (userObject is GraphNodeData)
            {
                es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData nodeData = (es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData)userObject;
                nodeData.setRotationAngle((float)theta);
            }
        }

        public virtual double distance(GraphNode node)
        {
            // This is the Euclidean distance between the two centers, for example 5 between (0,0)
            // and (3,4).
            return getLocation().distance(node.getLocation());
        }

        public virtual java.awt.geom.Point2D.Float getLocation()
        {
            return new java.awt.geom.Point2D.Float(x, y);
        }

        /**
         * Constructor. It is left just for backward compatibility.
         * @param shapeId
         * @param x
         * @param y
         * @param xScale
         * @param yScale
         * @param text
         * @param auxText
         * @param textSize
         */
        public GraphNode(String shapeId, float x, float y, float xScale, float yScale, String text, String auxText, int textSize)
        {
            // This constructor does not chain to this(), so rotation stays at the float default of
            // 0. The base no-arg constructor runs implicitly, which gives a white background,
            // black foreground and text, and a null userObject, so nothing is mirrored.
            this.shapeId = shapeId;
            this.x = x;
            this.y = y;
            this.xScale = xScale;
            this.yScale = yScale;
            this.text = text;
            this.auxText = auxText;
            this.textSize = textSize;
        }

        public virtual void setLocation(java.awt.geom.Point2D.Float point2D)
        {
            setX((float)point2D.getX());
            setY((float)point2D.getY());
        }

        public virtual void setScale(float xScale, float yScale)
        {
            // Scales are stored only on the node and are never copied into a GraphNodeData.
            this.xScale = xScale;
            this.yScale = yScale;
        }

        public virtual void setAuxText(String auxText)
        {
            this.auxText = auxText;
        }

        public virtual void setTextSize(int size)
        {
            textSize = size;
        }

        public virtual void setXScale(float v)
        {
            xScale = v;
        }

        public virtual void setYScale(float v)
        {
            yScale = v;
        }

        public virtual float getXScale()
        {
            return xScale;
        }

        public virtual float getYScale()
        {
            return yScale;
        }

        public virtual int getTextSize()
        {
            return textSize;
        }

        public virtual int compare(object object1, object object2)
        {
            // Each argument's distance to this node is compared. For example, with this node at
            // (0,0), object1 at (3,4) and object2 at (6,8), the result is 5−10 = −5, so the nearer
            // object1 orders first.
            return compareTo(object1) - compareTo(object2);
        }
        /* Added for serialization */
        int System.IComparable.CompareTo(object other)
        {
            // The .NET comparison interface delegates to the same distance-based compareTo.
            return compareTo(other);
        }

        /// <summary>
        /// All fields are restored by the base deserialization constructor, and this constructor
        /// adds nothing further.
        /// </summary>
        protected GraphNode(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
