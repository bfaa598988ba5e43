using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
    /**
     * A token of this class represents a graph element, that is, either
     * a node or an arc (a labelled edge) or the graph itself.
     * For comparing instances of this class, the {@link #userId} property
     * should be considered (thru {@link #equals(Object)}).
     */ 
    [Serializable]
    public abstract class GraphElement : java.lang.Object, java.io.Serializable.__Interface,
        ISerializable
    {
        #region Properties
        protected internal String id;
        protected internal java.awt.Color bgColor;
        protected internal java.awt.Color fgColor;
        protected internal java.awt.Color textColor;
        protected internal String strokeId;
        protected internal String userId;
        protected internal object userObject;

        public virtual String getId()
        {
            return id;
        }

        public virtual object getUserObject()
        {
            return userObject;
        }

        public virtual void setFgColor(java.awt.Color color)
        {
            fgColor = color;
        }

        public virtual void setBgColor(java.awt.Color color)
        {
            bgColor = color;
        }

        public virtual void setStrokeId(String strokeId)
        {
            this.strokeId = strokeId;
        }

        public virtual void setUserObject(object userObject)
        {
            this.userObject = userObject;
        }

        public virtual String getStrokeId()
        {
            return strokeId;
        }
        #endregion Properties

        /**
         * Constructor.
         */
        public GraphElement()
        {
            // Defaults: white background, black foreground and text; identifiers and outside data
            // start as null.
            id = null;
            bgColor = java.awt.Color.white;
            fgColor = java.awt.Color.black;
            textColor = java.awt.Color.black;
            strokeId = null;
            userId = null;
            userObject = null;
        }

        /**
         * Constructor.
         * @param id
         * @param bgColor background color
         * @param fgColor foreground color
         * @param textColor text color
         * @param strokeId id of the stroke drawing, if any (or {@link null}
         * otherwise).
         * @param userId identifier from outside the editor
         * @param userObject items from the outside not directly related to the
         * edition (and therefore linked but not in deep)
         */
        public GraphElement(String id, java.awt.Color bgColor, java.awt.Color fgColor,
                       java.awt.Color textColor, String strokeId, String userId, object userObject)
        {
            this.id = id;
            this.bgColor = bgColor;
            this.fgColor = fgColor;
            this.textColor = textColor;
            this.strokeId = strokeId;
            this.userId = userId;
            this.userObject = userObject;
        }

        /* java.io.Serializable interface */

        public virtual void writeObjectOutputStream(java.io.ObjectOutputStream s)
        {
            // Fields are written in a fixed order that readObjectInputStream reads back in the
            // same order; adding, removing or reordering a field here must be mirrored there, and
            // GraphNode appends its own fields after these.
            s.writeObject(id);
            s.writeObject(bgColor);
            s.writeObject(fgColor);
            s.writeObject(textColor);
            s.writeObject(strokeId);
            s.writeObject(userId);
            s.writeObject(userObject);
        }

        public virtual void readObjectInputStream(java.io.ObjectInputStream s)
        {
            // Each read is cast to the type written in the same position, so a stream written in
            // another order fails with a cast exception rather than mixing up fields.
            id = (String)s.readObject();
            bgColor = (java.awt.Color)s.readObject();
            fgColor = (java.awt.Color)s.readObject();
            textColor = (java.awt.Color)s.readObject();
            strokeId = (String)s.readObject();
            userId = (String)s.readObject();
            userObject = s.readObject();
        }
        /* java.io.Serializable interface */
        
        public virtual void copy(GraphElement targetGraphElement)
        {
            // Null strings are left alone, so the target keeps whatever value it already had for
            // them instead of being reset to null.
            if (id != null)
                targetGraphElement.id = new String(id.ToCharArray());
            // Colours are shared by reference with the target, not duplicated.
            targetGraphElement.bgColor = bgColor;
            targetGraphElement.fgColor = fgColor;
            targetGraphElement.textColor = textColor;
            if (strokeId != null)
                targetGraphElement.strokeId = new String(strokeId.ToCharArray());
            if (userId != null)
                targetGraphElement.userId = new String(userId.ToCharArray());
            targetGraphElement.userObject = userObject;

            // userObject is shared, not cloned: it could be anything,
            // or might even be not cloneable at all.
        }

        public virtual void setId(String id)
        {
            this.id = id;
        }

        public virtual void setTextColor(java.awt.Color color)
        {
            textColor = color;
        }

        public virtual void setUserId(String userId)
        {
            this.userId = userId;
        }

        public virtual java.awt.Color getBgColor()
        {
            return bgColor;
        }

        public virtual java.awt.Color getFgColor()
        {
            return fgColor;
        }

        public virtual java.awt.Color getTextColor()
        {
            return textColor;
        }

        public virtual String getUserId()
        {
            return userId;
        }

        /**
         * Compares every property of this element with those of the given one;
         * {@link #userObject} is compared by identity. This function assumes
         * other graph elements are instances of this very class, and
         * consequently all their properties can be compared.
         */ 
        public override bool equals(object obj)
        {
            if (obj == null)
                return false;

            // The class of this element must accept obj, so a base element compared with a
            // subclass instance can pass this test while the reverse comparison fails.
            if (!this.getClass().isInstance(obj))
                return false;

            GraphElement graphElement = (GraphElement)obj;
            if (id == null && graphElement.id != null)
                return false;
            if (id != null && !id.Equals(graphElement.id))
                return false;

            if (bgColor == null && graphElement.bgColor != null)
                return false;
            if (bgColor != null && !bgColor.equals(graphElement.bgColor))
                return false;

            if (fgColor == null && graphElement.fgColor != null)
                return false;
            if (fgColor != null && !fgColor.equals(graphElement.fgColor))
                return false;

            if (textColor == null && graphElement.textColor != null)
                return false;
            if (textColor != null && !textColor.equals(graphElement.textColor))
                return false;

            if (strokeId == null && graphElement.strokeId != null)
                return false;
            if (strokeId != null && !strokeId.Equals(graphElement.strokeId))
                return false;

            if (userId == null && graphElement.userId != null)
                return false;
            if (userId != null && !userId.Equals(graphElement.userId))
                return false;

            // Reference comparison: two elements holding equal but distinct outside objects are
            // still unequal.
            if (userObject != graphElement.userObject)
                return false;

            return true;
        }

        /**
         * Converts the graph element in a string (mostly for debugging).
         * @return a string compatible with the {@link InfoDialog} box.
         */
        public override String toString()
        {
            // A null property appears as the text "null" in the result.
            return new java.lang.StringBuilder().append("[id: ").append(id).append("] ").append("[userId: ").append(userId).append("] ").append("[userObject: ").append(userObject).append("]").toString();
        }

        /* Added for serialization */

        [System.Security.SecurityCritical]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Bridges .NET serialization to the Java object stream mechanism, so the same field
            // layout is used in both.
            ikvm.@internal.Serialization.writeObject(this, info);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        protected GraphElement(SerializationInfo info, StreamingContext context)
        {
            ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
