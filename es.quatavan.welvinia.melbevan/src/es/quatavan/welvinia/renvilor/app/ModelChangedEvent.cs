/*
 * Records one attribute change on a model: the attribute name with its old and new values, with
 * the model carried as the event source.
 */
#pragma warning disable 626
namespace es.quatavan.welvinia.renvilor.app
{
	using System;
    using java = global::java;
	
	
	
	[Serializable]
	public class ModelChangedEvent:java.util.EventObject
	{
		
		
		
		private const long serialVersionUID = 1L;
		
		
		
		/// <summary>
		/// Name of the changed attribute; ModelChangedSupport passes it through unchanged, so it
		/// may be null.
		/// </summary>
		protected internal string attribute;
		
		
		
		protected internal System.Object oldValue;
		
		
		
		protected internal System.Object newValue;
		
		
		
		
		public virtual string getAttribute()
		{
			return attribute;
		}
		
		
		
		
		public virtual System.Object getOldValue()
		{
			return oldValue;
		}
		
		
		
		
		public virtual System.Object getNewValue()
		{
			return newValue;
		}
		
        public ModelChangedEvent(System.Object source, string attribute, System.Object oldValue, System.Object newValue) : base(source)
        {
            this.attribute = attribute;
            this.oldValue = oldValue;
            this.newValue = newValue;
        }
		
		
		
		/// <summary>
		/// Example: a model printing as M, attribute name and values a and b give
		/// ModelChangedEvent(model:M,attribute:name, oldValue:a, newValue:b).
		/// </summary>
		public override string toString()
		{
			return new java.lang.StringBuilder().append("ModelChangedEvent(model:").append(source).append(",attribute:").append(attribute).append(", oldValue:").append(oldValue).append(", newValue:").append(newValue).append(")").toString();
		}
	}
}
