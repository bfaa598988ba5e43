// Stand-in for java.beans.PropertyChangeEvent, PropertyChangeListener and PropertyChangeSupport (Java class library),
// written for 002's calls: listeners (all or per property) notified of real changes.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace java.beans
{
    public interface PropertyChangeListener : java.util.EventListener
    {
        void propertyChange(PropertyChangeEvent evt);
    }

    [global::System.Serializable]
    public class PropertyChangeEvent : java.util.EventObject
    {
        readonly string propertyName;
        readonly object oldValue, newValue;

        public PropertyChangeEvent(object source, string propertyName, object oldValue, object newValue) : base(source)
        {
            this.propertyName = propertyName; this.oldValue = oldValue; this.newValue = newValue;
        }

        public virtual string getPropertyName() => propertyName;
        public virtual object getOldValue() => oldValue;
        public virtual object getNewValue() => newValue;

        /// <summary>
        /// Java's PropertyChangeEvent.toString also lists a propagationId entry between newValue
        /// and source; this stub leaves it out, since its event carries no propagation ID at all.
        /// </summary>
        public override string toString() => getClass().getName() + "[propertyName=" + propertyName + "; oldValue=" + java.lang.JavaText.str(oldValue)
            + "; newValue=" + java.lang.JavaText.str(newValue) + "; source=" + java.lang.JavaText.str(getSource()) + "]";
    }

    [global::System.Serializable]
    public class PropertyChangeSupport : java.lang.Object, java.io.Serializable.__Interface
    {
        readonly object source;
        readonly List<PropertyChangeListener> all = new List<PropertyChangeListener>();
        readonly Dictionary<string, List<PropertyChangeListener>> named = new Dictionary<string, List<PropertyChangeListener>>();

        public PropertyChangeSupport(object sourceBean) { source = sourceBean ?? throw new java.lang.NullPointerException(); }

        public virtual void addPropertyChangeListener(PropertyChangeListener listener)
        {
            if (listener != null) lock (this) all.Add(listener);
        }

        public virtual void removePropertyChangeListener(PropertyChangeListener listener)
        {
            if (listener != null) lock (this) all.Remove(listener);
        }

        public virtual void addPropertyChangeListener(string propertyName, PropertyChangeListener listener)
        {
            if (listener == null || propertyName == null) return;
            lock (this)
            {
                if (!named.TryGetValue(propertyName, out var l)) named[propertyName] = l = new List<PropertyChangeListener>();
                l.Add(listener);
            }
        }

        public virtual void removePropertyChangeListener(string propertyName, PropertyChangeListener listener)
        {
            if (listener == null || propertyName == null) return;
            lock (this) if (named.TryGetValue(propertyName, out var l)) l.Remove(listener);
        }

        public virtual void firePropertyChange(string propertyName, object oldValue, object newValue)
        {
            if (oldValue == null || newValue == null || !java.lang.Object.instancehelper_equals(oldValue, newValue))
                firePropertyChange(new PropertyChangeEvent(source, propertyName, oldValue, newValue));
        }

        public virtual void firePropertyChange(PropertyChangeEvent evt)
        {
            object o = evt.getOldValue(), n = evt.getNewValue();
            if (o != null && n != null && java.lang.Object.instancehelper_equals(o, n)) return;
            PropertyChangeListener[] common, specific = null;
            lock (this)
            {
                common = all.ToArray();
                string name = evt.getPropertyName();
                if (name != null && named.TryGetValue(name, out var l)) specific = l.ToArray();
            }
            foreach (var l in common) l.propertyChange(evt);
            if (specific != null) foreach (var l in specific) l.propertyChange(evt);
        }
    }
}
