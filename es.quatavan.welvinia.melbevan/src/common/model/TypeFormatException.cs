/*
 * An unchecked exception, since it extends RuntimeException, so callers need not declare it. Its
 * constructors pass an optional message and cause to the base class, and the protected one
 * supports serialization.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using java.lang;

namespace es.quatavan.welvinia.melbevan.common.model
{

	[Serializable]
	public class TypeFormatException : RuntimeException
	{


		[LineNumberTable(new byte[] { 22, 166 })]
		public TypeFormatException()
		{
		}

		
		[LineNumberTable(new byte[] { 34, 135 })]
		public TypeFormatException(string message) : base(message)
		{
		}

		
		[LineNumberTable(new byte[] { 46, 136 })]
		public TypeFormatException(string message, System.Exception cause) : base(message, cause)
		{
		}

		[HideFromJava]
		protected TypeFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
