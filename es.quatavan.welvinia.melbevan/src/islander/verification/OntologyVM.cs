/*
 * Verification message for the ontology rules that adds four optional context fields (type, data
 * type, function and attribute) to the base name, level and code. Every field starts null and each
 * rule sets only the fields it concerns, so readers of a message must expect nulls.
 */
using System;
using VerificationMessage = es.quatavan.welvinia.melbevan.islander.verification.VerificationMessage;
namespace es.quatavan.welvinia.melbevan.islander.verification
{
	
	public class OntologyVM:VerificationMessage
	{
		/// <summary>
		/// Declared as Object because rules store either a Type or a type name string here.
		/// </summary>
		protected internal System.Object type;
		protected internal System.String dataType;
		protected internal System.String function;
		protected internal System.String attribute;
		
		public OntologyVM(System.String name, int level, int code):base(name, level, code)
		{
			type = null;
			dataType = null;
			function = null;
			attribute = null;
		}
		
		
		public virtual void  setDataType(System.String dataType)
		{
			this.dataType = dataType;
		}
		
		
		public virtual void  setAttribute(System.String attribute)
		{
			this.attribute = attribute;
		}
		
		
		public virtual void  setType(System.Object type)
		{
			this.type = type;
		}
		
		
		public virtual void  setFunction(System.String function)
		{
			this.function = function;
		}
		
		
		public OntologyVM():base()
		{
			type = null;
			dataType = null;
			function = null;
			attribute = null;
		}
		public virtual System.Object getType()
		{
			return this.type;
		}
		public virtual System.String getDataType()
		{
			return this.dataType;
		}
		public virtual System.String getFunction()
		{
			return this.function;
		}
		public virtual System.String getAttribute()
		{
			return this.attribute;
		}
		
		/// <summary>
		/// Appends each field after the base text as a (label,value) pair, with unset fields shown
		/// as null, e.g. (function,null).
		/// </summary>
		public override System.String toString()
		{
			System.String result = base.toString();
			result += "(type," + java.lang.String.valueOf(type) + ")";
			result += "(dataType," + java.lang.String.valueOf(dataType) + ")";
			result += "(function," + java.lang.String.valueOf(function) + ")";
			result += "(attribute," + java.lang.String.valueOf(attribute) + ")";
			return result;
		}
	}
}
