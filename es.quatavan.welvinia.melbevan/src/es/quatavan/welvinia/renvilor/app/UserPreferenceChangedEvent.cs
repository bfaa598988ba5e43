/*
 * Describes one changed user-preference entry by its key and its old and new values, with the
 * UserPreferences object as the event source.
 */
#pragma warning disable 626
namespace es.quatavan.welvinia.renvilor.app
{
	using System;
    using java = global::java;
	
	[Serializable]
	public class UserPreferenceChangedEvent:java.util.EventObject
	{
		
		
		private const long serialVersionUID = 1L;
		
		
		protected internal string key;
		
		
		protected internal System.Object oldValue;
		
		
		protected internal System.Object newValue;
		
		
		public virtual System.String getKey()
		{
			return key;
		}
		
		
		public virtual System.Object getOldValue()
		{
			return oldValue;
		}
		
		
		public virtual System.Object getNewValue()
		{
			return newValue;
		}
		
		/// <summary>
		/// Example: key theme, old light and new dark give UserPreferenceChangedEvent(key:theme,
		/// oldValue:light, newValue:dark); the source is not printed.
		/// </summary>
		public override string toString()
		{
			return new java.lang.StringBuilder().append("UserPreferenceChangedEvent(key:").append(key).append(", oldValue:").append(oldValue).append(", newValue:").append(newValue).append(")").toString();
		}

        public UserPreferenceChangedEvent(UserPreferences source, string key, System.Object oldValue, System.Object newValue) : base(source)
        {
            this.key = key;
            this.oldValue = oldValue;
            this.newValue = newValue;
        }
	}
}
