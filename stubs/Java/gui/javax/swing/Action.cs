// Stand-ins for javax.swing.Action and AbstractAction (Swing): an action keeps its named values and enabled state and fires property changes when they change.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt.@event;
using java.beans;

namespace javax.swing
{
	public interface Action : ActionListener
	{
		object getValue(string key);
		bool isEnabled();
		void setEnabled(bool b);
		void addPropertyChangeListener(PropertyChangeListener listener);
		void removePropertyChangeListener(PropertyChangeListener listener);

		public static class __Fields
		{
			public const string NAME = "Name", SHORT_DESCRIPTION = "ShortDescription", SMALL_ICON = "SmallIcon",
				ACTION_COMMAND_KEY = "ActionCommandKey", MNEMONIC_KEY = "MnemonicKey";
		}
	}

	[Serializable]
	public abstract class AbstractAction : java.lang.Object, Action, java.lang.Cloneable.__Interface
	{
		protected internal bool enabled = true;
		Dictionary<string, object> values = new Dictionary<string, object>();
		List<PropertyChangeListener> listeners = new List<PropertyChangeListener>();

		public AbstractAction() { }
		protected AbstractAction(SerializationInfo info, StreamingContext context) { }

		public abstract void actionPerformed(ActionEvent e);
		public virtual object getValue(string key) { lock (values) return values.TryGetValue(key, out object v) ? v : null; }
		/// <summary>
		/// A value stored under the key "enabled" only goes into the table here, while Swing's
		/// AbstractAction takes it as the enabled flag; putValue("enabled", false) therefore leaves
		/// isEnabled() true here.
		/// </summary>
		public virtual void putValue(string key, object newValue)
		{
			object old;
			lock (values) { values.TryGetValue(key, out old); if (newValue == null) values.Remove(key); else values[key] = newValue; }
			firePropertyChange(key, old, newValue);
		}
		public virtual bool isEnabled() => enabled;
		public virtual void setEnabled(bool b) { bool old = enabled; if (old == b) return; enabled = b; firePropertyChange("enabled", old, b); }
		public virtual void addPropertyChangeListener(PropertyChangeListener l) { if (l != null) lock (listeners) listeners.Add(l); }
		public virtual void removePropertyChangeListener(PropertyChangeListener l) { lock (listeners) listeners.Remove(l); }
		public virtual PropertyChangeListener[] getPropertyChangeListeners() { lock (listeners) return listeners.ToArray(); }
		protected virtual void firePropertyChange(string property, object oldValue, object newValue)
		{
			if (oldValue != null && newValue != null && oldValue.Equals(newValue)) return;
			PropertyChangeListener[] ls = getPropertyChangeListeners();
			if (ls.Length == 0) return;
			var e = new PropertyChangeEvent(this, property, oldValue, newValue);
			foreach (var l in ls) l.propertyChange(e);
		}
		public override object clone()
		{
			var a = (AbstractAction)MemberwiseClone();
			lock (values) a.values = new Dictionary<string, object>(values);
			a.listeners = new List<PropertyChangeListener>();
			return a;
		}
	}
}
